/*
 * Holds the ESX/VC server settings and the service connection and helper built from them. A new
 * instance starts with empty strings, no connection and its own ServiceUtil. init checks the URL
 * and login, stores all three values, creates a SvcConnection, then passes itself to SvcUtil.init,
 * so Connection stays null until init has run.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VimUtils {
  //-----------------------------
  // ClientInfo
  //-----------------------------
  public class ClientInfo {
    private string url;
    private string login;
    private string password;
    private SvcConnection svcConnection;
    public readonly ServiceUtil SvcUtil;

    public ClientInfo()
    {
      url = "";
      login = "";
      password = "";
      svcConnection = null;
      SvcUtil = new ServiceUtil();
    }

    //-----------------------------
    // init
    //-----------------------------
    public void init(string url, string login, string password)
    {
      // Only URL and login are checked, so an empty password is accepted; a null url or login
      // throws on Length.
      if (url.Length == 0 || login.Length == 0) {
        throw new Exception("ESX/VC URL and user login required");
      }
      this.url = url;
      this.login = login;
      this.password = password;
      svcConnection = new SvcConnection("ServiceInstance");
      SvcUtil.init(this);
    }

    //-----------------------------
    // properties
    //-----------------------------
    public string Url {
      get {
        return url;
      }
    }

    public string Login {
      get {
        return login;
      }
    }

    public string Password {
      get {
        return password;
      }
    }

    public SvcConnection Connection {
      get {
        return svcConnection;
      }
    }
  } // ClientInfo
} // namespace VimUtils
