/*
 * Lets the logged-in user change their own password. On load, focus goes to the old-password box.
 * The OK handler checks that the new and confirmed entries match, then passes the user name, old
 * and new password to Global.InteractionFacade.ChangePassword and shows the outcome in msgLabel.
 * Cancel returns to AdminSettings.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class ChangePassword : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load also runs on postbacks, so focus returns here after every button click.
        txtOldPwd.Focus();
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            // The comparison is case-sensitive, and on a mismatch nothing is sent to the facade.
            if (txtNewPwd.Text != txtConfirmPwd.Text)
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "New password and confirmed password should be the same";
                return;
            }
            // A false result shows a generic error, while a thrown exception is logged and the
            // message points to the log.
            if (Global.InteractionFacade.ChangePassword(HttpContext.Current.User.Identity.Name, txtOldPwd.Text, txtNewPwd.Text))
            {

                msgLabel.ForeColor = System.Drawing.Color.LightGreen;
                msgLabel.Text = "Password was changed successfully";
            }
            else
            {
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "Error when changing the password";
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of chaning password. Please see the application.log for details";

        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/AdminSettings.aspx");
    }
}
