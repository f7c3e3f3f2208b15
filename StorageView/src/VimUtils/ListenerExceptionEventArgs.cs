using System;

namespace VimUtils
{
   /// <summary>
   /// EventManager event arguments for exceptions in the update thread.
   /// </summary>
   public class ListenerExceptionEventArgs : EventArgs
   {
      private Exception exception;
      public Exception Exception
      {
         get { return exception; }
      }

      /// <summary>
      /// Holds the exception as passed; with no null check, Exception may be null.
      /// </summary>
      public ListenerExceptionEventArgs(Exception ex)
      {
         exception = ex;
      }
   }
}
