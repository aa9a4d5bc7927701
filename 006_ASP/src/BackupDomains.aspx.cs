/*
 * Code-behind for the page that lists domains and lets the user start or stop a backup of one
 * domain. It reads lock flags and the backup worker's state from a shared static processor and
 * turns them into button visibility, label text and the progress popup. While a backup runs or
 * stops, a two-second Timer posts back, and each tick calls update and then FillList. Whenever the
 * worker reports exception text, or a backup hits OutOfMemoryException, an alert mail goes out
 * using the last stored SMTP configuration.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.Reflection;
using System.Threading;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using ADInteractionFacade.Workers;
using ADInteractionFacade;

public partial class BackupDomains : System.Web.UI.Page
{
    /// <summary>
    /// A single static instance, shared by every request and every user of the application, is used
    /// to read lock flags, worker state and SMTP settings and to stop a backup.
    /// </summary>
    private static ADWebDomainProcessor processor = new ADWebDomainProcessor();
    #region Properties
    /// <summary>
    /// These are instance fields, so they start false on each request and hold real values only
    /// after update has run in that same request.
    /// </summary>
    private bool isBackupLocked = false, isRestoreLocked = false;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion
    /// <summary>
    /// Rebuilds the checkbox list from the branches returned by the facade, with each item's value
    /// holding the domain id as a string. It relies on update having set the lock flags first:
    /// while a backup or restore lock is held the list stays empty, so no domain can be picked.
    /// </summary>
    private void FillList()
    {
        try
        {
            domainsList.Items.Clear();

            if (isBackupLocked || isRestoreLocked)
                return;
            
            var domains = Global.InteractionFacade.GetBranches();
            foreach (var domain in domains)
            {
                // The text starts with a non-breaking space entity, so the list renders its text
                // as HTML.
                ListItem item = new ListItem("&nbsp;" + domain.Url, domain.Id + "");
                domainsList.Items.Add(item);
            }           
        }
        catch(Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of backing up domain(s). Please see the application.log for details";
        }

    }
    /// <summary>
    /// Page load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Only the first GET refreshes here; on postbacks the button and timer handlers call
            // update and FillList themselves.
            if (!Page.IsPostBack)
            {
                update();
                FillList();
           }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.Text = ex.Message.ToString();
            // The list is still refilled after a failure, so the page shows domains even when
            // update threw partway.
            FillList();
        }
    }
    /// <summary>
    /// Starts a backup of exactly one ticked domain and turns on the timer so later ticks track its
    /// progress. For example, with two boxes ticked, count is 2, every box is cleared and the
    /// ADWebException is shown in orange by the first catch below.
    /// </summary>
    protected void backupBtn_Click(object sender, EventArgs e)
    {
        try
        {
            int count = 0;
            foreach (ListItem en in this.domainsList.Items)
            {
                if (en.Selected)
                    count++;
            }
            if (count != 1)
            {
                for (int i = 0; i < this.domainsList.Items.Count; i++)
                {
                    this.domainsList.Items[i].Selected = false;
                }
                throw new ADWebException("Please select single domain for backup");
            }
            Logger.LogMessage("Backup Started", MethodBase.GetCurrentMethod());
            ProgressBarModalPopupExtender.Show();
            lblProcess.ForeColor = System.Drawing.Color.Orange;
            lblProcess.Text = "Backup is in progress............";
            
            // The count check above guarantees this loop backs up exactly one domain; the value is
            // parsed back to the long id stored by FillList.
            foreach (ListItem item in this.domainsList.Items)
            {
                if (item.Selected)
                    Global.InteractionFacade.BackupBranch(long.Parse(item.Value));
            }
            // A tick every 2000 ms posts back through Timer1_Tick, which calls update to show
            // progress.
            Timer.Enabled = true;
            Timer.Interval = 2000;

            // update runs before FillList so the lock flags are current and the list empties while
            // the new backup holds its lock.
            update();
            FillList();
        }
        catch (ADWebException ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = ex.Message;
        }
        catch (OutOfMemoryException ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of backing up domain(s). Please see the application.log for details";
            ProgressBarModalPopupExtender.Hide();
            // Sends the alert mail; a failure while reading the settings or sending is logged and
            // shown as the generic error, not thrown.
            try
            {
                MailConfigs mailconfig = processor.SMTPGet();
                MailConfig mailmsg = null;
                if (mailconfig.Count != 0)
                {
                    // Every entry is walked and only the last one is kept, so with several stored
                    // configurations the last is used.
                    foreach (MailConfig data in mailconfig)
                    {
                        mailmsg = data;
                    }
                    if (mailmsg.FromAddress != null)
                    {
                        if (mailmsg.Authenticate == "Yes")
                        {
                            IsPermittedToSendMail(mailmsg.FromAddress, mailmsg.ToAddress, mailmsg.SMTP, mailmsg.UserName, mailmsg.Password, mailmsg.UseSecureSSLorTLS, mailmsg.PortNumber);
                        }
                        else
                        {
                            IsPermittedToSendMail(mailmsg.FromAddress, mailmsg.ToAddress, mailmsg.SMTP, mailmsg.UseSecureSSLorTLS, mailmsg.PortNumber);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Logger.LogException(Ex);
                msgLabel.ForeColor = System.Drawing.Color.Red;
                msgLabel.Text = "Error of backing up domain(s). Please see the application.log for details";
                ProgressBarModalPopupExtender.Hide();
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of backing up domain(s). Please see the application.log for details";
            ProgressBarModalPopupExtender.Hide();
        }
    }
    /// <summary>
    /// Asks the processor to stop the running backup, shows the stopping popup and starts the timer
    /// so later ticks show when the worker reaches Stopped.
    /// </summary>
    protected void stopBtn_Click(object sender, EventArgs e)
    {
        try
        {
            ProgressBarModalPopupExtender.Show();
            lblProcess.ForeColor = System.Drawing.Color.Orange;
            lblProcess.Text = "Backup is stopping.......";
            Timer.Enabled = true;
            Timer.Interval = 2000;
            processor.BackupStop();
            Logger.LogMessage("Backup stopped", MethodBase.GetCurrentMethod());
            update();
            FillList();
        }
        catch (ADWebException ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Orange;
            msgLabel.Text = ex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            Logger.LogException(ex);
            msgLabel.ForeColor = System.Drawing.Color.Red;
            msgLabel.Text = "Error of backing up domain(s). Please see the application.log for details";
        }
    }
    /// <summary>
    /// Reads the lock flags, download status and worker state, then sets the buttons, message
    /// label, popup and timer to match. The two early returns skip the last lines, so
    /// msgLabel.Visible and cancelBtn.Visible are left as they were. Exceptions from the mail send
    /// are not caught here and reach the caller's handler.
    /// </summary>
    protected void update()
    {
        isBackupLocked = processor.IsBackupLocked();
        isRestoreLocked = processor.IsRestoreLocked();
        var isDownloaded = processor.getDownloadStatus();
        var state = processor.GetBackupState();
        msgLabel.Text = "";
        // A getDownloadStatus result of 2 hides the create button just as a held backup lock does.
        if (isBackupLocked || isDownloaded == 2)
        {
            createBtn.Visible = false;
            // The stop button is hidden once the worker is already stopping, so it cannot be
            // pressed twice, and while no backup has run (an upload without backup state).
            stopBtn.Visible = state != null && state.Status != ADInteractionFacade.Workers.WorkerState.WorkerStatus.Stopping;

            if (state != null && state.Status == ADInteractionFacade.Workers.WorkerState.WorkerStatus.None)
            {
                msgLabel.Text = "Processing... Please wait and refresh page.";
                return;
            }
            if (isDownloaded == 2)
            {
                msgLabel.Text = "Uploading backup is in progress... Please wait and refresh page.";
                return;
            }
        }
        else if (isRestoreLocked)
        {
            createBtn.Visible = false;
            stopBtn.Visible = false;
        }
        else
        {
            createBtn.Visible = true;
            stopBtn.Visible = false;
        }
        msgLabel.ForeColor = System.Drawing.Color.Green;
        // No worker state means no backup has run, so the label gives the select prompt, or the
        // restore notice while a restore lock is held.
        if (state == null)
        {
            if (!isRestoreLocked)
                msgLabel.Text = "Please select single domain for backup";
            else
                msgLabel.Text = "Restoring backup is in progress. See details on Backups page";
        }
        else
        {
            // Any non-empty exception text sends the alert mail and ends the polling, so a timer
            // tick does not send it again.
            if (state.Exception != "")
            {
                msgLabel.Text = state.Exception;
                Timer.Enabled = false;
                    // Uses the same last-configuration selection and the same fixed out-of-memory
                    // subject and body as the handler in backupBtn_Click.
                    MailConfigs mailconfig = processor.SMTPGet();
                    MailConfig mailmsg = null;
                    if (mailconfig.Count != 0)
                    {
                        foreach (MailConfig data in mailconfig)
                        {
                            mailmsg = data;
                        }
                        if (mailmsg.FromAddress != null)
                        {
                            if (mailmsg.Authenticate == "Yes")
                            {
                                IsPermittedToSendMail(mailmsg.FromAddress, mailmsg.ToAddress, mailmsg.SMTP, mailmsg.UserName, mailmsg.Password, mailmsg.UseSecureSSLorTLS, mailmsg.PortNumber);
                            }
                            else
                            {
                                IsPermittedToSendMail(mailmsg.FromAddress, mailmsg.ToAddress, mailmsg.SMTP, mailmsg.UseSecureSSLorTLS, mailmsg.PortNumber);
                            }
                        }
                    }
            }
            else
            {
                // The status picks the message, and for Stopping and Running it keeps the popup
                // open and the timer on, so polling continues until a final state.
                switch (state.Status)
                {
                    case ADInteractionFacade.Workers.WorkerState.WorkerStatus.None:
                        if (!isRestoreLocked)
                            msgLabel.Text = "Please select single domain for backup";
                        else
                            msgLabel.Text = "Restoring backup is in progress. See details on Backups page";
                        break;
                    case ADInteractionFacade.Workers.WorkerState.WorkerStatus.Stopping:
                        msgLabel.ForeColor = System.Drawing.Color.Orange;
                        msgLabel.Text = "Backup " + state.DomainName + " domain is stopping.";
                        ProgressBarModalPopupExtender.Show();
                        lblProcess.ForeColor = System.Drawing.Color.Orange;
                        lblProcess.Text = "Backup is stopping.......";
                        Timer.Enabled = true;
                        Timer.Interval = 2000;
                        break;
                    // A stopped backup is dropped by the worker, so nothing was created.
                    case ADInteractionFacade.Workers.WorkerState.WorkerStatus.Stopped:
                        msgLabel.Text = "Backup " + state.DomainName + " domain was stopped.";
                        FillList();
                        // Polling goes on while the worker is still dropping the stopped backup.
                        Timer.Enabled = isBackupLocked;
                        break;
                    case ADInteractionFacade.Workers.WorkerState.WorkerStatus.Completed:
                        // Elapsed time is measured to StopTime here, while the Running case
                        // measures it to DateTime.Now.
                        msgLabel.Text = "Backup " + state.DomainName + " domain was created successfully. Objects: " + state.ItemsTotalCount + " Time: " + state.GetWorkingTime(state.StopTime);
                        Logger.LogMessage("Backup Completed", MethodBase.GetCurrentMethod());
                        // The list is refilled after the lock is released, so the domains show
                        // again for the next backup.
                        FillList();
                        Timer.Enabled = false;
                        break;
                    case ADInteractionFacade.Workers.WorkerState.WorkerStatus.Running:
                        msgLabel.ForeColor = System.Drawing.Color.Orange;
                        msgLabel.Text = "Backup " + state.DomainName + " domain. Objects: " + state.ItemsTotalCount + " Time: " + state.GetWorkingTime(DateTime.Now);
                        ProgressBarModalPopupExtender.Show();
                        lblProcess.ForeColor = System.Drawing.Color.Orange;
                        lblProcess.Text = "Backup is in progress......";
                        Timer.Enabled = true;
                        Timer.Interval = 2000;
                        break;
                    default:
                        msgLabel.ForeColor = System.Drawing.Color.Red;
                        if (state.Exception == "")
                        {
                            msgLabel.Text = "Error of backing up domain. Please see the application.log for details";
                            Logger.LogMessage("Error of backing up domain, Domain: " + state.DomainName, MethodBase.GetCurrentMethod());
                        }
                        else
                            msgLabel.Text = state.Exception;
                        // Unknown statuses end the polling, so the red message stays until the
                        // page is reloaded.
                        Timer.Enabled = false;
                        break;
                }
            }
        }
        msgLabel.Visible = true;
        cancelBtn.Visible = false;
  }
    /// <summary>
    /// Runs one refresh for a timer tick; any exception is only logged, so the label keeps whatever
    /// text it had.
    /// </summary>
    protected void TimerPost()
    {
        try
        {
            update();
            FillList();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        TimerPost();
    }

    /// <summary>
    /// Sends the fixed out-of-memory alert through an SmtpClient built from the given settings and
    /// returns true once Send completes. Any failure is logged and rethrown, so the caller's catch
    /// decides what the user sees.
    /// </summary>
    public bool IsPermittedToSendMail(string FromeMailId, string ToeMailId, string ipAddress, string userName, string password, string enablessl, string portno)
    {
        bool status = false;
        try
        {
            
            MailMessage message = new MailMessage();
            message.From = new MailAddress(FromeMailId);
            message.To.Add(ToeMailId);
            message.Subject = "OutOfMemoryException Mail";
            message.Body = "ADRecovery Database memory is Full, Please check the Database.";
            SmtpClient smtp = new SmtpClient(ipAddress);
            // An empty or null port string leaves the client's default port; a non-numeric one
            // makes Convert.ToInt32 throw, which reaches the catch below.
            if (!string.IsNullOrEmpty(portno))
            {
                smtp.Port = Convert.ToInt32(portno);
            }

            // Only the exact string "Yes" turns SSL on; any other value, including "yes", leaves
            // it off.
            if (!string.IsNullOrEmpty(enablessl) && enablessl == "Yes")
            {
                smtp.EnableSsl = true;
            }
            else
            {
                smtp.EnableSsl = false;
            }
            // Credentials are set only when both user name and password are non-empty, so the
            // five-argument overload, which passes nulls, never sets them.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.UseDefaultCredentials = true;
                smtp.Credentials = new NetworkCredential(userName, password);
            }
            smtp.Send(message);
            status = true;
            return status;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            throw;
        }
    }

    /// <summary>
    /// Overload used when the stored configuration does not require authentication; it forwards
    /// null credentials to the full version.
    /// </summary>
    public bool IsPermittedToSendMail(string eMailId, string ToeMailId, string ipAddress, string enablessl, string portno)
    {
        return IsPermittedToSendMail(eMailId, ToeMailId, ipAddress, null, null, enablessl, portno);
    }

    protected void buttonEditSchedules_Click1(object sender, EventArgs e)
    {

        try
        {
            // The empty catch keeps any exception raised by the redirect off the page.
            Response.Redirect("~/Schedules.aspx");
        }
        catch (Exception)
        { }

    }
}
