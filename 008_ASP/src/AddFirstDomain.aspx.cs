/*
 * Handles the page where the first Active Directory domain account is entered. On save it checks
 * whether the domain controller is already registered, stores a new account through
 * ADWebDomainProcessor, mails an installation notice and redirects to Schedules.aspx with the
 * account's Id. A known controller skips saving and redirects to the stored account instead. The
 * account and processor fields are static, so every request to this page shares them.
 * ADWebException messages are shown in msgLabel with focus moved to the matching field, and other
 * errors are logged.
 */
using System;
using System.Net;
using System.Web;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.IO;
using System.Management;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mail;

public partial class AddFirstDomain : System.Web.UI.Page
{
    //Variable decalarion   

    #region addDomainVaribles

    private static ADWebDomainAccount account = new ADWebDomainAccount();
    private static ADWebDomainProcessor Processor = new ADWebDomainProcessor();
    #endregion

    #region Properites
    protected ADWebDomainAccount Account
    {
        get
        {
            return account;
        }
        set
        {
            account = value;
        }
    } 

    #endregion

    #region AddFirstDomainMethods
    //Page load Methods
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before the click handlers on every request, including postbacks, so a
        // Focus call made in a handler replaces this default.
        SaveDSettingsImgBtn.Enabled = true;
        domainNameTxt.Focus(); 
    }
    //Save method of Add domian page

    protected void SaveDSettingsImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            Boolean isDomainExist = false;
            // The existence lookup runs only while the shared account has Id 0; otherwise
            // isDomainExist stays false and a new account is saved.
            if (Account.Id == 0)
            {

                isDomainExist = Processor.IsDomainExist(DomainControllerTxt.Text.Trim());
            }
            if (!isDomainExist)
            {
                ADWebDomainProcessor adwdp = new ADWebDomainProcessor();
                // Only the controller name is trimmed; the domain name, user name, password and
                // description are stored as typed.
                ADWebDomainAccount adwda = new ADWebDomainAccount(domainNameTxt.Text, DomainControllerTxt.Text.Trim().ToString(), userNameTxt.Text, passwordTxt.Text, backupDescriptionTxt.Text);
                adwdp.DomainAccountSaveOrUpdate(adwda);

                IList<Branch> branches = Global.InteractionFacade.GetBranches();
                // With no branches, neither the mail nor the redirect happens and the page stays
                // as it is.
                if (branches.Count > 0)
                {
                    // Sending confirmation mail.
                    sendMail(domainNameTxt.Text.ToString(), DomainControllerTxt.Text.Trim().ToString(), backupDescriptionTxt.Text.ToString());
                    Response.Redirect("~/Schedules.aspx?DomainId=" + adwda.Id);
                }
            }
            else
            {
                foreach (ADWebDomainAccount existing in Processor.DomainAccountsGet())
                {
                    // This is an exact, case-sensitive match on the trimmed text. The first match
                    // redirects, and with no match the click has no visible result.
                    if (existing.DomainController == DomainControllerTxt.Text.Trim())
                    {
                        Response.Redirect("~/Schedules.aspx?DomainId=" + existing.Id);
                    }
                }
            }
        }
        catch (ADWebException ex)
        {
            ProgressBarModalPopupExtender.Hide();
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = ex.Message;

            // The checks are independent, so a message naming several fields ends with focus on
            // the last match. For example, password wins over user name.
            if (ex.Message.Contains("domain name"))
            {
                domainNameTxt.Focus();
            }
            if (ex.Message.Contains("controller"))
            {
                DomainControllerTxt.Focus();

            }
            if (ex.Message.Contains("user name"))
            {
                userNameTxt.Focus();
            }
            if (ex.Message.Contains("password"))
            {
                passwordTxt.Focus();
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);

            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = "Error of adding domain. Please see the application.log for details";

        }
    }

    //Cancel method of Add Domain page.
    protected void CancelImgBtn_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("~/UserLogin.aspx");
    }

    // Sending conformation mail.
    public void sendMail(string domain, string dmnCtrl, string description)
    {
        // Every failure, including name resolution, is caught and logged here, so a failed mail
        // never reaches the user and never stops the redirect that follows.
        try
        {
            MailMessage message = new MailMessage();   //initializing  mail messag

            message.From = new MailAddress("install@vendor.example");   // from mail address

            message.To.Add("sales@vendor.example");

            message.Subject = "Installation Confirmation.";

            message.Body = "Hi, " + Environment.NewLine + Environment.NewLine;
            message.Body = message.Body + "This product has been installed successfully. " + Environment.NewLine + Environment.NewLine;
            message.Body = message.Body + "Product Name : Active Directory Recovery" + Environment.NewLine;
            message.Body = message.Body + "Domain Name : " + domain + Environment.NewLine;
            message.Body = message.Body + "Domain Controller : " + dmnCtrl + Environment.NewLine;
            //// Code for getting IP address of given host name.

            IPHostEntry host = Dns.GetHostByName(dmnCtrl);

            IPAddress[] IpAddress = host.AddressList;

            // Only the first resolved address is reported. An empty address list throws here, and
            // the mail is not sent.
            message.Body = message.Body + "IP Address : " + IpAddress[0].ToString() + Environment.NewLine;

            message.BodyEncoding = System.Text.Encoding.UTF8;  // set encoding it should be in utf8

            SmtpClient SMTPServer = new SmtpClient();   // initializing smtp clinet: host and port from web.config (system.net/mailSettings)

            SMTPServer.DeliveryMethod = SmtpDeliveryMethod.Network;

            SMTPServer.Credentials = new NetworkCredential("install@vendor.example", "<SMTP_PASSWORD>");

            SMTPServer.Send(message);        //sending mail

            message.Dispose();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }
    #endregion
}
