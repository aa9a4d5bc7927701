using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class frmLogfileConfiguration : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = System.Configuration.ConfigurationManager.AppSettings["TAB_TITLE"];
        // Requests without a logged-in user name go to the login page. Response.Redirect ends the
        // response here, so nothing below runs.
        if (String.IsNullOrEmpty(User.Identity.Name))
        {
            Response.Redirect("UserLogin.aspx");
        }
    }

    protected void btnOk_Click(object sender, EventArgs e)
    {
        try
        {
            Logger.Log("click", LoggerLevel.Info);
            // An empty or non-numeric entry makes Convert.ToInt32 throw, which sends control to
            // the catch block.
            int txtDays1 = Convert.ToInt32(txtDays.Text);
            bool b = Global.InteractionFacade.SetLogfileConfig(txtDays1);
            
            lblStatus.Text = "Log file max size  configured sucessfully.";
        }
        catch (Exception ex)
        {
            // The error is logged and the page shows the red status.
            Logger.LogException(ex);
            lblStatus.ForeColor = System.Drawing.Color.Red;
            lblStatus.Text = "Please change log file config";
        }
    }

    
    protected void btnCancel_Click(object sender, ImageClickEventArgs e)
    {
        // Navigation is done in the browser by a script block written into the response, not by a
        // server redirect.
        Response.Write("<script type='text/javascript'>window.location='" + ResolveUrl("~/AdminSettings.aspx") + "';</script>");
    }
}
