/*
 * Holds one connection's state. The ServiceInstance reference is fixed at construction. The
 * service proxy and service content start null until ServiceUtil.clientConnect sets them, and
 * ClientDisconnect checks both before logging out.
 */
using VimApi;

namespace VimUtils {
  //-----------------------------
  // SvcConnection
  //-----------------------------
  public class SvcConnection {
    private ManagedObjectReference svcRef;
    private VimService service;
    private ServiceContent serviceContent;

    /// <summary>
    /// Names the service instance object whose content a connection retrieves.
    /// </summary>
    public SvcConnection(string svcRefVal)
    {
      svcRef = new ManagedObjectReference();
      svcRef.type = "ServiceInstance";
      svcRef.Value = svcRefVal;
      // These stay null until login, so a connection that never logged in is recognised as such.
      service = null;
      serviceContent = null;
    }

    public ManagedObjectReference ServiceRef {
      get {
        return svcRef;
      }
    }

    //-----------------------------
    // properties set by ServiceUtil.clientConnect
    //-----------------------------
    public VimService Service {
      get {
        return service;
      }
      set {
        service = value;
      }
    }

    public ServiceContent ServiceContent {
      get {
        return serviceContent;
      }
      set {
        serviceContent = value;
      }
    }
  } // SvcConnection
} // namespace VimUtils
