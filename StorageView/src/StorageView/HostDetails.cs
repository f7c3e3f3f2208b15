/*
 * Holds three long figures for a host (CPU frequency, memory and I/O latency), each readable and
 * writable through a property with no range checks.
 */
namespace StorageView
{
    // helper class. used inside VimConnector
    class HostDetails
    {
        private long cpuHz;
        private long memoryBytes;
        private long ioLatency;

        /// <summary>
        /// Chains to the three-argument constructor, so an instance built without arguments starts
        /// with every figure at zero.
        /// </summary>
        public HostDetails()
            : this(0, 0, 0)
        { }

        public HostDetails(long cpuHz,
                            long memoryBytes,
                            long ioLatency)
        {
            this.cpuHz = cpuHz;
            this.memoryBytes = memoryBytes;
            this.ioLatency = ioLatency;
        }

        public long CpuHz
        {
            get { return cpuHz; }
            set { cpuHz = value; }
        }

        public long MemoryBytes
        {
            get { return memoryBytes; }
            set { memoryBytes = value; }
        }

        public long IoLatency
        {
            get { return ioLatency; }
            set { ioLatency = value; }
        }
        
    }
}
