using System;
using System.Xml.Serialization;

namespace StorageViewCommon {
  /// <summary>
  /// Keeps all the necessary information about a host.
  /// </summary>
  public class Host {
    public String uuid;
    public String name;
  }

  /// <summary>
  /// Keeps all the necessary information about a datastore.
  /// </summary>
  public class Datastore {
    public String uuid;
    public String name;
  }

  /// <summary>
  /// Keeps all the necessary information about a virtual machine.
  /// </summary>
  public class VirtualMachine {
    public String uuid;
    public String name;
    public double throughput;
  }

  /// <summary>
  /// Keeps all the necessary information about virtual machine's usage of a given datastore 
  /// at given host.
  /// </summary>
  public class HostDatastore {
    public Host host;
    public Datastore datastore;
    public double latency;
    public VirtualMachine[] vms;
  }

  /// <summary>
  /// Keeps all the necessary information about storage resources and its utilization
  /// in XML format.
  /// </summary>
  [Serializable]
  public class StorageViewData {
    public String state;
    public long utcTimestamp;
    public String esx;
    public String loginName;
    public String error;
    public HostDatastore[] hostDatastores;
  }
}
