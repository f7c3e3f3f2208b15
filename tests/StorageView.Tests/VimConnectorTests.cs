/*
 * Tests VimConnector.getESXVCStats against an inventory written as XML beside the VimService
 * assembly. The file name matches the vc.test.local address the tests connect to. xUnit builds a
 * new instance for each test, so the constructor writes the file before every test and Dispose
 * deletes it after. The inventory holds a root folder, two datacenters, one cluster with a host
 * and nested resource pools, two datastores and three VMs. The tests check the counts and totals
 * the summary collects, and that connection and login failures end up in lastError rather than as
 * exceptions.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using StorageViewCommon;
using VimApi;
using Xunit;

namespace StorageView.Tests
{
    public class VimConnectorTests : IDisposable
    {
        /// <summary>
        /// One gibibyte in bytes, 2^30.
        /// </summary>
        private const long GB = 1L << 30;
        private readonly string inventoryFile = Path.Combine(Path.GetDirectoryName(typeof(VimService).Assembly.Location), "vc.test.local.xml");

        private static DynamicProperty P(string name, object val) { return new DynamicProperty { name = name, val = val }; }
        private static ManagedObjectReference Ref(string type, string id) { return new ManagedObjectReference { type = type, Value = id }; }
        private static InventoryObject O(string type, string id, DynamicProperty[] properties, params InventoryObject[] children)
        {
            return new InventoryObject { type = type, id = id, property = properties, children = children };
        }
        /// <summary>
        /// Every counter uses the average rollup; only the key, name, group and stats type vary.
        /// </summary>
        private static PerfCounterInfo Counter(int key, string name, string group, PerfStatsType stats)
        {
            return new PerfCounterInfo { key = key, nameInfo = new ElementDescription { key = name }, groupInfo = new ElementDescription { key = group }, rollupType = PerfSummaryType.average, statsType = stats };
        }
        /// <summary>
        /// Builds a VM named after its id, running on host-1, with the given CPU count, memory in
        /// MB and one virtual disk of diskKB kilobytes.
        /// </summary>
        private static InventoryObject Vm(string id, bool template, VirtualMachinePowerState state, int cpus, int memoryMB, long diskKB, params PerfSample[] samples)
        {
            InventoryObject vm = O("VirtualMachine", id, new[] {
                P("config.name", id), P("config.template", template), P("runtime.powerState", state), P("runtime.host", Ref("HostSystem", "host-1")),
                P("config.hardware", new VirtualHardware { numCPU = cpus, memoryMB = memoryMB, device = new VirtualDevice[] { new VirtualDisk { deviceInfo = new Description { label = "disk" }, capacityInKB = diskKB } } }) });
            vm.sample = samples;
            return vm;
        }

        public VimConnectorTests()
        {
            // The host has 2 CPU packages, 8 cores at 2 GHz and 64 GB of memory, and sees both
            // datastores.
            InventoryObject host = O("HostSystem", "host-1", new[] {
                P("hardware", new HostHardwareInfo { cpuInfo = new HostCpuInfo { numCpuPackages = 2, numCpuCores = 8, hz = 2000000000 }, memorySize = 64 * GB }),
                P("datastore", new[] { Ref("Datastore", "ds-1"), Ref("Datastore", "ds-2") }) });
            // The only powered-on VM. Counter 1 (cpu usagemhz) has samples 1000 and 2000. Counter
            // 2 (mem active) has 2048 on the default instance and 10 and 30 on instance "1".
            InventoryObject on = Vm("vm-on", false, VirtualMachinePowerState.poweredOn, 2, 4096, 10485760,
                new PerfSample { counterId = 1, values = "1000 2000" }, new PerfSample { counterId = 2, values = "2048" }, new PerfSample { counterId = 2, instance = "1", values = "10 30" });
            // Guest disk information is put in front of the VM's other properties: capacity 100
            // with 40 free, so 60 is used.
            on.property = new[] { P("guest.disk", new[] { new GuestDiskInfo { capacity = 100, capacitySpecified = true, freeSpace = 40, freeSpaceSpecified = true } }) }.Concat(on.property).ToArray();
            // These credentials are the ones a login must match; the test with the password
            // "wrong" relies on this.
            Inventory inventory = new Inventory
            {
                user = "root", password = "secret",
                perfManager = O("PerformanceManager", "perf", new[] { P("perfCounter", new[] {
                    Counter(1, "usagemhz", "cpu", PerfStatsType.rate), Counter(2, "active", "mem", PerfStatsType.absolute), Counter(3, "totalLatency", "disk", PerfStatsType.absolute) }) }),
                root = O("Folder", "group-d1", null,
                    O("Datacenter", "ha-datacenter", null),
                    O("Datacenter", "dc-1", null,
                        O("ClusterComputeResource", "c-1", null, host,
                            O("ResourcePool", "rp-root", new[] { P("parent", Ref("ClusterComputeResource", "c-1")) },
                                O("ResourcePool", "rp-web", new[] { P("parent", Ref("ResourcePool", "rp-root")) }))),
                        O("Datastore", "ds-1", new[] { P("summary", new DatastoreSummary { name = "vmfs", type = "VMFS", capacity = 100 * GB }) }),
                        O("Datastore", "ds-2", new[] { P("summary", new DatastoreSummary { name = "nfs", type = "NFS", capacity = 200 * GB }) }),
                        on,
                        Vm("vm-off", false, VirtualMachinePowerState.poweredOff, 1, 1024, 5242880),
                        Vm("template", true, VirtualMachinePowerState.poweredOff, 1, 512, 1048576)))
            };
            // File.Create overwrites any file left at the path.
            using (FileStream stream = File.Create(inventoryFile))
            {
                new XmlSerializer(typeof(Inventory)).Serialize(stream, inventory);
            }
        }

        public void Dispose()
        {
            File.Delete(inventoryFile);
        }

        [Fact]
        public void CollectsTheInventorySummary()
        {
            StorageViewSummary summary = new StorageViewSummary();
            // The call returns true, and an empty lastError marks success.
            Assert.True(new VimConnector().getESXVCStats("http://vc.test.local/", "root", "secret", summary));
            Assert.Equal("", summary.lastError);
            // Two Datacenter objects and two resource pools are listed, yet one of each is
            // expected. The template counts as a template, not as a powered-off VM.
            Assert.Equal(new long[] { 1, 1, 1, 2, 1, 1, 1, 1 }, new long[] { summary.dataCenters, summary.clusters, summary.resourcePools, summary.dataStores,
                summary.hosts, summary.templates, summary.poweredOnVms, summary.poweredOffVms });
            // Host CPU speed is 8 cores * 2,000,000,000 Hz = 16,000,000,000. Storage is the sum of
            // both datastore capacities, 100 GB + 200 GB.
            Assert.Equal(new[] { 2, 8, 16000000000, 64 * GB, 300 * GB }, new[] { summary.hostCpuPkgs, summary.hostCpuCores, summary.hostCpuHz, summary.hostMemory, summary.storageMemory });
            // CPU and memory come only from the powered-on VM: 2 vCPUs * 2 GHz and 4096 MB = 4 GB.
            // Disk capacity counts all three VMs, converted from KB to bytes.
            Assert.Equal(new[] { 4000000000, 2, 4 * GB, 1024L * (10485760 + 5242880 + 1048576) },
                new[] { summary.virtualCpuHz, summary.virtualCpuCount, summary.virtualMemory, summary.virtualStorageMemory });
            // Busiest instance of each counter: 1500 MHz and 2048 KB; 60 bytes used of the guest disk.
            Assert.Equal(new long[] { 1500000000, 2048 * 1024, 60 }, new[] { summary.totalCpuUtilized, summary.totalMemoryUtilized, summary.totalStorageUtilized });
        }

        [Fact]
        public void UnreachableHostAndRejectedLoginAreReportedNotThrown()
        {
            StorageViewSummary summary = new StorageViewSummary();
            // An unreachable server still returns true; lastError holds the exception's type name.
            Assert.True(new VimConnector().getESXVCStats("http://nowhere.test.local/", "root", "secret", summary));
            Assert.Equal("SocketException", summary.lastError);

            summary = new StorageViewSummary();
            // A rejected login reports the server's message and collects nothing, so the host
            // count stays 0.
            Assert.True(new VimConnector().getESXVCStats("http://vc.test.local/", "root", "wrong", summary));
            Assert.Equal("Cannot complete login due to an incorrect user name or password.", summary.lastError);
            Assert.Equal(0, summary.hosts);
        }
    }
}
