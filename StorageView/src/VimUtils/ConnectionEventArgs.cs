using System;

namespace VimUtils
{

   /// <summary>
   /// Event arguments for Server Connection Events.
   /// </summary>
   public class ConnectionEventArgs : EventArgs
   {

      /// <summary>
      /// Carries no data; handlers learn only that a connection event occurred.
      /// </summary>
      public ConnectionEventArgs()
      {
      }
   }
}
