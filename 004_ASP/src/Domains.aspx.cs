/*
 * Code-behind for a page that lists domain accounts with their schedules and backups. From it a
 * user can edit or delete a domain, upload a backup file for import, start a backup export,
 * download the exported file and delete a backup, which sends a notice mail. The selected domain,
 * account and list selections are kept in session state behind static properties, so they survive
 * postbacks and stay separate for each user, while one static processor object serves every
 * request. The first load fills the lists and selects their first items. Every request then asks
 * the processor for the background job status, which switches the timer and backup buttons. The
 * timer's ticks repeat that check until the job ends.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Net;

using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;

using ADInteractionFacade.Workers;

using ADInteractionFacade;
using ADInteractionFacade.ActiveDirectory;

using System.Security;
using System.Security.Principal;


  ///<summary>
   ///This is the Fe-Domains page for the server side code
   ///</summary>

public partial class Domains
    : System.Web.UI.Page
{
    /// <summary>
    /// A static field, so every request and every user of this page share this one processor
    /// instance for list filling, backup jobs, mail settings and status polling.
    /// </summary>
    static ADWebDomainProcessor Processor = new ADWebDomainProcessor();
    /// <summary>
    /// Static, but it reads the current request's session, so each user has their own selection;
    /// SessionItem creates an empty one on first read so callers never get null.
    /// </summary>
    static ListBoxSelection domainSelected
    {
        get { return SessionItem("Domains.domainSelected", () => new ListBoxSelection()); }
    }
    /// <summary>
    /// No default is supplied here: until updateDomains stores an account, this returns null and
    /// any member access on Account fails.
    /// </summary>
    static ADWebDomainAccount account
    {
        get { return (ADWebDomainAccount)HttpContext.Current.Session["Domains.account"]; }
        set { HttpContext.Current.Session["Domains.account"] = value; }
    }
    static ListBoxSelection backupSelected
    {
        get { return SessionItem("Domains.backupSelected", () => new ListBoxSelection()); }
    }
    static ListBoxSelection scheduleSelected
    {
        get { return SessionItem("Domains.scheduleSelected", () => new ListBoxSelection()); }
    }
    /// <summary>
    /// Returns -1 when nothing is stored yet, because unboxing a missing session value to int would
    /// throw.
    /// </summary>
    static int domainId
    {
        get
        {
            object value = HttpContext.Current.Session["Domains.domainId"];
            return value == null ? -1 : (int)value;
        }
        set { HttpContext.Current.Session["Domains.domainId"] = value; }
    }

    /// <summary>
    /// Lazily creates and stores a session item; if the key holds an object of another type, the
    /// 'as' cast yields null and that entry is replaced by a new one.
    /// </summary>
    private static T SessionItem<T>(string key, Func<T> create) where T : class
    {
        var session = HttpContext.Current.Session;
        T value = session[key] as T;
        if (value == null)
        {
            value = create();
            session[key] = value;
        }
        return value;
    }
    /// <summary>
    /// Instance access to the static, session-backed domain id.
    /// </summary>
    protected int DomainId
    {
        get { return domainId; }
        set { domainId = value; }
    }

    protected ADWebDomainAccount Account
    {
        get { return account; }
        set { account = value; }
    }

    /// <summary>
    /// Page Load call when page navigates and loads from scratch
    /// </summary>
    protected void Page_Load(
        object sender, EventArgs e)
    {
        // The outer handlers catch failures from getStatus and the first-load steps; the inner
        // blocks only log, so a failed first load still lets the status check run.
        try
        {
            if (!IsPostBack)
            {
                try
                {
                    // Fills the domain list box using the session selection as it stands, so the
                    // list has items before the first one is picked below.
                    updateDomains();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
                // --- select
                try
                {
                    // After the first domain is marked selected, the list is reloaded so that
                    // Account, the labels, schedules and backups all follow it; the backup
                    // selection is reset first so no backup id from another domain is carried
                    // over.
                    if (listBoxDomains.Items.Count > 0)
                    {
                        listBoxDomains.Items[0].Selected =
                            true;
                        domainSelected.Select(listBoxDomains);
                        backupSelected.Reset();
                        updateDomains();
                    }
                    if (listBoxBackups.Items.Count > 0)
                    {
                        listBoxBackups.Items[0].Selected =
                            true;
                        backupSelected.Select(listBoxBackups);
                        updateBackupsListBox();
                    }
                    // Rebuilding the lists can drop the selection, so the first backup is marked
                    // again.
                    fn_Validations_Buttons();
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
            // Runs on every request, postbacks and timer ticks included; event handlers run after
            // Page_Load, so a message they set replaces the status text written here.
            getStatus();
        }
        catch (ADWebException adex)
        {
            // ADWebException messages are written for the user and shown as they are; any other
            // error gets generic text and is only detailed in the log.
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text =
                "Error of domains. Please see the application.log for details";
        }
    }

    /// <summary>
    /// Method called to update list box control
    /// </summary>
    protected void updateDomains()
    {
        try
        {
            // The account is fetched before the list and panels are rebuilt, so the schedule and
            // backup updates below work on the selected domain.
            Account = Processor.
                                DomainAccountGetByDomainId(domainSelected.Id);
            Processor.UpdateDomainsListBox(
                listBoxDomains, domainSelected);
            labelDescription.Text = "";
            labelPath.Text = "";
            // Only a positive id loads the branch path; otherwise both labels stay blank (for
            // example, id -1 or 0 shows empty description and path).
            if (domainSelected.Id > 0)
            {
                ADInteractionFacade.Model.Branch branch =
                    Global.InteractionFacade.GetBranch(Account.BranchId);
                labelDescription.Text = Account.Description;
                labelPath.Text = branch.Url;
            }
            this.updateSchedulesListBox();
            // The processor's result for the backup list also decides whether the edit, delete and
            // export buttons are shown.
            bool flag = this.updateBackupsListBox();
            this.buttonEditDomain.Visible = flag;
            this.buttonDeleteDomain.Visible = flag;
            this.buttonExportBackup.Visible = flag;
        }
        catch (Exception ex)
        {
            // Only logged, so a failure here leaves the page partly updated with no message to the
            // user.
            Logger.LogException(ex);
        }
    }

    /// <summary>
    /// Method called to update list box control
    /// </summary>
    protected void updateSchedulesListBox()
    {
        // The session selection object is passed in, so the processor can read and keep which
        // schedule is selected while refilling.
        Processor.UpdateSchedulesListBox(
            listBoxSchedules, Account, scheduleSelected);
    }

    /// <summary>
    /// Method called to update list box control
    /// </summary>
    protected bool updateBackupsListBox()
    {
        // Its bool result is what updateDomains uses to show or hide the domain and export
        // buttons.
        return Processor.UpdateBackupsListBox(
            listBoxBackups, Account, backupSelected);
    }

    protected void deleteBtn_ServerClick(
        object sender, ImageClickEventArgs e)
    {
    }

    protected void cancelBtn_ServerClick(
        object sender, ImageClickEventArgs e)
    {
        // Leaves the page for the start page without saving anything.
        Response.Redirect("~/Default.aspx");
    }

    /// <summary>
    /// "Edit" button click event call
    /// </summary>
    protected void buttonEditDomain_Click(
        object sender, EventArgs e)
    {
        try
        {
            // An id above zero means a domain account is loaded; the redirect passes false so the
            // response is not ended at once and the catch blocks below are not reached by the
            // redirect.
            if (Account.Id > 0)
            {
                Response.Redirect("~/AddDomain.aspx?DomainId="
                    + Account.Id, false);
            }
            else
            {
                // Thrown so the "no domain" case goes through the same message path as other user
                // errors.
                throw new ADWebException(
                    "Please select domain for edit");
            }
        }
        catch (ADWebException adex)
        {
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text =
                "Error of schedules. Please see the application.log for details";
        }
    }

    /// <summary>
    /// "Delete" button click event call
    /// </summary>
    protected void buttonDeleteDomain_Click(
        object sender, EventArgs e)
    {
        try
        {
            // Deletion needs at least two listed domains, so one always remains: 2 items delete, 1
            // item shows a warning, 0 items throws.
            if (this.listBoxDomains.Items.Count > 1)
            {
                // Deletes the account loaded by the last updateDomains call, which is the session
                // copy and not a fresh read of the list box.
                Processor.DomainAccountDelete(Account);
                msgLabel.ForeColor = Color.Green;
                msgLabel.Text = "Deletion " + Account.DomainName + " is done";
                // Both selections are cleared before reloading, so updateDomains does not look up
                // the id that was just deleted.
                backupSelected.Reset();
                domainSelected.Reset();
                updateDomains();
                
            }

            else
            {
                if (this.listBoxDomains.Items.Count == 1)
                {
                    msgLabel.ForeColor = Color.Red;
                    // listBoxDomains_SelectedIndexChanged looks for the word "Atleast" and keeps
                    // this message instead of clearing it.
                    msgLabel.Text = "Atleast one domain should present ";
                }
                else
                {
                    msgLabel.ForeColor = Color.Red;
                    throw new ADWebException(
                        "Please select domain for delete");
                }
            }
            
            fn_Validations_Buttons();
            
            // select deault item in list box found if any
            if (this.listBoxDomains.Items.Count > 0)
            {
                // The first remaining domain is selected and the selection handler is called
                // directly, so the account, labels and lists follow it; that handler keeps the
                // "Deletion" and "Atleast" messages.
                this.listBoxDomains.Items[0].Selected = true;
            }
            this.listBoxDomains_SelectedIndexChanged(sender, e);
        }
        catch (ADWebException adex)
        {
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text =
                "Error of domains. Please see the application.log for details";
        }
    }

    protected void deleteFile()
    {
        try
        {
            // Removes every .bin file from the ADInteractionManager folder under the application
            // base directory, so an upload saved there afterward is the only such file; errors are
            // logged and not passed on.
            string[] path = Directory.GetFiles(
                AppDomain.CurrentDomain.BaseDirectory +
                "/ADInteractionManager", "*.bin");
            foreach (string n in path)
            {
                FileInfo fi = new FileInfo(n);
                fi.Delete();
            }

        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }

    /// <summary>
    /// "Edit" button on schedules panel click event call
    /// </summary>
    protected void buttonEditSchedules_Click(object sender, EventArgs e)
    {
        try
        {
            // The same check as the domain edit button: a loaded account with a positive id is
            // needed to open its schedules.
            if (Account.Id > 0)
            {
                Response.Redirect("~/Schedules.aspx?DomainId="
                    + Account.Id, false);
            }
            else
            {
                throw new ADWebException(
                    "Please select domain for edit schedules");
            }
        }
        catch (ADWebException adex)
        {
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            Response.Redirect("~/Schedules.aspx");
            msgLabel.Text =
                "Error of schedules. Please see the application.log for details";
        }
    }

    /// <summary>
    /// An instance field, so it starts false on every request and only holds what the import
    /// handler last read from the processor.
    /// </summary>
    bool isBackupLocked = false;        //This flag is to check whether a backup is in progress.
    /// <summary>
    /// "Import" button click event call
    /// </summary>
    protected void buttonImportBackup_Click(
        object sender, EventArgs e)
    {

        try
        {
            // check whether a backup is in progress
            isBackupLocked = Processor.IsBackupLocked();
            if (isBackupLocked) // if backup is in progress, stop with a message
            {
                throw new ADWebException("Backup is in progress... Please wait until backup is finished.");
            }
            // A null Account here throws a NullReferenceException, which the generic catch turns
            // into the upload error message.
            if (Account.Id <= 0)
            {
                throw new ADWebException("Please select domain for upload");
            }
            {
                // A file input with nothing chosen posts a file of length 0, so this check stops
                // the handler and shows the message through the ADWebException catch.
                if (fileBackupUpload.PostedFile.ContentLength == 0)
                {
                    fileBackupUpload.Focus();
                    msgLabel.ForeColor = Color.Red;
                    throw new ADWebException(
                        "Please select backup file");
                }
                HttpPostedFile uploadfile = this.fileBackupUpload.PostedFile;
                int filelength = uploadfile.ContentLength;
                if (filelength <= 0)
                {
                    fileBackupUpload.Focus();
                    msgLabel.ForeColor = Color.Red;
                    throw new ADWebException(
                        "Please select correct backup file.");
                }

                // validate the .bin file
                if (Path.GetExtension(fileBackupUpload.PostedFile.FileName) == ".bin")
                {
                    // The file name must contain the selected account's domain controller followed
                    // by a dash; for a controller "DC1", "DC1-corp.bin" passes and "DC2-corp.bin"
                    // is refused as not belonging to the domain.
                    if (fileBackupUpload.PostedFile.FileName.Contains(account.DomainController + "-"))
                    {
                        // disable buttons and start the status timer
                        EnableBtn(false);
                        // Starting the timer makes the page post back so getStatus can poll the
                        // upload and restore the buttons when it ends.
                        tmrPostBack.Enabled = true;
                        deleteFile();
                        // Only the file name part is kept, so a full client path in FileName does
                        // not end up in the saved path.
                        string fileName = Path.GetFileName(fileBackupUpload.PostedFile.FileName);
                        fileBackupUpload.PostedFile.SaveAs(Server.MapPath("~/ADInteractionManager/" + fileName));

                        // Starts the import for the account's branch from the file just saved; the
                        // page then reports it as in progress rather than done.
                        Processor.BackupFromBuffer(Account.BranchId);
                        msgLabel.ForeColor = Color.Green;
                        msgLabel.Text = "Upload backup is in progress...";
                        backupSelected.Reset();
                        this.updateBackupsListBox();
                    }
                    else
                    {
                        fileBackupUpload.Focus();
                        msgLabel.ForeColor = Color.Red;
                        msgLabel.Text = "Selected backup file not belongs to selected domain.";
                    }
                }
                else
                {
                    fileBackupUpload.Focus();
                    msgLabel.ForeColor = Color.Red;
                    msgLabel.Text = "Please select correct backup file.";
                }
            }
        }
        catch (ADWebException adex)
        {
            // On any failure the backup buttons are restored, since they may already have been
            // disabled above.
            EnableBtn(true);
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (OutOfMemoryException oex)
        {
            EnableBtn(true);
            Logger.LogException(oex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = "Error of upload backup. Please see the application.log for details";
            try
            {
                // The "Upload" keyword selects the memory-error subject and body in
                // IsPermittedToSendMail; MailCredentials only sends if mail is configured and
                // switched on.
                MailCredentials("Upload", "");
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                msgLabel.ForeColor = Color.Red;
                msgLabel.Text =
                "Error of upload backup. Please see the application.log for details";
            }
        }
        catch (Exception ex)
        {
            EnableBtn(true);
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text =
                "Error of upload backup. Please see the application.log for details";
        }
    }

    string getBackupFileName(
        ADWebDomainAccount account,
        BackupData backup)
    {
        return account.DomainController + "-" + account.DomainName + "." +
            backup.Date.ToString("dd-MM-yyyy") + "." + backup.Date.ToString("hh-mm");
    }

    protected void listBoxDomains_SelectedIndexChanged(
        object sender, EventArgs e)
    {
        try
        {
            // A message containing "Atleast" is kept and shown red; a "Deletion ..." message is
            // kept; any other message is cleared before the new selection loads.
            if (msgLabel.Text.Contains("Atleast"))
            {
                msgLabel.ForeColor = Color.Red;
            }
            else if (!msgLabel.Text.StartsWith("Deletion"))
            {
                msgLabel.Text = "";
            }
            // Stores the new domain choice, clears the backup choice that belonged to the old
            // domain, reloads all panels, then marks the first backup.
            domainSelected.Select(listBoxDomains);
            backupSelected.Reset();
            updateDomains();
            fn_Validations_Buttons();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }

    protected void listBoxBackups_SelectedIndexChanged(
    object sender, EventArgs e)
    {
        try
        {
            // Stores the clicked backup in session, then rebuilds the list so the choice is kept.
            backupSelected.Select(listBoxBackups);
            updateBackupsListBox();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
    }
    /// <summary>
    /// Function to check status of background job Export/Import using worker class
    /// </summary>
    private void getStatus()
    {
        try
        {
            // Status codes: 1 means an export is running and 2 means an upload is running; any
            // other value is treated as idle.
            int statusAlert = Processor.getDownloadStatus();
            switch (statusAlert)
            {
                case 1:
                    msgLabel.Text = "Exporting Backup inprogress....";
                    msgLabel.ForeColor = Color.Orange;
                    // While a job runs the timer stays on and the backup buttons stay disabled, so
                    // each tick polls again.
                    if(!tmrPostBack.Enabled)
                        tmrPostBack.Enabled = true;
                    EnableBtn(false);
                    break;
                case 2:
                    msgLabel.Text = "Uploading Backup inprogress....";
                    msgLabel.ForeColor = Color.Orange;
                    if (!tmrPostBack.Enabled)
                        tmrPostBack.Enabled = true;
                    EnableBtn(false);
                    break;
                default:
                    // When idle, the message is blanked and the timer stopped; a handler that runs
                    // later in the same request can still set its own message.
                    msgLabel.Text = " ";
                    if (tmrPostBack.Enabled)
                        tmrPostBack.Enabled = false;
                    EnableBtn(true);
                    break;
            }
        }
        catch (Exception ex) //Catch error
        {
            // If the status check itself fails, the page acts as if idle, so the timer does not
            // keep polling a failing call.
            msgLabel.Text = "Error of backups. Please see the application.log for details";
            if (tmrPostBack.Enabled)
                    tmrPostBack.Enabled = false;
            EnableBtn(true);
            Logger.LogException(ex);
        }
    }

    /// <summary>
    /// false shows the processing and disabled images and disables the four backup buttons; true
    /// restores the normal images and enables them.
    /// </summary>
    private void EnableBtn(bool flag)
    {
        // grey out or restore the backup buttons
        if (flag == false)
        {
            buttonExportBackup.ImageUrl = "~/adimages/processing_btn.gif";
            buttonDeleteBackup.ImageUrl = "~/adimages/delete_backup_dsb.gif";
            buttonImportBackup.ImageUrl = "~/adimages/upload_backup_dsb.gif";
            btnDownload.ImageUrl = "~/adimages/dwn_backup_dsb.gif";
        }
        else
        {
            buttonExportBackup.ImageUrl = "~/adimages/export_backup.gif";
            buttonDeleteBackup.ImageUrl = "~/adimages/button_delete_backup.gif";
            buttonImportBackup.ImageUrl = "~/adimages/button_upload_backup.gif";
            btnDownload.ImageUrl = "~/adimages/button_download_backup.gif";
        }
        buttonExportBackup.Enabled = flag;
        buttonDeleteBackup.Enabled = flag;
        buttonImportBackup.Enabled = flag;
        btnDownload.Enabled = flag;
    }
    /// <summary>
    /// "Export" button click event code call
    /// </summary>
    protected void buttonExportBackup_Click(
        object sender, ImageClickEventArgs e)
    {
        try
        {
            // Reads the current list box choice into session before acting, so the export uses
            // what the user has highlighted.
            backupSelected.Select(listBoxBackups);
            updateBackupsListBox();
            if (backupSelected.Id > 0)
            {
                // Buttons are disabled and the timer started before the export call, so getStatus
                // can take over the display while the job runs.
                EnableBtn(false);
                tmrPostBack.Enabled = true;
                // The account id is cast to int for this call; the export's progress is then shown
                // through status code 1.
                Processor.BackupToStreamById(backupSelected.Id, (int)Account.Id);
            }
            else
            {
                msgLabel.ForeColor = Color.Red;
                // No valid selection: the message depends on whether any backups are listed at
                // all.
                if (listBoxBackups.Items.Count > 0)
                {
                    msgLabel.Text = "Please select backup for download";
                }
                else
                {
                    msgLabel.Text = "No backups available for download";
                }
            }
        }
        catch (ADWebException adex)
        {
            EnableBtn(true);
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            EnableBtn(true);
            Logger.LogException(ex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text =
                 "Error of backups. Please see the application.log for details";
        }
    }

    public void fn_Validations_Buttons()
    {
        // Marks the first backup as selected whenever the list has any items; nothing else happens
        // here.
        if (this.listBoxBackups.Items.Count > 0)
        {
            this.listBoxBackups.Items[0].Selected = true;
        }
    }

    /// <summary>
    /// "Delete" button click event call
    /// </summary>
    protected void buttonDeleteBackup_Click(object sender, ImageClickEventArgs e)
    {
        // Declared outside the try so the error mail in the catch can name the backup; it stays
        // empty if the failure comes before it is set.
        string backupName = string.Empty;
        WorkerState ws;
        try
        {
            if (listBoxBackups.Items.Count > 0)
            {
                buttonDeleteBackup.Enabled = false;
                backupSelected.Select(listBoxBackups);
                updateBackupsListBox();
                if (backupSelected.Id > 0)
                {
                    // A deletion is refused only when the worker state reports this same backup id
                    // as InProgress; another backup, another status or no state at all lets it go
                    // ahead.
                    ws = Processor.GetBackupState();
                    if (ws != null)
                    {
                        if (ws.BackupId == backupSelected.Id &&
                            ws.Status == WorkerState.WorkerStatus.InProgress)
                        {
                            msgLabel.ForeColor = Color.Orange;
                            msgLabel.Text = "Backup is in progress please wait.";
                        }
                        else
                        {
                            buttonDeleteBackup.Enabled = false;
                            Processor.BackupDeleteById(backupSelected.Id);
                            msgLabel.ForeColor = Color.Green;
                            // The backup name is read at the stored index before the reset and
                            // reload below, since the list box items change after them.
                            msgLabel.Text = "Deletion " + this.listBoxBackups.Items[backupSelected.Index].Text + " backup is done";
                            backupName = this.listBoxBackups.Items[backupSelected.Index].Text;
                            domainSelected.Reset();
                            backupSelected.Reset();
                            updateBackupsListBox();
                            fn_Validations_Buttons();
                            string message = backupName + " Deleted successfully on  " + DateTime.Today.ToShortDateString() + ".";
                            // Sends the "Completed" notice with the backup name and today's date
                            // as the body.
                            MailCredentials("Completed", message);
                            buttonDeleteBackup.Enabled = true;
                        }
                    }
                    else
                    {
                        buttonDeleteBackup.Enabled = false;
                        // No worker state exists, so nothing can be running for this backup and it
                        // is deleted directly.
                        Processor.BackupDeleteById(backupSelected.Id);
                        msgLabel.ForeColor = Color.Green;
                        msgLabel.Text = "Deletion " + this.listBoxBackups.Items[backupSelected.Index].Text + " backup is done";
                        backupName = this.listBoxBackups.Items[backupSelected.Index].Text;
                        domainSelected.Reset();
                        backupSelected.Reset();
                        updateBackupsListBox();
                        fn_Validations_Buttons();
                        string message = backupName + " Deleted successfully on  " + DateTime.Today.ToShortDateString() + ".";
                        MailCredentials("Completed", message);
                        buttonDeleteBackup.Enabled = true;
                    }
                }
                else
                {
                    // The list has items but none is selected, so the user is asked to pick one.
                    msgLabel.ForeColor = Color.Red;
                    throw new ADWebException(
                        "Please select backup for delete");
                }
            }
            else
            {
                // An empty list is reported without throwing and without sending mail.
                msgLabel.Text = "No backups available to delete";
            }
        }
        catch (ADWebException adex)
        {
            Logger.LogException(adex);
            msgLabel.ForeColor = Color.Red;
            msgLabel.Text = adex.Message;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            // A failure whose message is the null-reference text is shown as "no backups to
            // delete"; any other error also sends an "Error" mail naming the backup.
            if (ex.Message.Contains("Object reference not set to an instance of an object."))
            {
                msgLabel.ForeColor = Color.Red;
                msgLabel.Text = "There are no backups available in the backup listbox to delete.";
            }
            else
            {
                msgLabel.ForeColor = Color.Red;
                msgLabel.Text =
                "Error of backups. Please see the application.log for details";
                string message = backupName + "  deletion failed. Please login to Active Directory Recovery and delete the backup.";
                MailCredentials("Error", message);
            }
        }
    }

    /// <summary>
    /// The subject and body are picked by the keyword in Body ("Upload", "Completed" or "Error");
    /// any other value sends a mail with neither set. The result is true only once Send returns
    /// without throwing; every failure, including a port that is not a number, is logged and gives
    /// false.
    /// </summary>
    public bool IsPermittedToSendMail(string FromeMailId, string ToeMailId, string ipAddress, string Body, string Message, string userName, string password, string enablessl, string portno)
    {
        bool isPermit = false;
        try
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(FromeMailId);
            msg.To.Add(ToeMailId);
            if (Body == "Upload")
            {
                msg.Subject = "OutOfMemoryException Mail";
                msg.Body = "ADRecovery Database memory is Full, Please check the Database.";
            }
            if (Body == "Completed")
            {
                msg.Subject = "Backup deletion mail";
                msg.Body = Message;
            }
            if (Body == "Error")
            {
                msg.Subject = "Backup deletion Error mail";
                msg.Body = Message;
            }
            SmtpClient client = new SmtpClient(ipAddress);
            // An empty port string keeps the SmtpClient default port.
            if (!string.IsNullOrEmpty(portno))
            {
                client.Port = Convert.ToInt32(portno);
            }
            // SSL is turned on only for the exact text "Yes"; "yes" or any other value turns it
            // off.
            if (!string.IsNullOrEmpty(enablessl) && enablessl == "Yes")
            {
                client.EnableSsl = true;
            }
            else
            {
                client.EnableSsl = false;
            }

            // Credentials are set only when both user name and password are non-empty, so the
            // overload that passes nulls sends without authentication.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Credentials = new System.Net.NetworkCredential(userName, password);
            }



            client.Send(msg);
            isPermit = true;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
        return isPermit;
    }

    public bool IsPermittedToSendMail(string eMailId, string ToeMailId, string ipAddress, string Body, string Message, string enablessl, string portno)
    {
        // Passes null user name and password, so the full overload skips authentication.
        return IsPermittedToSendMail(eMailId, ToeMailId, ipAddress, Body, Message, null, null, enablessl, portno);
    }
    public void MailCredentials(string Body, string Message)
    {
        try
        {
            // When several configurations are returned, the loop leaves smtp set to the last one;
            // with two entries, the second is used.
            MailConfigs sc = Processor.SMTPGet();
            MailConfig smtp = null;
            if (sc.Count != 0)
            {
                foreach (MailConfig v in sc)
                {
                    smtp = v;
                }
                // Mail is sent only when a sender address is set and BackupDeletedMail is "Yes";
                // Authenticate "Yes" selects the overload that sends credentials.
                if (smtp.FromAddress != null && smtp.BackupDeletedMail == "Yes")
                {
                    if (smtp.Authenticate == "Yes")
                    {
                        IsPermittedToSendMail(smtp.FromAddress, smtp.ToAddress, smtp.SMTP, Body, Message, smtp.UserName, smtp.Password, smtp.UseSecureSSLorTLS, smtp.PortNumber);
                    }
                    else
                    {
                        IsPermittedToSendMail(smtp.FromAddress, smtp.ToAddress, smtp.SMTP, Body, Message, smtp.UseSecureSSLorTLS, smtp.PortNumber);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Mail failures are logged only, so they never change the message the calling handler
            // shows.
            Logger.LogException(ex);
        }
    }
    /// <summary>
    /// Code for the Download process done with help of Bind files and current directory of the server
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDownload_Click(object sender, ImageClickEventArgs e)
    {

        // The download sends the first .bin file found in the ADInteractionManager folder, the
        // same folder that uploads are saved to and that deleteFile clears.
        string[] path = Directory.GetFiles(
         AppDomain.CurrentDomain.BaseDirectory +
         "/ADInteractionManager", "*.bin");
        if (path.Length > 0)
        {
            FileInfo fi = new FileInfo(path[0]);

            Stream strm = null;
            // The file is streamed in blocks of 10000 bytes, each flushed to the client; a
            // 25000-byte file goes out as 10000, 10000 and 5000 bytes.
            byte[] buffer = new byte[10000];
            try
            {

                strm = new FileStream(
                    fi.FullName,
                    FileMode.Open, FileAccess.Read, FileShare.Read);
                int byteSize;
                long fileSize = strm.Length;
                Response.ContentType = "application/octet-stream";
                Response.AddHeader("Content-Disposition",
                    "attachment; filename=" + fi.Name);
                // The count left is reduced by the bytes actually read, so the loop stops once the
                // whole file length has been written.
                while (fileSize > 0)
                {
                    if (Response.IsClientConnected)
                    {
                        byteSize = strm.Read(buffer, 0, 10000);
                        Response.OutputStream.Write(buffer, 0, byteSize);
                        Response.Flush();
                        buffer = new byte[10000];
                        fileSize = fileSize - byteSize;
                    }
                    else
                    {
                        // A disconnected client ends the loop at once by setting the count left
                        // below zero.
                        fileSize = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Headers and part of the file may already be sent, so the error text is written
                // into the response body.
                Response.Write("Error : " + ex.Message);
            }
            finally
            {
                if (strm != null)
                {
                    strm.Close();
                }
                Response.Flush();
                // Ending the response stops page processing, so no page HTML is added after the
                // file data.
                Response.End();
            }
        }
        else
        {
            // Without an exported file in the folder, the user is told to export one first.
            msgLabel.Text = "Please Export Backup and download exported backup";
        }
    }

    protected void tmrPostBack_Tick(object sender, EventArgs e)
    {
        // Page_Load has already called getStatus for this postback, so each tick runs the status
        // check twice.
        getStatus();
    }
}
