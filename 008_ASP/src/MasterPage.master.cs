/*
 * Base class for the layout pages: it declares the label, placeholder and form fields that a
 * derived layout assigns while building its control tree, fills the user-name and date labels on
 * each load, and data-binds the page header. A click handler checks backup, restore and compare
 * locks on a shared processor before sending the user to Logout.aspx. One static processor serves
 * every request, while the lock flags are per instance and refreshed on each click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ADInteractionFacade;
using ADInteractionFacade.Workers;

public class MasterPage : System.Web.UI.MasterPage
{
    #region Controls

    protected global::System.Web.UI.WebControls.Label LoginUserNameLbl;
    protected global::System.Web.UI.WebControls.Label DateLbl;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    protected global::System.Web.UI.HtmlControls.HtmlForm aspnetForm;

    #endregion

    #region Protected Properties

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)this.Context.Profile);
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
        #endregion

        #region Private Fields

        private bool isBackupLocked;
        private bool isRestoreLocked;
        private bool isCompareLocked;
        /// <summary>
        /// The static initializer runs once per AppDomain, so every page instance and every request
        /// share this single processor.
        /// </summary>
        private static ADWebDomainProcessor processor = new ADWebDomainProcessor();

        #endregion

        #region Public Properties

        public static string GetImagePath
        {
            // Returns the current request's application root, for example "/" at the site root or
            // "/App" under a virtual directory.
            get { return HttpContext.Current.Request.ApplicationPath; }
        }
        #endregion

    #region Protected Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            LoginUserNameLbl.Text = HttpContext.Current.User.Identity.Name;
            // Formatted with the server's clock and current culture, not the browser's.
            DateLbl.Text = DateTime.Now.ToShortDateString();

            // Binds the head control, which the derived layout builds and which becomes
            // Page.Header.
            this.Page.Header.DataBind();

        }

	    protected void LinkButton1_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    // Locks are tested in the order backup, restore, compare, and only the first one
			    // found is reported; the redirect runs only when no lock is held.
			    isBackupLocked = processor.IsBackupLocked();
			    isRestoreLocked = processor.IsRestoreLocked();
			    isCompareLocked = processor.IsCompareLocked();
			    WorkerState backupState = processor.GetBackupState();
			    if (isBackupLocked == true)
			    {
				    if (backupState.Status == WorkerState.WorkerStatus.Running)
				    {
					    string script = "<script>javascript:alert('Backup is in progress.Please wait');</script>";
					    ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);
				    }

			    }
			    else if (isRestoreLocked == true)
			    {
				    string script = "<script>javascript:alert('Restore is in progress.Please wait');</script>";
				    ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);
			    }
			    else if (isCompareLocked == true)
			    {
				    string script = "<script>javascript:alert('compare is in progress.Please wait');</script>";
				    ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);

			    }
			    else
			    {
				    Response.Redirect("Logout.aspx");
			    }
		    }
		    catch (Exception)
		    {
			    // Any failure in the lock or state queries also leads to Logout.aspx, so an error
			    // does not keep the user from signing out.
			    Response.Redirect("Logout.aspx");
		    }
	    }

    #endregion
}
