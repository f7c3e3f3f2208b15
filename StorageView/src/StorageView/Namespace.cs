using System.Windows.Forms;

namespace StorageView
{
   /// <summary>
   /// all states for display
   /// NOTE: for displaying, we don't differentiate VmStorageViewState.WasteAlarm and VmStorageViewState.OK, just as VmStorageViewState.OK
   /// </summary>
   public enum states { NORMAL, WARNING, ALARM };

   /// <summary>
   /// Unknown is first, so it is the default value of an uninitialized VmStorageViewState.
   /// </summary>
   public enum VmStorageViewState { Unknown, OK, PerfAlarm, WasteAlarm }
   public enum LinkStates { NORMAL, WARNING, ALARM };
}
