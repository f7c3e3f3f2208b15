/*
 * Connects to a vSphere server and reads managed-object properties through its property collector.
 * init stores the ClientInfo whose SvcConnection every method uses. clientConnect fills that
 * connection's service and service content and logs in. getDynamicProperty and
 * getContentsRecursively need clientConnect to have run, because they call through both. Each
 * query builds a PropertyFilterSpec for RetrieveProperties, and getContentsRecursively can add the
 * traversals from buildInventoryTraversal to reach the whole inventory below a root.
 */
using System.Collections.Generic;
using VimApi;

namespace VimUtils {
  //-----------------------------
  // ServiceUtil
  //-----------------------------
  public class ServiceUtil {
    /// <summary>
    /// Set only by init; every other method reads ci.Connection, so calling one before init throws
    /// NullReferenceException.
    /// </summary>
    private ClientInfo ci;

    //-----------------------------
    // init
    //-----------------------------
    public void init(ClientInfo ci)
    {
      this.ci = ci;
    }

    //-----------------------------
    // clientConnect: retrieves the service content and logs in through the session manager
    //-----------------------------
    public void clientConnect()
    {
      SvcConnection connection = ci.Connection;
      // The URL must be set before the first call, and the service content must come before Login,
      // which needs its session manager reference.
      connection.Service = new VimService();
      connection.Service.Url = ci.Url;
      connection.ServiceContent = connection.Service.RetrieveServiceContent(connection.ServiceRef);
      connection.Service.Login(connection.ServiceContent.sessionManager, ci.Login, ci.Password, null);
    }

    //-----------------------------
    // ClientDisconnect: logs out of a connected session
    //-----------------------------
    public void ClientDisconnect()
    {
      SvcConnection connection = ci.Connection;
      // If clientConnect never ran, or failed before the service content came back, Service or
      // ServiceContent is still null, so there is no logout.
      if (connection != null && connection.Service != null && connection.ServiceContent != null) {
        connection.Service.Logout(connection.ServiceContent.sessionManager);
      }
    }

    //-----------------------------
    // getDynamicProperty: one property of one managed object, or null when it has none
    //-----------------------------
    public object getDynamicProperty(ManagedObjectReference mor, string propertyName)
    {
      PropertySpec propertySpec = new PropertySpec();
      propertySpec.type = mor.type;
      propertySpec.pathSet = new[] { propertyName };
      // With no select set, only this one object is read, for just the one path.
      ObjectSpec objectSpec = new ObjectSpec();
      objectSpec.obj = mor;
      objectSpec.skip = false;
      PropertyFilterSpec spec = new PropertyFilterSpec();
      spec.propSet = new[] { propertySpec };
      spec.objectSet = new[] { objectSpec };

      ObjectContent[] contents = ci.Connection.Service.RetrieveProperties(
        ci.Connection.ServiceContent.propertyCollector, new[] { spec });
      if (contents != null) {
        foreach (ObjectContent content in contents) {
          if (content.propSet != null) {
            foreach (DynamicProperty dp in content.propSet) {
              // Null comes back both when the property is absent and when nothing is returned, so
              // callers can't tell the two apart.
              if (dp.name == propertyName) {
                return dp.val;
              }
            }
          }
        }
      }
      return null;
    }

    //-----------------------------
    // getContentsRecursively: each typeInfo row is a type followed by its property paths; a null
    // collector or root means the service content's property collector or root folder; recurse
    // walks the inventory below the root
    //-----------------------------
    public ObjectContent[] getContentsRecursively(ManagedObjectReference collector, ManagedObjectReference root,
                                                  string[][] typeInfo, bool recurse)
    {
      // Null or empty input gives null, not an empty array.
      if (typeInfo == null || typeInfo.Length == 0) {
        return null;
      }
      ServiceContent content = ci.Connection.ServiceContent;

      List<PropertySpec> propertySpecs = new List<PropertySpec>();
      foreach (string[] row in typeInfo) {
        PropertySpec propertySpec = new PropertySpec();
        // For example, row {"HostSystem", "name", "summary"} gives type HostSystem with paths
        // {"name", "summary"}; a one-element row gives no paths, and an empty row throws at
        // row[0].
        propertySpec.type = row[0];
        propertySpec.pathSet = new string[row.Length - 1];
        System.Array.Copy(row, 1, propertySpec.pathSet, 0, row.Length - 1);
        propertySpecs.Add(propertySpec);
      }

      ObjectSpec objectSpec = new ObjectSpec();
      objectSpec.obj = root ?? content.rootFolder;
      objectSpec.skip = false;
      // Without recurse, only the root object itself is matched against the property specs.
      objectSpec.selectSet = recurse ? buildInventoryTraversal() : null;

      PropertyFilterSpec spec = new PropertyFilterSpec();
      spec.propSet = propertySpecs.ToArray();
      spec.objectSet = new[] { objectSpec };

      return ci.Connection.Service.RetrieveProperties(collector ?? content.propertyCollector, new[] { spec });
    }

    //-----------------------------
    // buildInventoryTraversal: the paths from each container of the inventory to what it holds,
    // each going on through all of them
    //-----------------------------
    private SelectionSpec[] buildInventoryTraversal()
    {
      string[][] paths = new[] {
        new[] { "Folder", "childEntity" },
        new[] { "Datacenter", "hostFolder" },
        new[] { "Datacenter", "vmFolder" },
        new[] { "Datacenter", "datastoreFolder" },
        new[] { "ComputeResource", "host" },
        new[] { "ComputeResource", "resourcePool" },
        new[] { "ResourcePool", "resourcePool" },
        new[] { "ResourcePool", "vm" }
      };
      List<SelectionSpec> all = new List<SelectionSpec>();
      foreach (string[] path in paths) {
        // The name-only references are made first so that each traversal below can list every
        // traversal, itself included, before any of them exists. This lets folders inside folders
        // and pools inside pools be followed to any depth.
        SelectionSpec byName = new SelectionSpec();
        byName.name = path[0] + "." + path[1];
        all.Add(byName);
      }
      List<SelectionSpec> specs = new List<SelectionSpec>();
      foreach (string[] path in paths) {
        TraversalSpec traversal = new TraversalSpec();
        // This must equal the name given to its reference above, as in "Datacenter.vmFolder",
        // since the references point to traversals by name.
        traversal.name = path[0] + "." + path[1];
        traversal.type = path[0];
        traversal.path = path[1];
        traversal.skip = false;
        traversal.selectSet = all.ToArray();
        specs.Add(traversal);
      }
      return specs.ToArray();
    }
  } // ServiceUtil
} // namespace VimUtils
