/*
 * Lets a user set a new password: the Ok handler passes the typed text to
 * Global.InteractionFacade.ConfigPassword and reports the outcome in two labels, while Cancel
 * returns to the admin settings page. Page_Load only moves focus to the password box on every
 * load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class frmPasswordConfig : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected System.Web.UI.HtmlControls.HtmlAnchor A3;
    protected System.Web.UI.WebControls.Label msgLabel;
    protected System.Web.UI.WebControls.Label lblPwd;
    protected System.Web.UI.WebControls.TextBox txtNewPwd;
    protected System.Web.UI.WebControls.ImageButton btnOk;
    protected System.Web.UI.WebControls.ImageButton btnCancel;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    protected void Page_Load(object sender, EventArgs e)
    {
        txtNewPwd.Focus();
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            if (Global.InteractionFacade.ConfigPassword(txtNewPwd.Text))
            {
                msgLabel.ForeColor = System.Drawing.Color.Blue;
                msgLabel.Text = "Password was changed successfully. Password is ";
                lblPwd.ForeColor = System.Drawing.Color.Brown;
                // The new password is echoed back HTML-encoded, so characters such as < appear as
                // text rather than markup.
                lblPwd.Text = HttpUtility.HtmlEncode(txtNewPwd.Text);
            }
            else
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "Error when changing the password";
                // Clearing the label stops a password shown after an earlier success from staying
                // beside this error across postbacks.
                lblPwd.Text = "";
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            // The exception details go only to the log; the page shows a fixed message.
            msgLabel.Text = "Error of chaning password. Please see the application.log for details";
            lblPwd.Text = "";
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            // Redirect(string) ends the request by aborting the thread, so the catch below also
            // receives that abort, logs it and rethrows it.
            Response.Redirect("~/AdminSettings.aspx");
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            throw;
        }
    }
}
