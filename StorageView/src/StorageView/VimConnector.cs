/*
 * Connects to a vSphere endpoint's SDK service, gathers inventory counts and capacity, allocation
 * and usage totals, and adds them into a caller-supplied StorageViewSummary. getESXVCStats first
 * looks up three real-time counter definitions (disk latency, CPU usage, active memory), then
 * queries datacenters, resource pools, clusters, datastores, hosts and VMs in turn. Datastore
 * types gathered first decide which hosts get a disk latency query, and hosts are kept in a map by
 * object id so each VM can take its host's per-core clock and latency. getMaxAverageMetricValue
 * runs every performance query and returns the largest per-instance average of one counter. The
 * session is opened before collection and closed in a finally block, and failures become
 * summary.lastError text. Static helpers turn a base URL into the SDK and object browser addresses
 * and build a fixed log file path.
 */
using System;
using System.Collections.Generic;
using System.Net;
using VimUtils;
using VimApi;
using StorageViewCommon;
using System.Diagnostics;

namespace StorageView
{
    /// <summary>
    /// Collects inventory counts and capacity and usage totals from one vSphere endpoint into a
    /// StorageViewSummary.
    /// </summary>
    class VimConnector
    {
        public static string url2mob(string url)
        {
            return url.Replace("http://", "https://") + (url.EndsWith("/") ? "" : "/") + "mob";
        }
        public static string url2sdk(string url)
        {
            return url.Replace("http://", "https://") + (url.EndsWith("/") ? "" : "/") + "sdk";
        }
        /// <summary>
        /// Joins the machine-wide application data folder and a fixed relative path with a literal
        /// backslash, so the result is a Windows-style path. Nothing here creates the folder or the
        /// file.
        /// </summary>
        public static string getLogFilePath()
        {
            // CommonApplicationData is shared by every user account on the machine, so all users
            // resolve to the same file.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            return path + @"\VKernel\log.txt";
        }

        /// <summary>
        /// Always returns true. Failure shows up only as a non-empty summary.lastError, which is
        /// cleared at the start. Counts gathered before a failure stay in the summary.
        /// </summary>
        public bool getESXVCStats(string url, string login, string password, StorageViewSummary summary)
        {
            // The outer try covers connection setup as well as collection. A bad URL or login is
            // therefore reported through summary.lastError in the same way as a failure midway
            // through the inventory.
            try
            {
                Utils.LogInfo(string.Format("------ Start collection from {0} ------", url));
                // Only the error text is reset. The ++ and += counters below add to whatever the
                // summary already holds, so a summary reused across endpoints accumulates totals.
                // Clusters, dataStores and hosts are assigned outright and keep only this
                // endpoint's count.
                summary.lastError = "";

                ClientInfo clientInfo = new ClientInfo();
                Utils.LogInfo("Init connection to ESX/VC");
                // If init or clientConnect throws, the outer catch runs directly and no disconnect
                // is attempted, because the finally block belongs to the inner try, which has not
                // started yet.
                clientInfo.init(url2sdk(url), login, password);
                clientInfo.SvcUtil.clientConnect();

                // The inner try exists so the finally block disconnects the session after any
                // failure once the connection is open.
                try
                {
                    Utils.LogInfo("Retrieve performance counter information from ESX/VC");
                    // The performance manager reference is read once here and passed to every
                    // later metric query, for hosts and VMs alike.
                    ManagedObjectReference perfManager = clientInfo.Connection.ServiceContent.perfManager;
                    // Fetches the definition of every counter the server offers. Each definition's
                    // key is the number that getMaxAverageMetricValue later compares with the
                    // counterId of the metrics an object reports.
                    PerfCounterInfo[] perfMgrCounterArr = (PerfCounterInfo[])clientInfo.SvcUtil.getDynamicProperty(perfManager, "perfCounter");
                    PerfCounterInfo totalLatencyCounterInfo = null;
                    PerfCounterInfo usageMhzCounterInfo = null;
                    PerfCounterInfo memActiveCounterInfo = null;
                    // A counter must match name, group, rollup and stats type. Any counter that is
                    // never found stays null, and getMaxAverageMetricValue then returns 0 for it.
                    for (int i = 0; i < perfMgrCounterArr.Length; i++)
                    {

                        // The branches are exclusive, so one definition fills at most one slot. If
                        // two definitions match the same criteria before the loop stops, the later
                        // one replaces the earlier. Latency and active memory must be absolute
                        // values, CPU usage a rate, and all three averaged.
                        if (perfMgrCounterArr[i].nameInfo.key.Equals("totalLatency")
                            && perfMgrCounterArr[i].groupInfo.key.Equals("disk")
                            && perfMgrCounterArr[i].rollupType.Equals(PerfSummaryType.average)
                            && perfMgrCounterArr[i].statsType.Equals(PerfStatsType.absolute))
                        {
                            Utils.LogInfo("Total latency performance counter found");
                            totalLatencyCounterInfo = perfMgrCounterArr[i];
                        }
                        else if (perfMgrCounterArr[i].nameInfo.key.Equals("usagemhz")
                            && perfMgrCounterArr[i].groupInfo.key.Equals("cpu")
                            && perfMgrCounterArr[i].rollupType.Equals(PerfSummaryType.average)
                            && perfMgrCounterArr[i].statsType.Equals(PerfStatsType.rate))
                        {
                            Utils.LogInfo("CPU usage performance counter found");
                            usageMhzCounterInfo = perfMgrCounterArr[i];
                        }
                        else if (perfMgrCounterArr[i].nameInfo.key.Equals("active")
                            && perfMgrCounterArr[i].groupInfo.key.Equals("mem")
                            && perfMgrCounterArr[i].rollupType.Equals(PerfSummaryType.average)
                            && perfMgrCounterArr[i].statsType.Equals(PerfStatsType.absolute))
                        {
                            Utils.LogInfo("Memory usage performance counter found");
                            memActiveCounterInfo = perfMgrCounterArr[i];
                        }
                        // Stops scanning once all three counters are found.
                        if (usageMhzCounterInfo != null && memActiveCounterInfo != null && totalLatencyCounterInfo != null)
                        {
                            break;
                        }
                    }

                    // Datacenters, resource pools and clusters are independent counts. Only the
                    // datastore, host and VM sections below depend on running in this order.
                    Utils.LogInfo("*** Start collecting datacenter info ***");
                    // Each typeInfo entry lists a managed object type followed by the property
                    // names to fetch. The loops below look up those same names in each object's
                    // propSet.
                    string[][] typeInfo = new[] { new[] { "Datacenter", "name" } };
                    // Every inventory query uses the same null arguments and the true flag. A null
                    // result means nothing came back, and each section checks for it before
                    // looping.
                    ObjectContent[] dataCenterObjectContent = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    if (dataCenterObjectContent != null)
                    {
                        foreach (ObjectContent dataCenterOC in dataCenterObjectContent)
                        {
                            // The name is used only for the log line. An object with no property
                            // set is not logged but still reaches the count below, because that
                            // check sits outside this null test.
                            DynamicProperty[] docDynamicProperties = dataCenterOC.propSet;
                            if (docDynamicProperties != null)
                            {
                                foreach (DynamicProperty dp in docDynamicProperties)
                                {
                                    if (dp.name.Equals("name"))
                                    {
                                        Utils.LogInfo(string.Format("Datacenter {0}", (string)dp.val));
                                    }
                                }
                            }
                            // A standalone host exposes its own built-in "ha-datacenter". It is
                            // logged but not counted, so only real datacenters add to the total.
                            if (!dataCenterOC.obj.Value.Equals("ha-datacenter"))
                            {
                                // For example, a vCenter with two datacenters adds 2, while a
                                // standalone host that reports only its built-in datacenter adds
                                // 0.
                                ++summary.dataCenters;
                            }
                        }

                    }
                    Utils.LogInfo("*** Finished collecting datacenter info ***");

                    Utils.LogInfo("*** Start collecting resource pool info ***");
                    // The parent is fetched so that root pools can be told apart from nested ones.
                    // The name serves only the log.
                    typeInfo = new[] { new[] { "ResourcePool", "parent", "name" } };
                    ObjectContent[] resoucePoolOC = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    if (resoucePoolOC != null)
                    {
                        foreach (ObjectContent resoucePoolObjContent in resoucePoolOC)
                        {
                            DynamicProperty[] dynamicProperties = resoucePoolObjContent.propSet;
                            // Both are declared inside the loop, so a pool that lacks either
                            // property cannot inherit the previous pool's value.
                            ManagedObjectReference parent = null;
                            string name = "";
                            // Unlike datacenters, a pool with no property set is neither logged
                            // nor counted. The same holds for a pool whose parent property is
                            // missing.
                            if (dynamicProperties != null)
                            {
                                foreach (DynamicProperty dp in dynamicProperties)
                                {
                                    if (dp.name.Equals("parent"))
                                    {
                                        // A pool nested in another pool has a parent of type
                                        // "ResourcePool", so it passes the test below. For
                                        // example, a cluster with one root pool and two child
                                        // pools adds 2.
                                        parent = (ManagedObjectReference)dp.val;
                                    }
                                    else if (dp.name.Equals("name"))
                                    {
                                        name = (string)dp.val;
                                    }
                                }
                                // A pool whose parent is a cluster or compute resource is that
                                // resource's root pool. Only pools nested below it are counted.
                                if (parent != null && (!parent.type.Equals("ClusterComputeResource") && !parent.type.Equals("ComputeResource")))
                                {
                                    Utils.LogInfo(string.Format("Resource Pool {0}", name));
                                    ++summary.resourcePools;
                                }
                            }
                        }
                    }
                    Utils.LogInfo("*** Finish collecting resource pool info ***");

                    Utils.LogInfo("*** Start collecting cluster info ***");
                    typeInfo = new[] { new[] { "ClusterComputeResource", "name" } };
                    var clusterObjectContents = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    // Only the number of returned objects is used, and the fetched name is never
                    // read. A null result gives 0.
                    summary.clusters = (clusterObjectContents == null) ? 0 : clusterObjectContents.Length;
                    Utils.LogInfo(string.Format("Found {0} clusters", summary.clusters));
                    Utils.LogInfo("*** Finished collecting cluster info ***");

                    // Maps datastore object id to its type string. It must be filled before the
                    // host loop, which uses it to test for non-NFS storage.
                    Dictionary<string, string> datastoreMap = new Dictionary<string, string>();
                    Utils.LogInfo("*** Start collecting datastore info ***");
                    typeInfo = new[] { new[] { "Datastore", "summary" } };
                    ObjectContent[] dataStoreContent = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    // This counts every returned datastore, including any whose summary is
                    // missing. Capacity and map entries below come only from datastores that have
                    // one.
                    summary.dataStores = (dataStoreContent == null) ? 0 : dataStoreContent.Length;
                    Utils.LogInfo(string.Format("Found {0} datastores", summary.dataStores));
                    if (dataStoreContent != null)
                    {
                        foreach (ObjectContent dataStoreObj in dataStoreContent)
                        {
                            DynamicProperty[] dynamicProperties = dataStoreObj.propSet;
                            DatastoreSummary dsSummary = null;

                            if (dynamicProperties != null)
                            {
                                foreach (DynamicProperty dp in dynamicProperties)
                                {
                                    if (dp.name.Equals("summary"))
                                    {
                                        // The summary's type string, such as "NFS" or "VMFS", is
                                        // what the map stores. The host check later compares it
                                        // exactly against "NFS".
                                        dsSummary = (DatastoreSummary)dp.val;
                                    }
                                }

                                if (dsSummary != null)
                                {
                                    Utils.LogInfo(string.Format("Datastore {0}. Type = {1}, Capacity = {2}",
                                        dsSummary.name,
                                        dsSummary.type,
                                        dsSummary.capacity));

                                    // Datastore capacity is reported in bytes, so storageMemory is
                                    // a byte total across all returned datastores, whatever their
                                    // type.
                                    summary.storageMemory += dsSummary.capacity;
                                    // Dictionary.Add throws if the same datastore id is returned
                                    // twice, which would end the whole collection.
                                    datastoreMap.Add(dataStoreObj.obj.Value, dsSummary.type);
                                }
                            }
                        }
                    }
                    Utils.LogInfo("*** Finished collecting datastore info ***");

                    // Filled in the host loop and read in the VM loop, so hosts must be collected
                    // before VMs.
                    Dictionary<string, HostDetails> hostMap = new Dictionary<string, HostDetails>();
                    Utils.LogInfo("*** Start collecting host info ***");
                    // hardware supplies the CPU and memory figures. datastore is the host's list
                    // of datastore references, whose Value strings match the datastoreMap keys.
                    typeInfo = new[] { new[] { "HostSystem", "hardware", "datastore" } };
                    ObjectContent[] hostContent = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    summary.hosts = (hostContent == null) ? 0 : hostContent.Length;
                    Utils.LogInfo(string.Format("Found {0} hosts", summary.hosts));
                    if (hostContent != null)
                    {
                        foreach (ObjectContent hostObj in hostContent)
                        {
                            DynamicProperty[] dynamicProperties = hostObj.propSet;
                            HostHardwareInfo hhi = null;
                            ManagedObjectReference[] hostDataStore = null;
                            HostConfigSummary hcs = null;

                            // A host with no property set is still counted in summary.hosts but
                            // gets no HostDetails entry, so its VMs find nothing in hostMap.
                            if (dynamicProperties != null)
                            {
                                foreach (DynamicProperty dp in dynamicProperties)
                                {
                                    if (dp.name.Equals("hardware"))
                                    {
                                        hhi = (HostHardwareInfo)dp.val;
                                    }
                                    else if (dp.name.Equals("datastore"))
                                    {
                                        hostDataStore = (ManagedObjectReference[])dp.val;
                                    }
                                }

                                // The entry is created, and later added to hostMap, even when
                                // hardware is absent. Its clock and memory then keep whatever
                                // HostDetails starts with, and VMs on that host use that clock for
                                // cpuAlloc.
                                HostDetails hd = new HostDetails();

                                // With no config summary, the host is logged under an empty name.
                                var hostName = (hcs == null) ? "" : hcs.name;

                                // Without hardware, the host adds nothing to the CPU and memory
                                // totals, but it is still counted and still checked for non-NFS
                                // storage.
                                if (hhi != null)
                                {
                                    Utils.LogInfo(string.Format("Host {0}. Hz = {1}, Sockets = {2}, Cores = {3}, Memory = {4}",
                                                                hostName,
                                                                hhi.cpuInfo.hz,
                                                                hhi.cpuInfo.numCpuPackages,
                                                                hhi.cpuInfo.numCpuCores,
                                                                hhi.memorySize));


                                    // The per-core clock is kept on the host entry because VM CPU
                                    // allocation below multiplies it by the VM's vCPU count.
                                    hd.CpuHz = hhi.cpuInfo.hz;
                                    // Sockets and cores are summed over hosts. For example, two
                                    // hosts with 2 sockets and 8 cores each give 4 sockets and 16
                                    // cores.
                                    summary.hostCpuPkgs += hhi.cpuInfo.numCpuPackages;
                                    summary.hostCpuCores += hhi.cpuInfo.numCpuCores;
                                    // Total clock capacity across all cores, e.g. 2,000,000,000 Hz
                                    // times 8 cores gives 16,000,000,000 Hz.
                                    summary.hostCpuHz += hhi.cpuInfo.hz * hhi.cpuInfo.numCpuCores;
                                    // memorySize is in bytes, so hostMemory totals physical memory
                                    // in bytes. The same value is kept on the host entry.
                                    summary.hostMemory += hhi.memorySize;
                                    hd.MemoryBytes = hhi.memorySize;
                                }

                                // Starts false, so a host with no datastores, only NFS ones, or
                                // only ones missing from the map skips the latency query. That
                                // host keeps its IoLatency as constructed.
                                bool nonNfsDataStore = false;

                                if (hostDataStore != null && hostDataStore.Length > 0)
                                {
                                  for (int i = 0; i < hostDataStore.Length; ++i)
                                  {
                                    string dsType;
                                    // Datastores missing from the map, such as ones without a
                                    // summary, do not make a host count as non-NFS.
                                    if (datastoreMap.TryGetValue(hostDataStore[i].Value, out dsType))
                                    {
                                      // The comparison is exact and case-sensitive. The first
                                      // non-NFS datastore ends the scan, since one is enough:
                                      // references to an NFS and then a VMFS datastore stop at the
                                      // second.
                                      if (!dsType.Equals("NFS"))
                                      {
                                        nonNfsDataStore = true;
                                        break;
                                      }
                                    }
                                  }
                                }

                                Utils.LogInfo(string.Format("\thost {0} non-NFS storages", nonNfsDataStore ? "has" : "does not have"));
                                // Disk latency is queried only for hosts with at least one non-NFS
                                // datastore. 20 is the vSphere real-time sample interval in
                                // seconds.
                                if (nonNfsDataStore)
                                {
                                  // The latency definition found earlier may be null, in which
                                  // case the helper returns 0 without querying the server. The
                                  // value is logged below as milliseconds.
                                  hd.IoLatency = getMaxAverageMetricValue(clientInfo, 
                                                                          perfManager, 
                                                                          hostObj.obj, 
                                                                          totalLatencyCounterInfo, 
                                                                          20);

                                  Utils.LogInfo(string.Format("\thost latency is {0} ms", hd.IoLatency));
                                }

                                // Keyed by host object id so a VM's runtime.host reference can
                                // find its host below.
                                hostMap.Add(hostObj.obj.Value, hd);


                            }
                        }
                    }
                    Utils.LogInfo("*** Finished collecting host info ***");

                    Utils.LogInfo("*** Start collecting VM info ***");
                    // All VM properties are fetched in one call. Property names must match the
                    // strings tested in the loop below.
                    typeInfo = new[] { new[] { "VirtualMachine", "config.name", "config.template", "runtime.powerState", "runtime.host",
                                               "config.hardware", "config.cpuAllocation", "config.memoryAllocation",
                                               "summary.quickStats", "guest.disk", "snapshot.rootSnapshotList" } };
                    // One result comes back per VM, with its properties named by the dotted paths
                    // requested above.
                    ObjectContent[] virtualMachineContent = clientInfo.SvcUtil.getContentsRecursively(null, null, typeInfo, true);
                    if (virtualMachineContent != null)
                    {
                        foreach (ObjectContent virtualMachineOC in virtualMachineContent)
                        {
                            DynamicProperty[] dynamicProperties = virtualMachineOC.propSet;

                            // A VM missing a property falls back to these values: not a template,
                            // powered off, no host, no hardware, no allocations and an empty name.
                            bool poweredOn = false, isTemplate = false;
                            ManagedObjectReference hostManagedRef = null;
                            VirtualHardware virtualHardware = null;
                            GuestDiskInfo[] guestDiskInfoArr = null;
                            string vmName = "";
                            ResourceAllocationInfo cpuAllocation = null;
                            ResourceAllocationInfo memAllocation = null;

                            if (dynamicProperties != null)
                            {
                                foreach (DynamicProperty dp in dynamicProperties)
                                {
                                  string name = dp.name;
                                  // The requested dotted paths come back as property names in the
                                  // same form, so each is matched as a whole string.
                                  if (name.Equals("config.template"))
                                  {
                                    isTemplate = (bool)dp.val;
                                  }
                                  else if (name.Equals("config.name"))
                                  {
                                    vmName = (string)dp.val;
                                  }
                                  else if (name.Equals("runtime.powerState"))
                                  {
                                    // Any state other than poweredOn, such as poweredOff or
                                    // suspended, leaves poweredOn false, and the VM is counted as
                                    // powered off.
                                    poweredOn = (((VirtualMachinePowerState)dp.val).Equals(VirtualMachinePowerState.poweredOn));
                                  }
                                  else if (name.Equals("runtime.host"))
                                  {
                                    hostManagedRef = (ManagedObjectReference)dp.val;
                                  }
                                  else if (name.Equals("config.hardware"))
                                  {
                                    virtualHardware = (VirtualHardware)dp.val;
                                  }
                                  else if (name.Equals("config.cpuAllocation"))
                                  {
                                    cpuAllocation = (ResourceAllocationInfo)dp.val;
                                  }
                                  else if (name.Equals("config.memoryAllocation"))
                                  {
                                    memAllocation = (ResourceAllocationInfo)dp.val;
                                  }
                                  else if (name.Equals("summary.quickStats"))
                                  {
                                    VirtualMachineQuickStats vmQuickStats = (VirtualMachineQuickStats)dp.val;
                                  }
                                  else if (name.Equals("guest.disk"))
                                  {
                                    guestDiskInfoArr = (GuestDiskInfo[])dp.val;
                                  }
                                  else if (name.Equals("snapshot.rootSnapshotList"))
                                  {
                                    VirtualMachineSnapshotTree[] virtualMachineSnapshotTreeArr = (VirtualMachineSnapshotTree[])dp.val;
                                  }
                                }

                                // Templates are counted apart and never add to the powered-on or
                                // powered-off totals. Their usage and allocation are still
                                // gathered below.
                                if (isTemplate)
                                  {
                                    ++summary.templates;
                                    Utils.LogInfo(string.Format("Template {0}", vmName));
                                }
                                else
                                {
                                    Utils.LogInfo(string.Format("Powered {0} VM {1}", poweredOn ? "On" : "Off", vmName));
                                    if (poweredOn)
                                    {
                                        ++summary.poweredOnVms;
                                    }
                                    else
                                    {
                                        ++summary.poweredOffVms;
                                    }
                                }
                                // id holds the VM's object id string, the same kind of key that
                                // hostMap uses for hosts.
                                VmInfo vmInfo = new VmInfo();
                                vmInfo.id = virtualMachineOC.obj.Value;
                                vmInfo.name = vmName;
                                vmInfo.poweredOn = poweredOn;

                                // calculate and set shares
                                if (cpuAllocation != null && cpuAllocation.shares != null)
                                {
                                    // Shares are the sum of the CPU share and memory share values.
                                    // Either one adds nothing when it is absent.
                                    vmInfo.shares += cpuAllocation.shares.shares;
                                }
                                // For example, 1000 CPU shares and 1280 memory shares give 2280.
                                if (memAllocation != null && memAllocation.shares != null)
                                {
                                    vmInfo.shares += memAllocation.shares.shares;
                                }

                                Utils.LogInfo(string.Format("Powered {0} VM {1}", poweredOn ? "On" : "Off", vmName));
                                VmStats vmStats = new VmStats();
                                vmStats.sampleCount = 1;
                                // With no guest disk list, storeAlloc and storeUsage stay at their
                                // starting values, and nothing is added to totalStorageUtilized.
                                if (guestDiskInfoArr != null && guestDiskInfoArr.Length > 0)
                                {
                                  for (int i = 0; i < guestDiskInfoArr.Length; ++i)
                                  {
                                    Utils.LogInfo(string.Format("\tGuest disk {0}. Capacity = {1}, FreeSpace = {2}",
                                      guestDiskInfoArr[i].diskPath,
                                      guestDiskInfoArr[i].capacitySpecified ? guestDiskInfoArr[i].capacity.ToString() : "-",
                                      guestDiskInfoArr[i].freeSpaceSpecified ? guestDiskInfoArr[i].freeSpace.ToString() : "-"));

                                    // Capacity and free space are each optional. Used space is
                                    // counted only when free space is reported, e.g. 100 GB
                                    // capacity with 40 GB free adds 60 GB.
                                    if (guestDiskInfoArr[i].capacitySpecified)
                                    {
                                      // storeAlloc sums the reported capacity across guest disks.
                                      // Only storeUsage feeds a summary total here.
                                      vmStats.storeAlloc += guestDiskInfoArr[i].capacity;
                                    }

                                    // Free space is subtracted from the capacity of the same disk,
                                    // so usage is the used space of each disk summed across disks.
                                    if (guestDiskInfoArr[i].freeSpaceSpecified)
                                    {
                                      vmStats.storeUsage += guestDiskInfoArr[i].capacity - guestDiskInfoArr[i].freeSpace;
                                    }
                                  }

                                  // Bytes as reported by the guest, added only for VMs that report
                                  // guest disks.
                                  summary.totalStorageUtilized += (long)vmStats.storeUsage;
                                }

                                HostDetails hostDetails = null;

                                // The counter is in MHz, so it is scaled to Hz, e.g. 1500 MHz
                                // becomes 1,500,000,000 Hz.
                                vmStats.cpuUsage = getMaxAverageMetricValue(clientInfo, 
                                                                            perfManager, 
                                                                            virtualMachineOC.obj, 
                                                                            usageMhzCounterInfo, 
                                                                            20) * 1000 * 1000;
                                // The counter is in KB, so it is scaled to bytes, e.g. 2048 KB
                                // becomes 2,097,152 bytes.
                                vmStats.memUsage = getMaxAverageMetricValue(clientInfo, 
                                                                            perfManager, 
                                                                            virtualMachineOC.obj, 
                                                                            memActiveCounterInfo, 
                                                                            20) * 1024;

                                // Usage is summed over all VMs. For example, two VMs at 500 MHz
                                // each add 1,000,000,000 Hz to totalCpuUtilized, and two VMs with
                                // 2048 KB active add 4,194,304 bytes to totalMemoryUtilized.
                                summary.totalMemoryUtilized += (long)vmStats.memUsage;
                                summary.totalCpuUtilized += (long)vmStats.cpuUsage;

                                Utils.LogInfo(string.Format("\tCpu usage = {0}, Guest memory usage = {1}", vmStats.cpuUsage, vmStats.memUsage));

                                // Allocation, the host lookup and virtual disk sizes all depend on
                                // config.hardware, so a VM without it contributes none of them.
                                if (virtualHardware != null)
                                {
                              // The logged memory uses the same MB-to-bytes factor as memAlloc
                              // below.
                              Utils.LogInfo(string.Format("\tvCpu allocated = {0}, Guest memory allocated = {1}", virtualHardware.numCPU, 1048576L * virtualHardware.memoryMB));

                              vmStats.vCpuCount = virtualHardware.numCPU;
                              // Configured memory in MB is converted to bytes, e.g. 4096 MB gives
                              // 4,294,967,296 bytes.
                              vmStats.memAlloc = 1048576L * virtualHardware.memoryMB;

                              // Configured memory and vCPUs count toward the virtual totals only
                              // for running VMs.
                              if (poweredOn)
                              {
                                // For example, two running VMs with 4096 MB and 2 vCPUs each add
                                // 8,589,934,592 bytes and 4 vCPUs.
                                summary.virtualMemory += vmStats.memAlloc;
                                summary.virtualCpuCount += vmStats.vCpuCount;
                              }

                              // A VM with no runtime.host, or whose host was not among the hosts
                              // returned, skips this block. It keeps cpuAlloc and diskIoLatency at
                              // their starting values.
                              if (hostManagedRef != null && hostMap.TryGetValue(hostManagedRef.Value, out hostDetails))
                                    {
                                        if (hostDetails != null)
                                        {
                                            // CPU allocation is the host core clock times the vCPU
                                            // count, e.g. 2.4 GHz times 4 gives 9.6 GHz. A VM
                                            // whose host is unknown keeps 0.
                                            vmStats.cpuAlloc = hostDetails.CpuHz * virtualHardware.numCPU;

                                            // Like virtualMemory, virtualCpuHz counts running VMs
                                            // only. The 9.6 GHz of the example above is added only
                                            // when that VM is powered on.
                                            if (poweredOn)
                                            {
                                                summary.virtualCpuHz += vmStats.cpuAlloc;
                                            }

                                            // VMs take the latency of their host. There is no
                                            // per-VM disk latency query.
                                            vmStats.diskIoLatency = hostDetails.IoLatency;
                                        }
                                    }

                                    // The device list holds every virtual device, but only
                                    // VirtualDisk entries, including any derived types, are
                                    // summed. Templates contribute too. For example, a 41,943,040
                                    // KB disk adds 42,949,672,960 bytes.
                                    if (virtualHardware.device != null && virtualHardware.device.Length > 0)
                                    {
                                        foreach (VirtualDevice vd in virtualHardware.device)
                                        {
                                            // The as test is a type check that leaves every other
                                            // device kind untouched.
                                            if (vd as VirtualDisk != null)
                                            {
                                                VirtualDisk vDisk = (VirtualDisk)vd;
                                                Utils.LogInfo(string.Format("\tVirtual Disk {0}, Capacity = {1}",
                                                    vDisk.deviceInfo.label,
                                                    1024 * vDisk.capacityInKB));

                                                // Provisioned virtual disk size in bytes, from KB
                                                // times 1024. It is added for every VM, whatever its
                                                // power state.
                                                summary.virtualStorageMemory += 1024 * vDisk.capacityInKB;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    Utils.LogInfo("*** Finished collecting VM info ***");
                }
                finally
                {
                    // ensure disconnect from VC/ESX
                    clientInfo.SvcUtil.ClientDisconnect();
                    // Runs on both success and failure, so the session is closed before any error
                    // is recorded below.
                    Utils.LogInfo("*** Disconnected from ESX/VC ***");
                }
            }
            catch (WebException ex)
            {
                // An unreachable host yields the fixed marker "SocketException" rather than the
                // framework message, which lets callers test for it.
                if (ex.InnerException != null && ex.InnerException as System.Net.Sockets.SocketException != null)
                {
                    summary.lastError = "SocketException";
                }
                else
                {
                    // Other web failures, such as HTTP error responses, keep the framework's
                    // message text.
                    summary.lastError = ex.Message;
                }
                // Only the message reaches lastError. The stack trace goes to the log alone.
                Utils.LogInfo(string.Format("ERROR - {0}.\n\tStack - {1}", ex.Message, ex.StackTrace));
            }
            catch (Exception ex)
            {
                // Any other exception, including a failed cast of a returned property, ends
                // collection at that point. Counts added before it stay in the summary, and the
                // finally block has already disconnected.
                summary.lastError = ex.Message;
                Utils.LogInfo(string.Format("ERROR - {0}.\n\tStack - {1}", ex.Message, ex.StackTrace));
            }
            // Written on every path, because neither catch rethrows.
            Utils.LogInfo(string.Format("------ Finished collection from {0}", url));
            return true;
        }

        /// <summary>
        /// Returns the highest per-instance average of one counter for an object over the given
        /// interval. Returns 0 for null inputs, interval 0, no data or any error. Errors are
        /// logged, never thrown.
        /// </summary>
        private long getMaxAverageMetricValue(ClientInfo clientInfo,
                                              ManagedObjectReference pmRef,
                                              ManagedObjectReference objRef,
                                              PerfCounterInfo counterInfo,
                                              int intervalId)
        {
          // result starts at 0, and only an average above it replaces it. If every instance
          // averages 0 or less, the method returns 0.
          long result = 0;

          // intervalId 0 is treated like a missing argument. getESXVCStats always passes 20, so in
          // its calls a null counter definition is what triggers this early return.
          if (
            clientInfo == null ||
            pmRef == null ||
            objRef == null ||
            counterInfo == null ||
            intervalId == 0)
          {
            return result;
          }

          try
          {
            Utils.LogInfo(
              string.Format(
                "\tStart Get Metric Value. Object = {0}, Key = {1}, Group = {2}, Rollup = {3}, Stats = {4}, IntervalId = {5}",
                  objRef.Value,
                  counterInfo.nameInfo.key,
                  counterInfo.groupInfo.key,
                  counterInfo.rollupType,
                  counterInfo.statsType,
                  intervalId));

            // Begin and end times are marked unspecified, so all available metrics for the
            // interval are listed.
            PerfMetricId[] availableMetrics = clientInfo.Connection.Service.QueryAvailablePerfMetric(pmRef,
                objRef, DateTime.MinValue, false, DateTime.MaxValue, false, intervalId, true);

            List<PerfMetricId> interestingMetricIds = new List<PerfMetricId>();
            // A null listing leaves the filtered list empty, which leads to the early return
            // below.
            if (availableMetrics != null)
            {
              for (int i = 0; i < availableMetrics.Length; ++i)
              {
                // An object may report the same counter for several instances, such as per disk,
                // and all of them are kept.
                if (counterInfo.key.Equals(availableMetrics[i].counterId))
                {
                  // Matching uses the numeric counter key only. Each kept id carries its own
                  // instance, so the query below asks for every instance.
                  interestingMetricIds.Add(availableMetrics[i]);
                }
              }
            }

            // The query spec takes an array, so the filtered list is converted.
            PerfMetricId[] metricIds = interestingMetricIds.ToArray();
            // With nothing matching, the method returns before any QueryPerf call is made.
            if (metricIds.Length == 0)
            {
              Utils.LogInfo("\t\tNo metrics found");
              Utils.LogInfo("\tFinish Get Metric Value");
              return 0;
            }
            Utils.LogInfo(string.Format("\t\tFound {0} metrics", metricIds.Length));

            PerfQuerySpec qSpec = new PerfQuerySpec();
            // The entity is the same object the metrics were listed for, so the kept ids apply to
            // it.
            qSpec.entity = objRef;
            // maxSample is left unspecified, so every sample in the interval is returned.
            qSpec.maxSample = 0;
            qSpec.maxSampleSpecified = false;
            qSpec.metricId = metricIds;
            qSpec.intervalId = intervalId;
            // The Specified flags follow .NET XML serialization of optional value fields: a value
            // whose flag is false is not sent. That is why maxSample's 0 has no effect and why
            // intervalId needs its flag set to true.
            qSpec.intervalIdSpecified = true;
            PerfQuerySpec[] qSpecArr = new[] { qSpec };

            // The results arrive as the base metric type. Only a PerfEntityMetric result is read,
            // and any other form leaves the result at 0.
            PerfEntityMetricBase[] perfValues = clientInfo.Connection.Service.QueryPerf(pmRef, qSpecArr);
            // Only the first entity result is read, because the query names a single entity.
            if (perfValues != null && perfValues.Length > 0 && perfValues[0] as PerfEntityMetric != null)
            {
              PerfEntityMetric pem = (PerfEntityMetric)perfValues[0];
              if (pem.value != null)
              {
                for (int i = 0; i < pem.value.Length; ++i)
                {
                  // Only integer series are averaged. Other series types in the result are
                  // skipped.
                  if (pem.value[i] as PerfMetricIntSeries != null)
                  {
                    PerfMetricIntSeries pms = (PerfMetricIntSeries)pem.value[i];
                    // Summing into a double keeps the fraction for the division, so rounding
                    // happens once, on the true mean.
                    double total = 0;
                    for (int j = 0; j < pms.value.Length; ++j)
                    {
                      total += pms.value[j];
                    }

                    // Math.Round uses banker's rounding, e.g. samples 10, 20, 31 give 20.33, which
                    // rounds to 20, and 2.5 would round to 2. An empty series counts as 0.
                    long average = (pms.value.Length == 0) ? 0 : (long)Math.Round(total / pms.value.Length);
                    Utils.LogInfo(string.Format("\t\tMetric Value = {0}", average));

                    // The busiest instance wins, e.g. averages of 20 and 35 return 35.
                    if (average > result)
                    {
                      result = average;
                    }
                  }
                }
              }
            }
            Utils.LogInfo(string.Format("\tFinish Get Metric Value. Result = {0}", result));
          }
          catch (Exception e)
          {
            // A failure in either query or in reading the result is logged here and not rethrown.
            // Execution falls through to return result, so an average already found before the
            // failure is returned rather than 0.
            Utils.LogError("ESX stats collection error", e);
          }

          return result;
        }
    }
}
