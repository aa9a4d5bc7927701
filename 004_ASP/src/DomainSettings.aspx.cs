/*
 * Code-behind base for the DomainSettings page: it declares the three anchor fields that the page
 * subclass fills while building its controls, typed casts of the request's profile and application
 * objects, and an empty load handler.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;


public class DomainSettings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Assigned by the subclass while the menu is built, so it stays null until the control tree
    /// exists.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlAnchor linkDomains;

    protected System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;

    protected System.Web.UI.HtmlControls.HtmlAnchor A1;

    /// <summary>
    /// Casts Context.Profile on every read rather than caching it.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
