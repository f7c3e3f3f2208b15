/*
 * Declares the delegate signatures for connection, listener exception, property filter update and
 * update set events, each taking a sender and its matching event-args type.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VimUtils {
   public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs e);
   public delegate void ListenerExceptionHandler(object sender, ListenerExceptionEventArgs eventArgs);
   public delegate void PropertyFilterUpdateHandler(object sender, PropertyFilterUpdateEventArgs eventArgs);
   public delegate void UpdateSetHandler(object sender, UpdateSetEventArgs eventArgs);

}
