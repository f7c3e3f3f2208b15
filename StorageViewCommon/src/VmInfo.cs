using System;
using System.Collections.Generic;
using System.Text;

namespace StorageViewCommon {
  /// <summary>
  /// Keeps all the necessary information about a virtual machine.
  /// </summary>
  [Serializable]
  public class VmInfo {

    /// <summary>
    /// Default constructor.
    /// </summary>
    public VmInfo() {
      id = "";
      name = "";
      shares = 0;
      vmStats = new Dictionary<DateTime, VmStats>();
    }

    /// <summary>
    /// Returns a string with string representations of all of the object's fields.
    /// </summary>
    /// <returns>a string for the entire object</returns>
    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("id = " + id);
      sb.AppendLine("name = " + name);
      sb.AppendLine("shares = " + shares);
      sb.AppendLine("poweredOn = " + poweredOn);
      sb.AppendLine("vmStats");
      foreach (KeyValuePair<DateTime, VmStats> pair in vmStats) {
        sb.AppendLine("key = " + pair.Key);
        sb.AppendLine("vmStats");
        sb.AppendLine(pair.Value.ToString());
        sb.AppendLine("~~~~~~~~~~~~~~~~~~~~~~");
      }
      return sb.ToString();
    }

    /// <summary>
    /// The Vm ID.
    /// </summary>
    public String id;

    /// <summary>
    /// The Vm name.
    /// </summary>
    public String name;

    /// <summary>
    /// The Vm shares count.
    /// </summary>
    public long shares;

    /// <summary>
    /// Is the Vm powered on.
    /// </summary>
    public bool poweredOn;

    /// <summary>
    /// Vm statistics by day.
    /// </summary>
    public Dictionary<DateTime, VmStats> vmStats;

    /// <summary>
    /// Compares to date objects by year and day.
    /// </summary>
    /// <param name="x">first date</param>
    /// <param name="y">second date</param>
    /// <returns>is first date year and day equals second</returns>
    public static bool dateEquals(DateTime x, DateTime y) {
      return (x.Year == y.Year) && (x.DayOfYear == y.DayOfYear);
    }

    /// <summary>
    /// Merge incoming VM info into the object
    /// </summary>
    /// <param name="vmi">incoming VM info</param>
    public void patchWith(VmInfo vmi) {
      // just in case check for null reference
      if (vmi == null) {
        return;
      }
      // set name and shares
      name = vmi.name;
      shares = vmi.shares;
      // merge the vm statistics
      Dictionary<DateTime, VmStats>.Enumerator it = vmi.vmStats.GetEnumerator();
      while (it.MoveNext()) {
        DateTime date = it.Current.Key;
        Dictionary<DateTime, VmStats>.Enumerator patchItr = this.vmStats.GetEnumerator();
        bool isPatched = false;
        while (patchItr.MoveNext()) {
          if (dateEquals(patchItr.Current.Key, date)) {
            patchItr.Current.Value.patchWith(it.Current.Value);
            isPatched = true;
            break;
          }
        }
        if (!isPatched) {
          this.vmStats[date] = it.Current.Value;
        }
      }
    }

    /// <summary>
    /// Remove all the entries that are older then this date.
    /// </summary>
    public void cutOffByDate(DateTime cutOffDate) {
      Dictionary<DateTime, VmStats> newVmStats = new Dictionary<DateTime, VmStats>();
      foreach (KeyValuePair<DateTime, VmStats> pair in vmStats) {
        if (pair.Key.CompareTo(cutOffDate) > 0) {
          newVmStats.Add(pair.Key, pair.Value);
        }
      }
      vmStats = newVmStats;
    }
  }
}
