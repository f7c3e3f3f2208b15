using System;
using System.Text;

namespace StorageViewCommon {
  /// <summary>
  /// Keeps all the necessary information about a virtual machine statistics over one day.
  /// </summary>
  [Serializable]
  public class VmStats {

    /// <summary>
    /// Default constructor.
    /// </summary>
    public VmStats() {
      cpuUsage = memUsage = storeUsage = diskIoLatency = 0;
      cpuAlloc = memAlloc = storeAlloc = vCpuCount = 0;
      sampleCount = 0;
    }

    /// <summary>
    /// Returns a string with string representations of all of the object's fields.
    /// </summary>
    /// <returns>a string for the entire object</returns>
    public override string ToString() {
      StringBuilder sb =  new StringBuilder();
      sb.AppendLine("cpuUsage = "+cpuUsage);
      sb.AppendLine("cpuAlloc = "+cpuAlloc);
      sb.AppendLine("memUsage = "+memUsage);
      sb.AppendLine("memAlloc = "+memAlloc);
      sb.AppendLine("storeUsage = "+storeUsage);
      sb.AppendLine("storeAlloc = "+storeAlloc);
      sb.AppendLine("diskIoLatency = "+diskIoLatency);
      sb.AppendLine("vCpuCount = "+vCpuCount);
      sb.AppendLine("sampleCount = "+sampleCount);
      return sb.ToString();
    }

    /// <summary>
    /// Merging incoming statistics with this.
    /// </summary>
    /// <param name="vms">incoming statistics</param>
    public void patchWith(VmStats vms) {
      // just in case do not patch if nothing to patch with
      if ((vms == null) || ((this.sampleCount == 0) && (vms.sampleCount == 0))) {
        return;
      }
      this.cpuAlloc = vms.cpuAlloc;
      this.memAlloc = vms.memAlloc;
      this.storeAlloc = vms.storeAlloc;
      this.vCpuCount = vms.vCpuCount;
      this.cpuUsage = (this.cpuUsage * this.sampleCount + vms.cpuUsage * vms.sampleCount) / (this.sampleCount + vms.sampleCount);
      this.memUsage = (this.memUsage * this.sampleCount + vms.memUsage * vms.sampleCount) / (this.sampleCount + vms.sampleCount);
      this.storeUsage = (this.storeUsage * this.sampleCount + vms.storeUsage * vms.sampleCount) / (this.sampleCount + vms.sampleCount);
      this.diskIoLatency = (this.diskIoLatency * this.sampleCount + vms.diskIoLatency * vms.sampleCount) / (this.sampleCount + vms.sampleCount);
      this.sampleCount += vms.sampleCount;
    }

    /// <summary>
    /// CPU usage as a percentage of allocation.
    /// </summary>
    public double cpuUsage;

    /// <summary>
    /// CPU allocation in MHz.
    /// </summary>
    public long cpuAlloc;

    /// <summary>
    /// Memory usage as a percentage of allocation.
    /// </summary>
    public double memUsage;

    /// <summary>
    /// Memory allocation in bytes.
    /// </summary>
    public long memAlloc;

    /// <summary>
    /// Storage usage as a percentage of allocation.
    /// </summary>
    public double storeUsage;

    /// <summary>
    /// Storage allocation in bytes.
    /// </summary>
    public long storeAlloc;

    /// <summary>
    /// Disk i/o latency in milliseconds. 
    /// </summary>
    public double diskIoLatency;

    /// <summary>
    /// Amount of the virtual CPUs.
    /// </summary>
    public long vCpuCount;

    /// <summary>
    /// Number of samples already collected for this day. 
    /// </summary>
    public int sampleCount;
  }
}
