/*
 * Holds a datastore's name and id; the parameterless constructor fills placeholder values so
 * neither starts null.
 */
using System;

namespace StorageView
{
    public class Datastore
    {
        public string Name { get; set; }
        public string Id { get; set; }

        public Datastore()
        {
            Name = "ds"; 
            Id = "0";
        }
        public Datastore(String name, String id)
        {
            Name = name;
            Id = id;
        }
    }
}
