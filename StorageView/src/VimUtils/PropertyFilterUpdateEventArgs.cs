/*
 * Wraps a VimApi.PropertyFilterUpdate passed at construction and exposes it read-only through
 * FilterUpdate.
 */
using System;

namespace VimUtils
{
   /// <summary>
   /// EventArgs for PropertyFilterUpdates for UpdateListner events.
   /// </summary>
   public class PropertyFilterUpdateEventArgs : EventArgs
   {
      private VimApi.PropertyFilterUpdate filterUpdate;
      public VimApi.PropertyFilterUpdate FilterUpdate
      {
         get { return filterUpdate; }
      }

      /// <summary>
      /// The value is stored as given, with no null check.
      /// </summary>
      public PropertyFilterUpdateEventArgs(VimApi.PropertyFilterUpdate fu)
      {
         filterUpdate = fu;
      }
   }
}
