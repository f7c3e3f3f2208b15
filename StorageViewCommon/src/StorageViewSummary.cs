using System;
using System.Text;

namespace StorageViewCommon {

  /// <summary>
  /// Keeps all the summarized information about StorageView server configuration.
  /// </summary>
  public class StorageViewSummary {

    /// <summary>
    /// Default constructor.
    /// </summary>
    public StorageViewSummary() {
      dataCenters = clusters = hosts = dataStores = resourcePools
      = templates = poweredOnVms = poweredOffVms
      = 0;
      hostCpuPkgs = hostCpuCores = hostCpuHz = hostMemory = storageMemory
      = virtualCpuHz = virtualCpuCount = virtualMemory = virtualStorageMemory = totalCpuUtilized
      = totalMemoryUtilized = totalStorageUtilized
      = 0;
      lastError = "";
    }

    /// <summary>
    /// Returns a string with string representations of all of the object's fields.
    /// </summary>
    /// <returns>a string for the entire object</returns>
    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("dataCenters = " + dataCenters);
      sb.AppendLine("clusters = " + clusters);
      sb.AppendLine("hosts = " + hosts);
      sb.AppendLine("dataStores = " + dataStores);
      sb.AppendLine("resourcePools = " + resourcePools);
      sb.AppendLine("templates = " + templates);
      sb.AppendLine("poweredOnVms = " + poweredOnVms);
      sb.AppendLine("poweredOffVms = " + poweredOffVms);
      sb.AppendLine("hostCpuPkgs = " + hostCpuPkgs);
      sb.AppendLine("hostCpuCores = " + hostCpuCores);
      sb.AppendLine("hostCpuHz = " + hostCpuHz);
      sb.AppendLine("hostMemory = " + hostMemory);
      sb.AppendLine("storageMemory = " + storageMemory);
      sb.AppendLine("virtualCpuHz = " + virtualCpuHz);
      sb.AppendLine("virtualCpuCount = " + virtualCpuCount);
      sb.AppendLine("virtualMemory = " + virtualMemory);
      sb.AppendLine("virtualStorageMemory = " + virtualStorageMemory);
      sb.AppendLine("totalCpuUtilized = " + totalCpuUtilized);
      sb.AppendLine("totalMemoryUtilized = " + totalMemoryUtilized);
      sb.AppendLine("totalStorageUtilized = " + totalStorageUtilized);
      sb.AppendLine("lastError = " + lastError);
      return sb.ToString();
    }

    /// <summary>
    /// Number of DataCenters.
    /// </summary>
    public int dataCenters;

    /// <summary>
    /// Number of Clusters.
    /// </summary>
    public int clusters;

    /// <summary>
    /// Number of Hosts.
    /// </summary>
    public int hosts;

    /// <summary>
    /// Number of DataStores.
    /// </summary>
    public int dataStores;

    /// <summary>
    /// Number of Resource Pools.
    /// </summary>
    public int resourcePools;

    /// <summary>
    /// Number of templates.
    /// </summary>
    public int templates;

    /// <summary>
    /// Number of powered on virtual machines.
    /// </summary>
    public int poweredOnVms;

    /// <summary>
    /// Number of powered off virtual machines.
    /// </summary>
    public int poweredOffVms;

    /// <summary>
    /// Number of host cpu packages.
    /// </summary>
    public long hostCpuPkgs;

    /// <summary>
    /// Number of host cpu cores.
    /// </summary>
    public long hostCpuCores;

    /// <summary>
    /// Total capacity of host physical CPUs in MHz.
    /// </summary>
    public long hostCpuHz;

    /// <summary>
    /// Total amount of host physical memory in bytes.
    /// </summary>
    public long hostMemory;

    /// <summary>
    /// Total amount of host available storage.
    /// </summary>
    public long storageMemory;

    /// <summary>
    /// Total virtual CPU allocation for all virtual machines in MHz.
    /// </summary>
    public long virtualCpuHz;

    /// <summary>
    /// Total amount of virtual CPUs across all virtual machines.
    /// </summary>
    public long virtualCpuCount;

    /// <summary>
    /// Total amount of virtual memory in bytes across all virtual machines
    /// </summary>
    public long virtualMemory;

    /// <summary>
    /// Total amount of virtual storage across all virtual machines
    /// </summary>
    public long virtualStorageMemory;

    /// <summary>
    /// Running CPU average in percents.
    /// </summary>
    public long totalCpuUtilized;

    /// <summary>
    /// Running Memory average in percents.
    /// </summary>
    public long totalMemoryUtilized;

    /// <summary>
    /// Running Storage average in percents.
    /// </summary>
    public long totalStorageUtilized;

    /// <summary>
    /// String representing last error occurred during last update.
    /// </summary>
    public String lastError;
  }
}
