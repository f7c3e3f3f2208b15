/*
 * Models a connection between a host and a datastore, with its state, latency and a map of VMs
 * keyed by id.
 */
using System;
using System.Collections.Generic;

namespace StorageView
{
    public class Link
    {
        public Host host { get; set; }
        public Datastore ds { get; set; }
        public LinkStates LinkState { get; set; }
        public double LinkLatency { get; set; }

        /// <summary>
        /// Id2VMs has only a getter, so callers fill and read this one dictionary and cannot swap
        /// it out.
        /// </summary>
        private Dictionary<String, Vm> id2vm = new Dictionary<string, Vm>();


        public Dictionary<String, Vm> Id2VMs
        {
            get
            {
                return id2vm;
            }
        }

        public Link(Host h, Datastore d)
        {
            host = h;
            ds = d;
            LinkLatency = 0;
            LinkState = LinkStates.NORMAL;

        }

        /// <summary>
        /// Leaves host and datastore null, so code reading them from a default link gets null.
        /// </summary>
        public Link()
        {
            host = null;
            ds = null;
            LinkLatency = 0;
            LinkState = LinkStates.NORMAL;

        }
    }
}
