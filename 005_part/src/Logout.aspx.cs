/*
 * Logs the user out by clearing cookies, cached roles, forms authentication and session state, but
 * only when the request carries a forms authentication cookie. The cookie values are read first,
 * then every request cookie is expired in the response before the ticket is decrypted. Signing out
 * and abandoning the session happen only when that ticket decrypts to a non-null value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class Logout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string cookieName = FormsAuthentication.FormsCookieName;
        HttpCookie authCookie = Context.Request.Cookies[cookieName];
        // aname is non-empty whenever the auth cookie exists; below it serves only as a presence
        // check.
        string aname = authCookie != null ? authCookie.ToString() : String.Empty;
        string uname = String.Empty;
        string code = String.Empty;
        string password = String.Empty;
       
        if (Request.Cookies["USERNAME"] != null)
        {
            uname = Context.Request.Cookies["USERNAME"].Value;
        }
        if (Request.Cookies["ASP.NET_SessionId"] != null)
        {
            code = Context.Request.Cookies["ASP.NET_SessionId"].Value;
        }
        if (Request.Cookies["PASSWORD"] != null)
        {
            password = Context.Request.Cookies["PASSWORD"].Value;
        }
        // Without an auth cookie nothing is expired, signed out or abandoned, and the page simply
        // renders.
        if (authCookie == null)
        {

        }
        else
        {
            //gets the list of all cookies
            string[] cook = Request.Cookies.AllKeys;
            //each cookie is expired as of yesterday
            foreach (string cookie in cook)
            
                Response.Cookies[cookie].Expires = DateTime.Now.AddDays(-1);
            // Decrypt can throw on a malformed cookie value; the exception is logged and
            // authTicket stays null, so the sign-out steps are skipped, though the response still
            // expires every cookie.
            FormsAuthenticationTicket authTicket = null;
            try
            {
                authTicket = FormsAuthentication.Decrypt(authCookie.Value);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            if (authTicket != null)
            {
                // Remove the cookie

                if (!string.IsNullOrEmpty(cookieName))
                {
                    // Removing from Request.Cookies changes only this request's incoming
                    // collection; the browser's copies are handled by the expiry set above.
                    Context.Request.Cookies.Remove(cookieName);
                }
                // Get the identity from the return ticket
                FormsIdentity id = new FormsIdentity(authTicket);
                // A user named "admin", for example, gives the key "admin_ROLES", the entry
                // cleared from the application cache next.
                string cacheKey = ((System.Security.Principal.IIdentity)id).Name + "_ROLES"; // through IIdentity: Mono's FormsIdentity is no ClaimsIdentity
                // Clear the roles from the cache
                Context.Cache.Remove(cacheKey);
                // This block runs only when a non-empty USERNAME cookie was read; each removal
                // inside is guarded by the value captured at the top of the method.
                if (uname != "")
                {
                    if (!string.IsNullOrEmpty(cookieName))
                    {
                        Context.Request.Cookies.Remove(cookieName);
                    }
                    if (!string.IsNullOrEmpty(aname))
                    {
                        Context.Request.Cookies.Remove(cookieName);
                    }
                    if (!string.IsNullOrEmpty(aname))
                    {
                        Context.Request.Cookies.Remove("USERNAME");
                    }
                    if (!string.IsNullOrEmpty(uname))
                    {
                        Context.Request.Cookies.Remove("USERNAME");
                    }
                    if (!string.IsNullOrEmpty(code))
                    {
                        Context.Request.Cookies.Remove("ASP.NET_SessionId");
                    }
                    if (!string.IsNullOrEmpty(password))
                    {
                        Context.Request.Cookies.Remove("PASSWORD");
                    }
                }
                // Log the user out of their Session
                FormsAuthentication.SignOut();

                // Abandon ends the session after this request completes, so any later request
                // starts with fresh session state.
                Session.Abandon();
            }
        }
    }
}
