/*
 * Loads the stored SMTP mail settings into the form on first request and, on save, sends a real
 * test mail with the entered values before saving them. Both SetConfiguration and
 * GetStoredPassword read the configuration list through one static processor and use its last
 * entry. The save handler fills in the stored password when the box is blank, checks the settings
 * by sending, writes the checkbox flags as "Yes"/"No" strings and then reloads the form from
 * storage. Save errors are logged and shown as a browser alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using ADInteractionFacade;
using ADInteractionFacade.Model;

public partial class EmailSettings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Static, so one instance is shared by every request and page instance.
    /// </summary>
    private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();
    protected void SetConfiguration()
    {
        MailConfigs Mailconfiglist = Processor.SMTPGet();
        MailConfig config = null;
        // With an empty list the form stays blank and only the SMTP box gets focus.
        if (Mailconfiglist.Count != 0)
        {
            // The loop keeps the last entry, so with three stored configurations the third fills
            // the form.
            foreach (MailConfig mailconfig in Mailconfiglist)
            {
                config = mailconfig;
            }
            FrmEmailTxt.Text = config.FromAddress;
            SMTPTxt.Text = config.SMTP;
            ToEmailTxt.Text = config.ToAddress;
            txtPortNumber.Text = string.IsNullOrEmpty(config.PortNumber)?"":config.PortNumber.ToString();
            // Flags are stored as strings, and only an exact "Yes" checks the box; "yes" or null
            // unchecks it.
            if (config.UseSecureSSLorTLS == "Yes")
            {
                chkEnableSSLorTLS.Checked = true;
            }
            else
            {
                chkEnableSSLorTLS.Checked = false;
            }

            if (config.Authenticate == "Yes")
            {
                chkAuthentication.Checked = true;
                // The password box is never filled here, so a save with it left blank relies on
                // GetStoredPassword.
                Usernametxt.Text = config.UserName;
                // Sets the credentials panel's visibility to match the loaded checkbox; later
                // clicks are handled by the client-side script wired in Page_Load.
                divAuth.Style.Add("display", "block");
            }
            else
            {
                chkAuthentication.Checked = false;
                divAuth.Style.Add("display", "none");
            }

            if (config.BackupCreatedMail == "Yes")
            {
                chkBackupMail.Checked = true;
            }
            else
            {
                chkBackupMail.Checked = false;
            }
            if (config.BackupDeletedMail == "Yes")
            {
                chkDeleteMail.Checked = true;
            }
            else
            {
                chkDeleteMail.Checked = false;
            }
            if (SMTPTxt.Text == "")
            {
                SMTPTxt.Focus();
            }
        }
        else
        {
            SMTPTxt.Focus();
        }

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, postbacks included, so the client-side toggle still works after a
        // save.
        chkAuthentication.Attributes["onclick"] = "javascript:fnAuthentication('" + chkAuthentication.ClientID + "')";
        try
        {

            // Loading only on the first request keeps the user's posted values from being
            // overwritten before the click handler reads them.
            if (!IsPostBack)
            {
                SetConfiguration();
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);

        }

    }


    protected void SaveDSettingsImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            bool isValid = false;
            string password = PasswordTxt.Text.Trim();
            // A blank password box means "keep the current one", so the stored password is used
            // for both the test send and the save.
            if (string.IsNullOrEmpty(password))
            {
                password = GetStoredPassword();
            }
            if (chkAuthentication.Checked)
            {
                isValid = IsPermittedToSendMail(FrmEmailTxt.Text.Trim(), ToEmailTxt.Text.Trim(), SMTPTxt.Text.Trim(), Usernametxt.Text.Trim(), password, chkEnableSSLorTLS.Checked, txtPortNumber.Text.Trim());
            }
            else
            {
                isValid = IsPermittedToSendMail(FrmEmailTxt.Text.Trim(), ToEmailTxt.Text.Trim(), SMTPTxt.Text.Trim(), chkEnableSSLorTLS.Checked, txtPortNumber.Text.Trim());
            }
            // The test send throws instead of returning false, so a failed send goes to the catch
            // block below and nothing is saved.
            if (isValid)
            {
                string Authenticate = string.Empty;
                string BackUpCreateMail = string.Empty;
                string backUpDeleteMail = string.Empty;
                string SecureSSLorTLS = string.Empty;

                if (chkAuthentication.Checked)
                {
                    Authenticate = "Yes";
                }
                else
                {
                    Authenticate = "No";
                }
                if (chkBackupMail.Checked)
                {
                    BackUpCreateMail = "Yes";
                }
                else
                {
                    BackUpCreateMail = "No";
                }
                if (chkDeleteMail.Checked)
                {
                    backUpDeleteMail = "Yes";
                }
                else
                {
                    backUpDeleteMail = "No";
                }
                if (chkEnableSSLorTLS.Checked)
                {
                    SecureSSLorTLS = "Yes";
                }
                else
                {
                    SecureSSLorTLS = "No";
                }

                if (Global.InteractionFacade.ConfigEmail(SMTPTxt.Text.Trim(), FrmEmailTxt.Text.Trim(), ToEmailTxt.Text.Trim(), Authenticate, Usernametxt.Text.Trim(), password, BackUpCreateMail, backUpDeleteMail, SecureSSLorTLS, txtPortNumber.Text))
                {

                    msgLabel.ForeColor = System.Drawing.Color.Green;
                    msgLabel.Text = "Email configuration was saved successfully";
                    // Reloads from storage so the form shows what was actually saved.
                    SetConfiguration();
                }
                else
                {
                    msgLabel.ForeColor = System.Drawing.Color.Red;
                    msgLabel.Text = "Error when configuring Email";
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.Text = "";
            // Newlines are removed and single quotes become spaces so the message fits inside the
            // single-quoted JavaScript string; "can't connect" becomes "can t connect".
            string Alertmsg = "<script>javascript:alert('Server IP " + ex.Message.Replace("\n", "").Replace("\r", "").Replace("'", " ") + "');</script>";
            ScriptManager.RegisterStartupScript(this, GetType(), "AD_Log", Alertmsg, false);
        }
    }
    /// <summary>
    /// Sends a fixed test message synchronously and returns true only after Send completes. An
    /// empty port keeps SmtpClient's default, and a non-numeric port such as "abc" makes
    /// Convert.ToInt32 throw. Credentials are attached only when both username and password are
    /// non-empty. Any exception is logged and rethrown to the caller.
    /// </summary>
    public bool IsPermittedToSendMail(string FromeMailId, string ToeMailId, string ipAddress, string userName, string password, bool enablessl, string portno)
    {
        bool result = false;
        try
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(FromeMailId);
            msg.To.Add(ToeMailId);
            msg.Subject = "Test Mail";
            msg.Body = "Test mail to check validation.";
            SmtpClient smtpclient = new SmtpClient(ipAddress);
            if (!string.IsNullOrEmpty(portno))
            {
                smtpclient.Port = Convert.ToInt32(portno);
            }
            smtpclient.EnableSsl = enablessl;
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                smtpclient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpclient.Credentials = new NetworkCredential(userName, password);
            }

            smtpclient.Send(msg);
            result = true;
            return result;
        }
            catch (Exception ex)
        {
            Logger.LogException(ex);
            throw;
        }
    }

    /// <summary>
    /// Passes null username and password, so the main overload sends without credentials.
    /// </summary>
    public bool IsPermittedToSendMail(string eMailId,string ToeMailId, string ipAddress, bool enableSSL,string PortNo)
    {
        return IsPermittedToSendMail(eMailId,ToeMailId, ipAddress, null, null, enableSSL,PortNo);
    }

    private string GetStoredPassword()
    {
        MailConfig config = null;
        foreach (MailConfig mailconfig in Processor.SMTPGet())
        {
            config = mailconfig;
        }
        // Uses the same last-entry rule as SetConfiguration; an empty list or a null password
        // gives an empty string.
        return (config == null || config.Password == null) ? string.Empty : config.Password.Trim();
    }

    protected void CancelImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        // Leaves without saving, so any unsaved input is discarded.
        Response.Redirect("~/DomainSettings.aspx");
    }
}
