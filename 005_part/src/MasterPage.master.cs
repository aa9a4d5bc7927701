/*
 * The master page shows the signed-in user's name and today's date, and offers a logout link.
 * Before logging out, that link asks a shared processor whether a backup, restore or compare is
 * locked; if so, it shows a browser alert instead of leaving the page. Otherwise, or if any check
 * throws, it redirects to Logout.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class MasterPage : System.Web.UI.MasterPage
{
    /// <summary>
    /// Static, so one processor instance serves every request to this master page.
    /// </summary>
    static ADWebDomainProcessor processor = new ADWebDomainProcessor();
    /// <summary>
    /// These lock flags are instance fields, so they are reset on each request and filled only
    /// inside the click handler.
    /// </summary>
    bool isBackupLocked;
    bool isRestoreLocked;
    bool isCompareLocked;
    public static string GetImagePath
    {
        get
        {
            return HttpContext.Current.Request.ApplicationPath;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        LoginUserNameLbl.Text = HttpContext.Current.User.Identity.Name;
        DateLbl.Text = DateTime.Now.ToShortDateString();
       
        
        // Evaluates data-binding expressions in the page header on every load.
        this.Page.Header.DataBind();
    }

    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        try
        {
            isBackupLocked = processor.IsBackupLocked();
            isRestoreLocked = processor.IsRestoreLocked();
            isCompareLocked = processor.IsCompareLocked();
            var status = processor.GetBackupState();
            // Backup is checked first, so it wins when several locks are set. If backup is locked
            // but not Running, no alert is shown and no redirect happens.
            if (isBackupLocked)
            {
                if (status.Status == ADInteractionFacade.Workers.WorkerState.WorkerStatus.Running)
                {
                    string script = "<script>javascript:alert('Backup is in progress.Please wait');</script>";
                    // All three alerts share the key "AD_Log"; false means the script string
                    // already carries its own script tags.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);
                }
            }

            else if (isRestoreLocked)
            {
                string script = "<script>javascript:alert('Restore is in progress.Please wait');</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);
            }
            else if (isCompareLocked)
            {
                string script = "<script>javascript:alert('compare is in progress.Please wait');</script>";
                ScriptManager.RegisterStartupScript(this, this.GetType(), "AD_Log", script, false);
            }
            else
            {
                this.Response.Redirect("Logout.aspx");
            }
        }
        catch (Exception)
        {
            // Any failure while checking locks still lets the user log out.
            this.Response.Redirect("Logout.aspx");
        }
    }
}
