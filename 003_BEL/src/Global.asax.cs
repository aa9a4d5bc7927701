using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Reflection;

using ADInteractionFacade;


public class Global : System.Web.HttpApplication
{
  /// <summary>
  /// Static, so every request and every service call shares one proxy. It stays null until
  /// Application_Start has run.
  /// </summary>
  private static IInteractionFacade interactionFacade;

  public static IInteractionFacade InteractionFacade 
  {  
    get 
    { 
      return Global.interactionFacade;
    }
    set 
    {
      Global.interactionFacade = value;
    }
  }


    void Application_Start(object sender, EventArgs e)
    {
      // The log path is set only when the setting is present and non-empty. It is treated as a
      // virtual path and mapped to a physical one.
      if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("logDatabasePath")))
      {
        Logger.LogDatabasePath = Server.MapPath(ConfigurationManager.AppSettings.Get("logDatabasePath"));
      }
      Logger.LogMessage("QQQ", System.Reflection.MethodBase.GetCurrentMethod());
      Logger.LogMessage("Start initializing InteractionFacade", System.Reflection.MethodBase.GetCurrentMethod());
      // Activator.GetObject only builds a .NET Remoting proxy and opens no connection. An
      // unreachable server therefore shows up on the first facade call, not at startup.
      Global.InteractionFacade = (IInteractionFacade)Activator.GetObject(typeof(IInteractionFacade),
        "tcp://localhost:8085/ADInteractionManager/InteractionFacade.rem");
      Logger.LogMessage("Finish initializing InteractionFacade", System.Reflection.MethodBase.GetCurrentMethod());
    }

    void Session_Start(object sender, EventArgs e) 
    {
        // Code that runs when a new session is started

    }

    void Application_BeginRequest(object sender, EventArgs e) 
    {

    }

    void Application_EndRequest(object sender, EventArgs e) 
    {

    }

    void Application_AuthenticateRequest(object sender, EventArgs e) 
    {

    }

    void Application_Error(object sender, EventArgs e) 
    { 
        // Code that runs when an unhandled error occurs

    }

    void Session_End(object sender, EventArgs e) 
    {
        // Code that runs when a session ends. 
        // Note: The Session_End event is raised only when the sessionstate mode
        // is set to InProc in the Web.config file. If session mode is set to StateServer 
        // or SQLServer, the event is not raised.

    }

    void Application_End(object sender, EventArgs e) 
    {
        //  Code that runs on application shutdown

    }
}
