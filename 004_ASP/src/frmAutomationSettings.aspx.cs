/*
 * Shows and saves automation settings: the first load copies the stored Automation record from
 * Global.InteractionFacade into the controls, and OK builds a new record from them and shows the
 * facade's returned text in lblStatus. Errors in either path are logged and shown in red rather
 * than thrown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class frmAutomationSettings : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlAnchor A1;
    protected System.Web.UI.HtmlControls.HtmlAnchor linkAddDomain;
    protected System.Web.UI.HtmlControls.HtmlAnchor A2;
    protected System.Web.UI.HtmlControls.HtmlAnchor A3;
    protected Label lblStatus;
    protected CheckBox cbkEnable;
    protected TextBox txtDays;
    protected RadioButton rbtnCount;
    protected RadioButton rbtnDays;
    protected ImageButton btnOk;
    protected ImageButton btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Skipped on postback so values the user entered are not overwritten before btnOk_Click
        // reads them.
        if (IsPostBack)
        {
            return;
        }
        try
        {
            ADInteractionFacade.Model.Automation automation = Global.InteractionFacade.getAutomationSettings();
            // A stored Count of 0 shows as an empty box, mirroring btnOk_Click, which saves an
            // empty box as 0.
            txtDays.Text = automation.Count == 0 ? "" : automation.Count.ToString();
            cbkEnable.Checked = automation.IsShedule;
            rbtnCount.Checked = automation.ForCount;
            rbtnDays.Checked = !automation.ForCount;
        }
        catch (Exception ex)
        {
            lblStatus.Text = "Error of backupsettings. Please see the application.log for details";
            lblStatus.ForeColor = System.Drawing.Color.Red;
            Logger.LogException(ex);
        }
        // Registered even when loading failed, so the client-side CheckBoxCheck runs after every
        // first render.
        Page.RegisterStartupScript("CbkBox", " <Script>CheckBoxCheck()</Script>");
    }

    protected void btnOk_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ADInteractionFacade.Model.Automation automation = new ADInteractionFacade.Model.Automation();
            // Non-numeric text makes Convert.ToInt32 throw, which lands in the catch below and
            // saves nothing.
            automation.Count = String.IsNullOrEmpty(txtDays.Text) ? 0 : Convert.ToInt32(txtDays.Text);
            automation.IsShedule = cbkEnable.Checked;
            automation.ForCount = rbtnCount.Checked;
            lblStatus.Text = Global.InteractionFacade.AutomationSettings(automation);
        }
        catch (Exception ex)
        {
            lblStatus.Text = "Error of backupsettings. Please see the application.log for details";
            lblStatus.ForeColor = System.Drawing.Color.Red;
            Logger.LogException(ex);
        }

        // Page_Load returns early on postback, so the script is registered here again for the
        // re-rendered page.
        Page.RegisterStartupScript("CbkBox2", " <Script>CheckBoxCheck()</Script>");
    }

    protected void btnCancel_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/AdminSettings.aspx");
    }
}
