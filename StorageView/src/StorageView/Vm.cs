/*
 * Holds a VM's name, id and throughput. Each constructor sets all three, with throughput 0 unless
 * passed and the parameterless one using id "0" and an empty name.
 */
namespace StorageView
{
    public class Vm
    {
        public string Name { get; set; }

        public string Id { get; set; }

        public double Throughput { get; set; }

        public Vm(string name, string id)
        {
            Id = id;
            Name = name;
            Throughput = 0;
        }
        public Vm(string name, string id, double th)
        {
            Id = id;
            Name = name;
            Throughput = th;
        }

        public Vm()
        {
            Id = "0";
            Name = "";
            Throughput = 0;
        }
    }
}
