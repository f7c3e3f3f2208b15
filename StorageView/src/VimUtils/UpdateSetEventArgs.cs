using System;

namespace VimUtils
{
   /// <summary>
   /// EventArgs for UpdateSet for UpdateListner events.
   /// </summary>
   public class UpdateSetEventArgs : EventArgs
   {
      private VimApi.UpdateSet updateSet;
      public VimApi.UpdateSet UpdateSet
      {
         get { return updateSet; }
      }

      /// <summary>
      /// The update set is stored unchecked, so UpdateSet can return null.
      /// </summary>
      public UpdateSetEventArgs(VimApi.UpdateSet us)
      {
         updateSet = us;
      }
   }
}
