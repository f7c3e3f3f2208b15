// Stand-in for the data types of the vSphere Web Services SDK proxy (namespace VimApi).
// Only the types and fields that StorageView's VimConnector, VimUtils.ServiceUtil, VimUtils.SvcConnection
// and the VimUtils event args use are here. They are plain XML-serializable classes, so an inventory file
// (see VimService.cs) can hold them.
using System.Xml.Serialization;

namespace VimApi
{
    public class ManagedObjectReference
    {
        public string type;
        public string Value;
    }

    /// <summary>
    /// Only four references are carried here; the SDK's ServiceContent also holds others, such as
    /// about and viewManager.
    /// </summary>
    public class ServiceContent
    {
        public ManagedObjectReference rootFolder;
        public ManagedObjectReference propertyCollector;
        public ManagedObjectReference sessionManager;
        public ManagedObjectReference perfManager;
    }

    public class DynamicProperty
    {
        public string name;
        public object val;
    }

    public class ObjectContent
    {
        public ManagedObjectReference obj;
        public DynamicProperty[] propSet;
    }

    public class SelectionSpec
    {
        public string name;
    }

    public class TraversalSpec : SelectionSpec
    {
        public string type;
        public string path;
        public bool skip;
        public SelectionSpec[] selectSet;
    }

    public class PropertySpec
    {
        public string type;
        public string[] pathSet;
    }

    public class ObjectSpec
    {
        public ManagedObjectReference obj;
        public bool skip;
        public SelectionSpec[] selectSet;
    }

    public class PropertyFilterSpec
    {
        public PropertySpec[] propSet;
        public ObjectSpec[] objectSet;
    }

    /// <summary>
    /// Empty here, while the SDK's PropertyFilterUpdate carries the filter and its object updates,
    /// and its UpdateSet carries a version and a filter set.
    /// </summary>
    public class PropertyFilterUpdate
    {
    }

    public class UpdateSet
    {
    }

    public class Description
    {
        public string label;
    }

    public class ElementDescription : Description
    {
        public string key;
    }

    public enum PerfSummaryType { average, maximum, minimum, latest, summation, none }

    public enum PerfStatsType { absolute, delta, rate }

    /// <summary>
    /// The SDK's PerfCounterInfo also has unitInfo and level, which are absent here.
    /// </summary>
    public class PerfCounterInfo
    {
        public int key;
        public ElementDescription nameInfo;
        public ElementDescription groupInfo;
        public PerfSummaryType rollupType;
        public PerfStatsType statsType;
    }

    public class PerfMetricId
    {
        public int counterId;
        public string instance;
    }

    public class PerfQuerySpec
    {
        public ManagedObjectReference entity;
        public int maxSample;
        public bool maxSampleSpecified;
        public PerfMetricId[] metricId;
        public int intervalId;
        public bool intervalIdSpecified;
    }

    public class PerfEntityMetricBase
    {
        public ManagedObjectReference entity;
    }

    public class PerfEntityMetric : PerfEntityMetricBase
    {
        public PerfMetricSeries[] value;
    }

    public class PerfMetricSeries
    {
        public PerfMetricId id;
    }

    public class PerfMetricIntSeries : PerfMetricSeries
    {
        public long[] value;
    }

    public class DatastoreSummary
    {
        public string name;
        public long capacity;
        public string type;
    }

    public class HostCpuInfo
    {
        public short numCpuPackages;
        public short numCpuCores;
        public long hz;
    }

    public class HostHardwareInfo
    {
        public HostCpuInfo cpuInfo;
        public long memorySize;
    }

    public class HostConfigSummary
    {
        public string name;
    }

    public enum VirtualMachinePowerState { poweredOff, poweredOn, suspended }

    [XmlInclude(typeof(VirtualDisk))]
    public class VirtualDevice
    {
        public Description deviceInfo;
    }

    public class VirtualDisk : VirtualDevice
    {
        public long capacityInKB;
    }

    public class VirtualHardware
    {
        public int numCPU;
        public int memoryMB;
        public VirtualDevice[] device;
    }

    public class SharesInfo
    {
        public int shares;
    }

    public class ResourceAllocationInfo
    {
        public SharesInfo shares;
    }

    public class GuestDiskInfo
    {
        public string diskPath;
        public long capacity;
        public bool capacitySpecified;
        public long freeSpace;
        public bool freeSpaceSpecified;
    }

    /// <summary>
    /// Empty here, unlike the SDK's VirtualMachineQuickStats, which holds usage figures such as
    /// overallCpuUsage.
    /// </summary>
    public class VirtualMachineQuickStats
    {
    }

    public class VirtualMachineSnapshotTree
    {
    }
}
