/*
 * Backs up one directory branch into the database. The constructor looks the branch up in the
 * hosting service and builds three in-memory tables, and DoWork drives the run. DoWork prunes
 * older backups when scheduling is on, disables indexes, and creates an incomplete backup record
 * with a staging area. It then calls ProcessEntry for the root, and for the configuration and
 * schema partitions when they sit directly beneath it. ProcessEntry pages through the objects
 * under an entry, turns each into entry, attribute and value rows linked by shared reference
 * counters, and bulk-inserts them in chunks. Afterwards staging is committed or the backup
 * deleted, and a completed backup may be copied to a shared folder and reported by mail.
 */
using ADInteractionManager.ActiveDirectory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Xml;

using ADInteractionManager.Dao;
using ADInteractionManager.Interaction;

using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using System.DirectoryServices;

namespace ADInteractionManager.Workers
{
    // This is the file for backup feature.
    class BackupWorker : BaseWorker
    {
        /// <summary>
        /// Progress and outcome record exposed through State; DoWork, ProcessEntry and Cancel all
        /// write to it, so readers polling State see live counts and status.
        /// </summary>
        private WorkerState state = new WorkerState();
        /// <summary>
        /// Running row numbers shared by all three tables: each attribute row stores its entry's
        /// refEntryID and each value row its attribute's refAttributeId. DoWork resets them to 1
        /// before the first pass, and they keep counting through the root, configuration and schema
        /// passes, so references stay distinct within one backup.
        /// </summary>
        private long refEntryID = 1, refAttributeID = 1, refAttributeValueID = 1;
        /// <summary>
        /// LDAP path of the branch, copied from Branch.Url; stays null when the service does not
        /// know the branch.
        /// </summary>
        private string entryDn;
        /// <summary>
        /// The service's own Branch instance, not the constructor argument; null when the UID is
        /// unknown, which makes DoWork return at once.
        /// </summary>
        Branch branch;
        /// <summary>
        /// Set only by Cancel; ProcessEntry checks it once per search result and DoWork checks it
        /// after the passes to choose between completion and deletion.
        /// </summary>
        bool canceled;

        /// <summary>
        /// Reusable row buffers flushed through BulkInsert with kinds 0, 1 and 2 respectively;
        /// ProcessEntry clears them at the start of every pass.
        /// </summary>
        DataTable dtEntries;
        DataTable dtAttributes;
        DataTable dtAttributeValues;

        /// <summary>
        /// Incremented once per processed entry in ProcessEntry; DoWork passes its current value as
        /// the x argument of the configuration and schema passes.
        /// </summary>
        long Index;
        /// <summary>
        /// Parent must be an ADInteractionService, or the cast below throws. The argument is used
        /// only for its UID; when that UID is missing from ServiceBranches, branch and entryDn stay
        /// null.
        /// </summary>
        public BackupWorker(ServiceBase parent, Branch branch)
            : base(parent)
        {
            IDictionary<string, Branch> Branches = ((ADInteractionService)Parent).ServiceBranches;

            if (Branches.ContainsKey(branch.UID))
            {
                this.branch = Branches[branch.UID];
                entryDn = this.branch.Url;
            }

            #region dataset create
            // One row per directory object. f_parent_dn holds the parent path as text, and
            // refEntryID is the key that attribute rows point back to.
            dtEntries = new DataTable();
            dtEntries.Columns.Add("f_branch_id", typeof(int));
            dtEntries.Columns.Add("f_backup_id", typeof(int));
            dtEntries.Columns.Add("f_parent_dn", typeof(string));
            dtEntries.Columns.Add("f_schema_class", typeof(string));
            dtEntries.Columns.Add("f_guid", typeof(string));
            dtEntries.Columns.Add("f_dn", typeof(string));
            dtEntries.Columns.Add("f_gpo", typeof(int));
            dtEntries.Columns.Add("f_selectable", typeof(int));
            dtEntries.Columns.Add("f_filter_backup", typeof(int));
            dtEntries.Columns.Add("refEntryID", typeof(long));
            dtEntries.Columns.Add("refParentEntryID", typeof(long));

            //** attributes
            dtAttributes = new DataTable();
            // One row per attribute name on an entry; refEntryID ties it to its entry row and
            // refAttributeId is its own key.
            dtAttributes.Columns.Add("f_name", typeof(string));
            dtAttributes.Columns.Add("f_selectable", typeof(int));
            dtAttributes.Columns.Add("f_filter_backup", typeof(int));
            dtAttributes.Columns.Add("refEntryID", typeof(long));
            dtAttributes.Columns.Add("refAttributeId", typeof(long));
            //** attribute values
            dtAttributeValues = new DataTable();
            // One row per attribute value, holding the marshalled text and its type;
            // refAttributeId ties it to its attribute row.
            dtAttributeValues.Columns.Add("f_value", typeof(string));
            dtAttributeValues.Columns.Add("f_value_type", typeof(string));
            dtAttributeValues.Columns.Add("f_selectable", typeof(int));
            dtAttributeValues.Columns.Add("refAttributeId", typeof(long));
			dtAttributeValues.Columns.Add("refAttributeValueId", typeof(long));
			#endregion dataset create
		}

		/// <summary>
		/// Process the data backup
		/// </summary>
		public override void DoWork()
        {
            bool status = true;
            String excep = "";

            #region mycode
            try
            {
                // An unresolved branch ends the call here, before any database work, and leaves
                // State at its initial values.
                if (branch == null) return;

                //Deleting backup for which count reached specified limit.
                Automation automation = DAOFactory.LazyInstance.Automation.RetrieveById(1);
                // The automation record with id 1 carries the schedule settings; when scheduling
                // is on, earlier backups are pruned by its Count and ForCount values before this
                // one is created.
                if (automation.IsShedule)
                {
                    DAOFactory.LazyInstance.BackupDataDao.DeleteBackUps(automation.Count, automation.ForCount);
                }

                Logger.LogMessage("BackupWorker:DoWork:entryDn:" + entryDn, MethodBase.GetCurrentMethod());

                // Binds with the branch's stored credentials; the configuration and schema roots
                // are derived from this entry and the same credentials.
                DirectoryEntry rootEntry = new DirectoryEntry(entryDn, branch.UserName, branch.Password, AuthenticationTypes.Secure | AuthenticationTypes.FastBind);
                DirectoryEntry configEntry = ADUtils.GetConfigRootDN(rootEntry, branch.UserName, branch.Password);
                Logger.LogMessage("BackupWorker:DoWork:rootConfigEntryPath:" + (configEntry != null ? configEntry.Path : string.Empty), MethodBase.GetCurrentMethod());
                DirectoryEntry schemaEntry = ADUtils.GetSchemaRootDN(rootEntry, branch.UserName, branch.Password);
                Logger.LogMessage("BackupWorker:DoWork:schemaRootEntryPath:" + (schemaEntry != null ? schemaEntry.Path : string.Empty), MethodBase.GetCurrentMethod());

                //drop indexes
                DAOFactory.LazyInstance.BackupDataDao.EnableIndexes(false);
                //create backup entity
                BackupData backup = new BackupData();
                // The record is saved with IsComplete false so that it gets an Id; staging, state,
                // logging and every bulk insert are keyed by that Id.
                backup.BranchId = branch.Id;
                backup.IsComplete = false;
                DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(backup);
                DAOFactory.LazyInstance.BackupDataDao.InitializeBackupStaging(backup.Id);

                //initialize WorkerState
                state.DomainName = branch.DomainName;
                state.BackupId = backup.Id;
                state.StartTime = DateTime.Now;
                state.Status = WorkerState.WorkerStatus.Running;

                // Goes through logMessage to the log table, separate from the Logger trace calls.
                logMessage("Process Backup " + backup.Id + " Branch " + branch.Id);

                try
                {
                    #region Parent
                    // Counters restart at 1 so this backup's references begin from the same base.
                    refEntryID = 1;
                    refAttributeID = 1;
                    refAttributeValueID = 1;
                    // The root pass covers the branch's own subtree; the later passes run only
                    // when the configuration entry's parent is the root path and the schema
                    // entry's parent is the configuration path.
                    ProcessEntry(rootEntry, backup, 1, 0);
                    if (configEntry.Parent.Path == rootEntry.Path)
                    {
                        ProcessEntry(configEntry, backup, Index, 0);
                        if (schemaEntry.Parent.Path == configEntry.Path)
                        {
                            ProcessEntry(schemaEntry, backup, Index, 0);
                        }
                    }
                    // Status turns Canceled only through Cancel. In that case the staged rows are
                    // discarded by deleting the backup; otherwise SaveStagingUpdates applies them
                    // to this backup Id.
                    if (state.Status != WorkerState.WorkerStatus.Canceled)
                    {
                        DAOFactory.LazyInstance.BackupDataDao.SaveStagingUpdates(backup.Id);
                    }
                    else
                    {
                        DAOFactory.LazyInstance.BackupDataDao.Delete(backup);
                    }
                    #endregion Parent
                }
                catch (Exception ex)
                {
                    // Any failure during the passes removes the partial backup, and the rethrow
                    // reaches the outer handlers, which record Faulted.
                    DAOFactory.LazyInstance.BackupDataDao.Delete(backup);
                    throw ex;
                }
                finally
                {
                    // Staging is cleared and the indexes rebuilt on success, on cancel and on
                    // failure alike.
                    DAOFactory.LazyInstance.BackupDataDao.ClearBackupStaging(backup.Id);
                    //rebuild indexes
                    DAOFactory.LazyInstance.BackupDataDao.EnableIndexes(true);
                }
                refEntryID = 1;
                refAttributeID = 1;
                refAttributeValueID = 1;

                // Checks the canceled flag set by Cancel rather than state.Status.
                if (!canceled)
                {
                    // IsComplete gates both the shared-folder download and the mail below; the
                    // record is saved again so the stored backup is marked complete.
                    backup.IsComplete = true;
                    if(status)
                    {
                        DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(backup);
                        state.Status = WorkerState.WorkerStatus.Completed;
                    }
                    else if(!status)
                    {
                        state.Status = WorkerState.WorkerStatus.Faulted;
                    }
                    Logger.LogMessage("***************Service Flag Value = " + status + "**** Backup Status =" + Enum.GetName(typeof(WorkerState.WorkerStatus), state.Status) + "*******", MethodBase.GetCurrentMethod());
                }
                else
                {
                    // The backup is deleted a second time through the facade.
                    ADInteractionManager.Interaction.ADInteractionFacade.BackupDelete(backup);
                    state.Status = WorkerState.WorkerStatus.Canceled;
                }
                state.StopTime = DateTime.Now;
                // Runs after success and cancel alike, once the database work of this backup is
                // finished.
                DAOFactory.LazyInstance.BackupDataDao.ClearConnectionPool();

                //downloads the backup to the shared folder when enabled.
                if (backup.IsComplete && status == true)
                {
                    #region downloads
                    Int32           DomainId    = (int)DAOFactory.LazyInstance.DomainAccountDao.RetrieveByBranchId(branch.Id).Id; // the download reads the branch's domain account
                    XmlDocument     doc         = new XmlDocument();
                    // With no resolver, loading the settings file fetches no external DTDs or
                    // entities.
                    doc.XmlResolver = null;
                    // The install root is everything in the base directory before the last
                    // "ADInteractionManager". For example, base "C:\App\ADInteractionManager\bin\"
                    // gives "C:\App\" and then "C:\App\\Scripts\ServerSettings.XML". If the name
                    // is absent, LastIndexOf returns -1 and Substring throws, which the outer
                    // handler records as Faulted.
                    String          path        = AppDomain.CurrentDomain.BaseDirectory.Substring(0, AppDomain.CurrentDomain.BaseDirectory.LastIndexOf(@"ADInteractionManager")).ToString();
                           path                 += @"\Scripts\" + "ServerSettings.XML";
                    String          enableOption = string.Empty;
                    if (File.Exists(path))
                    {
                        doc.Load(path);
                        // From the document node, "Settings" matches only a root element of that
                        // name. A missing DownloadToShared child throws, and the copy runs only
                        // when its text is exactly "YES", compared case-sensitively.
                        foreach (XmlNode node in doc.SelectNodes("Settings"))
                        {
                            enableOption = node["DownloadToShared"].InnerText;
                        }
                    }
                    if (enableOption == "YES")
                    {
                        ADInteractionService.DefaultInstance.DownLoadBackup(backup.Id, DomainId);
                    }
                    #endregion downloads
                }

                //sending Email
                if (backup.IsComplete)
                {
                    // The subject text is passed as the mail body; the mail's actual subject line
                    // is fixed in IsPermittedToSendMail.
                    string Subject = "Backup of " + state.DomainName;
                    if (status == false)
                    {
                        Subject = Subject + " domain has faild due to " + excep;
                    }
                    else
                    {
                        // ItemsTotalCount counts search results across all passes of this run.
                        Subject += " domain was created successfully. Objects: " + state.ItemsTotalCount;
                    }

                    // Each mail configuration is visited and the last one is kept, so only the
                    // final record in RetrieveAll order decides whether and how mail is sent.
                    MailConfigs emails = new MailConfigs(DAOFactory.LazyInstance.MailConfigDao.RetrieveAll());
                    MailConfig emailid = null;
                    if (emails.Count != 0)
                    {
                        foreach (MailConfig email in emails)
                        {
                            emailid = email;
                        }
                        // Mail goes out only when a sender is set and BackupCreatedMail is exactly
                        // "Yes"; Authenticate "Yes" selects the overload that supplies
                        // credentials.
                        if (!(emailid.FromAddress == null) && emailid.BackupCreatedMail == "Yes")
                        {
                            if (emailid.Authenticate == "Yes")
                            {
                                this.IsPermittedToSendMail(emailid.FromAddress, emailid.ToAddress, emailid.SMTP, Subject, emailid.UserName, emailid.Password, emailid.UseSecureSSLorTLS, emailid.PortNumber);
                            }
                            else
                            {
                                this.IsPermittedToSendMail(emailid.FromAddress, emailid.ToAddress, emailid.SMTP, Subject, emailid.UseSecureSSLorTLS, emailid.PortNumber);
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlex)
            {
                Logger.LogException(sqlex);
                // A database error records the message and ends the backup as Faulted.
                state.Exception = sqlex.Message.ToString();
                state.StopTime = DateTime.Now;
                state.Status = WorkerState.WorkerStatus.Faulted;
            }
            catch (Exception ex)
            {
                //log exceptions
                state.StopTime = DateTime.Now;
                Logger.LogException(ex);
                if (ex.Message.Contains("mail"))
                {
                    state.Status = WorkerState.WorkerStatus.Completed;
                }
                else
                {
                    state.Status = WorkerState.WorkerStatus.Faulted;
                }
            }
            #endregion mycode
        }
        /// <summary>
        /// Searches the subtree under rootEntry and turns each result into one entry row, one row
        /// per attribute and one row per value, numbered from the shared counters. On cancel it
        /// returns at the next result, and the rows still buffered are not inserted.
        /// </summary>
        public void ProcessEntry(DirectoryEntry rootEntry, BackupData backup, long x, long parentEntryID)
        {
            // Flush threshold, counted in entry rows only.
            int Bulksize = 2000;
            Logger.LogMessage("BackupWorker:ProcessEntry:entryDn:" + rootEntry.Path, MethodBase.GetCurrentMethod());
            #region processEntry
            //** clear datasets 
            dtEntries.Clear();
            dtAttributes.Clear();
            dtAttributeValues.Clear();

            string pathName = rootEntry.Path.Substring(0, rootEntry.Path.LastIndexOf('/'));
            using (DirectorySearcher search = new DirectorySearcher(rootEntry))
            {
                // Requests owner, group, DACL and SACL so the security descriptor comes back in
                // full; returning the SACL requires the bound account to hold the security
                // privilege.
                search.SecurityMasks = SecurityMasks.Owner | SecurityMasks.Group | SecurityMasks.None | SecurityMasks.Dacl | SecurityMasks.Sacl;
                // A nonzero page size turns on paged searching, so results beyond the server's
                // per-query limit are still returned; SizeLimit 0 sets no client-side limit.
                search.PageSize = 1000;
                search.SizeLimit = 0;

                using (var tests = search.FindAll())
                {
                    foreach (System.DirectoryServices.SearchResult result in tests)
                    {
                        // The counters advance before the cancel check, so the result on which a
                        // cancel is noticed is still counted. LastItem records the root being
                        // searched, not the current object.
                        state.ItemsCount++;
                        state.ItemsTotalCount++;
                        state.LastItem = rootEntry.Path;
                        state.LastItemTime = DateTime.Now;
                        if (canceled)
                        {
                            return;
                        }
                        #region process attribute
                        // objectGuid arrives as raw bytes. The last objectClass value is taken as
                        // the class; for a user that list usually ends "top, person,
                        // organizationalPerson, user", so "user" is kept.
                        Guid objectGuid = new Guid((byte[])result.Properties["objectGuid"][0]);
                        string objectGUID = objectGuid.ToString();
                        string objectClass = result.Properties["objectClass"][result.Properties["objectClass"].Count - 1].ToString();
                        // The parent DN is the DN with its first RDN dropped. For example,
                        // "CN=a,OU=b,DC=c" gives "OU=b,DC=c", and "CN=Doe\, J,OU=b,DC=c" gives
                        // "OU=b,DC=c" (escaped commas do not split). A root DN yields an empty parent.
                        string parentDN = (pathName + "/" + string.Join(",", Regex.Split(result.Properties["distinguishedname"][0].ToString(), @"(?<!\\),").Skip(1)));

                        //** create entry object
                        Entry entry = new Entry();
                        // The full result path, including its provider prefix, is stored, matching
                        // the form of parentDN built above.
                        entry.DN = result.Path;
                        entry.BackupId = backup.Id;
                        entry.ParentDN = parentDN;
                        entry.BranchId = branch.Id;
                        entry.SchemaClassName = objectClass;
                        entry.ObjectGUID = objectGUID;

                        // Group policy containers are flagged so that f_gpo stores 1 for them.
                        if (objectClass.Equals("groupPolicyContainer", StringComparison.CurrentCultureIgnoreCase))
                        {
                            entry.IsGPO = true;
                        }
                        // The entry takes the next reference number; refParentEntryId is set to 0,
                        // so the parent link lives only in the f_parent_dn text.
                        entry.refEntryId = refEntryID;
                        entry.refParentEntryId = 0;
                        refEntryID++;
                        Index++;
                        //** process attributes
                        ResultPropertyCollection attrItems = result.Properties;
                        foreach (string attributeName in attrItems.PropertyNames)
                        {
                            // Null property names are skipped entirely, so they get no attribute
                            // number and no rows.
                            if (attributeName != null)
                            {
                                string valueString = "";
                                ADInteractionFacade.Model.Attribute attr = new ADInteractionFacade.Model.Attribute(attributeName);
                                attr.EntryId = entry.Id;
                                attr.refEntryId = entry.refEntryId;
                                attr.refAttributeId = refAttributeID;
                                refAttributeID++;
                                //** process attribute values
                                foreach (object attribute in attrItems[attributeName])
                                {
                                    // Each raw value is converted by ObjectMarshaller into text
                                    // plus an ADS type, and only that marshalled text reaches
                                    // f_value.
                                    AttributeValue attrValue = new AttributeValue(attribute);
                                    attrValue.AttributeId = attr.Id;
                                    attrValue.refAttributeId = attr.refAttributeId;
                                    attrValue.refAttributeValueId = refAttributeValueID;
                                    refAttributeValueID++;
                                    //** marshalling

                                    ObjectMarshaller.MarshallingData data = ObjectMarshaller.MarshalValue(attributeName, attrValue.Value);
                                    attrValue.Value = data.Data;
                                    attrValue.Type = data.AdsType;
                                    valueString += attribute.ToString() + " ";
                                    string value = data.Data;
                                    DataRow dtrValue = dtAttributeValues.NewRow();
                                    dtrValue["f_value"] = value;
                                    dtrValue["f_value_type"] = data.AdsType;
                                    dtrValue["f_selectable"] = 0;
                                    dtrValue["refAttributeId"] = attrValue.refAttributeId;
                                    // The column was declared as "refAttributeValueId"; DataTable
                                    // falls back to a case-insensitive name match, so this key
                                    // resolves to it.
                                    dtrValue["refAttributeValueID"] = attrValue.refAttributeValueId;
                                    dtAttributeValues.Rows.Add(dtrValue);
                                }
                                DataRow dtrAttr = dtAttributes.NewRow();
                                dtrAttr["f_name"] = attr.Name;
                                dtrAttr["f_selectable"] = 0;
                                dtrAttr["f_filter_backup"] = 0;
                                dtrAttr["refEntryID"] = attr.refEntryId;
                                dtrAttr["refAttributeId"] = attr.refAttributeId;
                                dtAttributes.Rows.Add(dtrAttr);
                            }
                        }
                        #endregion
                        //insert entries 
                        DataRow dtr = dtEntries.NewRow();
                        dtr["f_branch_id"] = entry.BranchId;
                        dtr["f_backup_id"] = entry.BackupId;
                        dtr["f_parent_dn"] = entry.ParentDN;
                        dtr["f_schema_class"] = entry.SchemaClassName;
                        dtr["f_guid"] = entry.ObjectGUID;
                        dtr["f_dn"] = entry.DN;
                        dtr["f_gpo"] = entry.IsGPO ? 1 : 0;
                        dtr["f_selectable"] = 0;
                        dtr["f_filter_backup"] = 0;
                        dtr["refEntryID"] = entry.refEntryId;
                        dtr["refParentEntryID"] = entry.refParentEntryId;
                        dtEntries.Rows.Add(dtr);

                        //bulk insert in chunks
                        if (dtEntries.Rows.Count % Bulksize == 0)
                        {
                            DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtEntries, 0);
                            dtEntries.Clear();
                            DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtAttributes, 1);
                            dtAttributes.Clear();
                            DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtAttributeValues, 2);
                            dtAttributeValues.Clear();
                        }
                    }
                }
                //** bulk insert the remaining datatable rows
                if (dtEntries.Rows.Count > 0)
                {
                    DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtEntries, 0);
                    dtEntries.Clear();
                    DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtAttributes, 1);
                    dtAttributes.Clear();
                    DAOFactory.LazyInstance.BackupDataDao.BulkInsert(backup.Id, dtAttributeValues, 2);
                    dtAttributeValues.Clear();
                }
            }

            #endregion processEntry
        }
        /// <summary>
        /// Restore is not offered by this worker; any call throws.
        /// </summary>
        public override void RestoreEntry(Entry entry, string userName, string password)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Adds the message to the log the Log page shows (t_log).
        /// </summary>
        protected void logMessage(string message)
        {
            DAOFactory.Instance.LogDataDao.Add(new LogData(message));
        }
        /// <summary>
        /// Takes effect only at the next search result in ProcessEntry; DoWork then deletes the
        /// backup instead of marking it complete.
        /// </summary>
        public void Cancel()
        {
            canceled = true;
            state.Status = WorkerState.WorkerStatus.Canceled;
            logMessage("Backup is canceled...");
        }
        public WorkerState State
        {
            get { return state; }
        }
        /// <summary>
        /// Mail functionality
        /// </summary>
        /// <param name="FromeMailId">from</param>
        /// <param name="ToeMailId">to</param>
        /// <param name="ipAddress">smpt</param>
        /// <param name="BODY">message</param>
        /// <param name="userName">username</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        public bool IsPermittedToSendMail(string FromeMailId, string ToeMailId, string ipAddress, string BODY, string userName, string password, string enablessl, string portno)
        {
            try
            {
                using (System.Net.Mail.MailMessage objMail = new System.Net.Mail.MailMessage())
                {
                    objMail.From = new System.Net.Mail.MailAddress(FromeMailId);
                    objMail.To.Add(ToeMailId);
                    objMail.Subject = "Backup Status mail";
                    objMail.Body = BODY;

                    System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(ipAddress);
                    if (!string.IsNullOrEmpty(portno)) { smtp.Port = Convert.ToInt32(portno); }
                    if (!string.IsNullOrEmpty(enablessl) && enablessl == "Yes")
                    {
                        smtp.EnableSsl = true;
                    }
                    else
                    {
                        smtp.EnableSsl = false;
                    }
                    // Credentials are set only when both are given.
                    if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
                    {
                        // With both values present, delivery goes over the network using these
                        // credentials; otherwise SmtpClient keeps its defaults.
                        smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                        smtp.Credentials = new System.Net.NetworkCredential(userName, password);
                    }
                    smtp.Send(objMail);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                throw;
            }
        }

        /// <summary>
        /// Mail functionality without authentication
        /// </summary>
        /// <param name="eMailId">from</param>
        /// <param name="ToeMailId">to</param>
        /// <param name="ipAddress">smtp</param>
        /// <param name="BODY">message body</param>
        /// <returns></returns>
        public bool IsPermittedToSendMail(string eMailId, string ToeMailId, string ipAddress, string BODY, string enablessl, string portno)
        {
            // Passes null user and password, so the credential step in the main overload is
            // skipped.
            return IsPermittedToSendMail(eMailId, ToeMailId, ipAddress, BODY, null, null, enablessl, portno);
        }

    }
}
