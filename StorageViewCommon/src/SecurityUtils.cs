using System.Security.AccessControl;
using System.Security.Principal;

namespace StorageViewCommon {
  /// <summary>
  /// This class is used to construct various synchronization and file 
  /// objects using the proper security.
  /// </summary>
  public class SecurityUtils {

    /// <summary>
    /// Creates a PS event wait handle security.
    /// </summary>
    /// <returns>an event security handle</returns>
    public static EventWaitHandleSecurity createEventSecurity() {

      EventWaitHandleSecurity ewhs = new EventWaitHandleSecurity();

      SecurityIdentifier localSidSec = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
      SecurityIdentifier usersSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

      EventWaitHandleAccessRule accessRule = new EventWaitHandleAccessRule(localSidSec, EventWaitHandleRights.FullControl, AccessControlType.Allow);
      ewhs.AddAccessRule(accessRule);
      accessRule = new EventWaitHandleAccessRule(usersSid, EventWaitHandleRights.Synchronize | EventWaitHandleRights.Modify, AccessControlType.Allow);
      ewhs.AddAccessRule(accessRule);

      return ewhs;
    }

    /// <summary>
    /// Creates a PS mutex security.
    /// </summary>
    /// <returns>a mutex security handle</returns>
    public static MutexSecurity createMutexSecurity() {

      MutexSecurity mtxs = new MutexSecurity();

      SecurityIdentifier localSidSec = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
      SecurityIdentifier usersSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

      MutexAccessRule accessRule = new MutexAccessRule(localSidSec, MutexRights.FullControl, AccessControlType.Allow);
      mtxs.AddAccessRule(accessRule);
      accessRule = new MutexAccessRule(usersSid, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow);
      mtxs.AddAccessRule(accessRule);

      return mtxs;
    }

    /// <summary>
    /// Creates a PS file security.
    /// </summary>
    /// <returns>a file security handle</returns>
    public static FileSecurity createFileSecurity() {

      FileSecurity fs = new FileSecurity();

      SecurityIdentifier localSidSec = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
      SecurityIdentifier usersSid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);

      FileSystemAccessRule fileSysRule = new FileSystemAccessRule(localSidSec, FileSystemRights.FullControl, AccessControlType.Allow);
      fs.AddAccessRule(fileSysRule);
      fileSysRule = new FileSystemAccessRule(usersSid, FileSystemRights.Read | FileSystemRights.Write, AccessControlType.Allow);
      fs.AddAccessRule(fileSysRule);

      return fs;
    }
  }

}
