/*
 * Exposes the backup, compare, filter, restore, scheduling and settings operations of an Active
 * Directory backup service through one remotable object. Stored data goes through the DAO layer,
 * and long-running work goes to the ADInteractionService singleton. Most public methods wrap their
 * call in a try block that logs any exception and rethrows it, so the caller still sees the
 * failure. Saves that change branches or schedules are followed by ReloadConfig so the running
 * service picks up the new settings. Restore works in stages: RestoreBackupPrepare clears the
 * queue and resets the shared filter, the Restore* methods queue entries and attributes, and
 * RestoreBackupDoWork hands the queue to the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;
//---------------------------------------------------------------
// Project: ADInteractionManager
// File   : ADInteractionFacade.cs
//---------------------------------------------------------------
using System.IO;
using System.Linq;
using System.ServiceProcess;
using ADInteractionManager.ActiveDirectory;
using ADInteractionManager.Dao;
using System.Security.Cryptography;
using ADInteractionManager.Workers;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using System.Windows.Forms;
using ADInteractionFacade.ModelNew;
using ADInteractionFacade.Workers;
using Attribute = ADInteractionFacade.Model.Attribute;

namespace ADInteractionManager.Interaction
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a caller in another application domain or process hold
    /// a reference to this instance and have its calls run here, instead of receiving a serialized
    /// copy.
    /// </summary>
    public class ADInteractionFacade : MarshalByRefObject, IInteractionFacade
    {
        /// <summary>
        /// Shared by every instance of the facade. RestoreBackupPrepare resets it with
        /// SetDefaultRestore, and RestoreEntryProcess and RestoreEntryAttribute pass it to
        /// RestoreItem.SetAttribute to decide which attributes are queued. FilterApply does not use
        /// it; it builds its own local FilterManager.
        /// </summary>
        static ADInteractionManager.ActiveDirectory.FilterManager filterManager = new ActiveDirectory.FilterManager();

        #region Default Contructor
        /// <summary>
        /// Holds no state of its own; everything is read through DAOFactory, ADInteractionService
        /// and the static filterManager.
        /// </summary>
        public ADInteractionFacade()
        {
        }
        #endregion
        #region Live Methods
        /// <summary>
        /// Automation settings are kept as a single record, read by the fixed id 1.
        /// </summary>
        public Automation getAutomationSettings()
        {
            try
            {
                return DAOFactory.LazyInstance.Automation.RetrieveById(1);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw exception;
            }
        }
        /// <summary>
        /// Reports the outcome as text instead of throwing: "Succesfully Saved" on success, or the
        /// exception's message after it has been logged. Callers must compare the returned string
        /// to tell the two cases apart.
        /// </summary>
        public string AutomationSettings(Automation Entry)
        {
            string status = string.Empty;
            try
            {
                DAOFactory.LazyInstance.Automation.SaveOrUpdate(Entry);
                status = "Succesfully Saved";
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                status = exception.Message;
            }
            return status;
        }
        /// <summary>
        /// Returns true only when a user with that name exists and verifyHash accepts the password
        /// against the stored value. A missing user or a mismatch returns false, while a store or
        /// hashing exception is logged and rethrown.
        /// </summary>
        public bool LoginToSystem(string username, string password)
        {
            try
            {
                User user = DAOFactory.LazyInstance.UserDao.RetrieveByName(username);
                if (user != null && Security.Encrypt.verifyHash(password, user.Password))
                {
                    // A stored value without the "PBKDF2:" prefix is rewritten on a successful
                    // login; a value that already carries the prefix is not saved again.
                    if (!user.Password.StartsWith("PBKDF2:"))
                    {
                        // a password stored in its Base64 form before hashing is stored hashed from now on
                        user.Password = password;
                        DAOFactory.LazyInstance.UserDao.SaveOrUpdate(user);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
            return false;
        }
        /// <summary>
        /// Checks the old password through LoginToSystem first, so a wrong old password or an
        /// unknown user returns false and nothing is changed. The user is then read again, because
        /// LoginToSystem may itself have rewritten and saved the record, and only then is the new
        /// password assigned and saved.
        /// </summary>
        public bool ChangePassword(String username,String oldPassword,String newPassword)
        {
            try
            {
                if (LoginToSystem(username,oldPassword))
                {
                    User user = DAOFactory.LazyInstance.UserDao.RetrieveByName(username);
                    user.Password = newPassword;
                    DAOFactory.LazyInstance.UserDao.SaveOrUpdate(user);
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
            return false;
        }

        /// <summary>
        /// Builds a fresh PwdConfig that carries only the password and leaves storing it to
        /// SaveOrUpdate. Returns true on success; a failure is logged and rethrown, so false is
        /// never returned.
        /// </summary>
        public bool ConfigPassword(string newPassword)
        {
            try
            {
                PwdConfig user = new PwdConfig();
                user.Password = newPassword;
                DAOFactory.LazyInstance.PwdConfigDao.SaveOrUpdate(user);
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Configuration of Email
        /// </summary>
        /// <param name="SMTP"></param>
        /// <param name="FromAddress"></param>
        /// <param name="Toaddress"></param>
        /// <param name="Authenticate"></param>
        /// <param name="Username"></param>
        /// <param name="Password"></param>
        /// <param name="BackupcreatStatus"></param>
        /// <param name="BackupDeleteStatus"></param>
        /// <returns></returns>
        public bool ConfigEmail(string SMTP, string FromAddress, string Toaddress, string Authenticate, string Username, string Password, string BackupcreatStatus, string BackupDeleteStatus, string useSSL, string portNo)
        {
            try
            {
                // Every value, including the status flags, the SSL choice and the port, arrives as
                // a string and is stored as given, with no parsing or checking. True is returned
                // only when the save does not throw.
                MailConfig user = new MailConfig();
                user.SMTP = SMTP;
                user.FromAddress = FromAddress;
                user.ToAddress = Toaddress;
                user.Authenticate = Authenticate;
                user.UserName = Username;
                user.Password = Password;
                user.BackupCreatedMail = BackupcreatStatus;
                user.BackupDeletedMail = BackupDeleteStatus;
                user.UseSecureSSLorTLS = useSSL;
                user.PortNumber = portNo;
                DAOFactory.LazyInstance.MailConfigDao.SaveOrUpdate(user);
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Stores a new branch with UpdateInterval 0 and returns the id the save assigned.
        /// ReloadConfig runs only after the save succeeds, so when the save fails the service is
        /// not reloaded, and the exception is logged and rethrown.
        /// </summary>
        public long CreateBranch(string domainName, string domainController, string url, string userName, string password)
        {
            long id;
            try
            {
                Branch branch = new Branch();

                branch.Url = url;
                branch.DomainName = domainName;
                branch.DomainController = domainController;
                branch.UpdateInterval = 0;
                branch.UserName = userName;
                branch.Password = password;

                id = DAOFactory.LazyInstance.BranchDao.SaveOrUpdate(branch).Id;
                ADInteractionService.DefaultInstance.ReloadConfig();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
            return id;
        }

        /// <summary>
        /// Fills a new Branch object under branchId instead of loading the stored one, so the save
        /// writes exactly these values plus UpdateInterval 0. The method returns branchId as
        /// passed, not an id read back from the saved object.
        /// </summary>
        public long UpdateBranch(long branchId, string domainName, string domainController, string url, string userName, string password)
        {
            try
            {
                Branch branch = new Branch();
                branch.Id = branchId;
                branch.Url = url;
                branch.DomainName = domainName;
                branch.DomainController = domainController;
                branch.UpdateInterval = 0;
                branch.UserName = userName;
                branch.Password = password;

                DAOFactory.LazyInstance.BranchDao.SaveOrUpdate(branch);
                ADInteractionService.DefaultInstance.ReloadConfig();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
            return branchId;
        }

        public IList<Branch> GetBranches()
        {
            try
            {
                return DAOFactory.Instance.BranchDao.RetrieveAll();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public Branch GetBranch(long branchId)
        {
            try
            {
                return DAOFactory.Instance.BranchDao.RetrieveById(branchId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Builds the worker with the service instance and the request values as passed, and calls
        /// DoWork directly on the calling thread instead of queuing the work through the service.
        /// </summary>
        public void RestoreEntry(string entryDN, string Name, string username, string password, bool lastest, string domainName)
        {
            try
            {
                RestoringWorker restoreWeWorker = new ADInteractionManager.Workers.RestoringWorker(ADInteractionService.DefaultInstance, entryDN,  Name,  username,  password,  lastest,  domainName);
                restoreWeWorker.DoWork();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// A branch id with no stored branch returns silently, without starting a backup or raising
        /// an error.
        /// </summary>
        public void BackupBranch(long branchId)
        {
            try
            {
                Branch branch = DAOFactory.LazyInstance.BranchDao.RetrieveById(branchId);

                if (branch == null)
                    return;
                DirectoryEntry directoryEntry = new DirectoryEntry(branch.Url, branch.UserName, branch.Password);
                var rootDSE = directoryEntry.NativeObject; // initialized. It throws exception in case of wrong login or password

                // Reached only after the bind above succeeds, so a wrong URL, user name or
                // password is logged and rethrown before the service is asked to back anything up.
                ADInteractionService.DefaultInstance.BackupBranch(branch);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Pass-through to the service's backup lock check; apart from logging on failure, it adds
        /// nothing.
        /// </summary>
        public bool IsBackupLocked()
        {
            try
            {
                return ADInteractionService.DefaultInstance.IsBackupLocked();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Unlike its neighbours, this call has no try block, so an exception from the service
        /// reaches the caller without being logged here.
        /// </summary>
        public CompareData GetCompareResults()
        {
            return ADInteractionService.DefaultInstance.GetCompareResults();
        }
        public WorkerState GetBackupState()
        {
            try
            {
                return ADInteractionService.DefaultInstance.GetBackupState();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }


        /// <summary>
        /// Forwards a stop request to the service's backup worker; the lock, state and stop calls
        /// for compare below follow the same pattern with the compare counterparts.
        /// </summary>
        public void BackupStop()
        {
            try
            {
                ADInteractionService.DefaultInstance.BackupStop();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public bool IsCompareLocked()
        {
            try
            {
                return ADInteractionService.DefaultInstance.IsCompareLocked();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public WorkerState GetCompareState()
        {
            try
            {
                return ADInteractionService.DefaultInstance.GetCompareState();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public void CompareStop()
        {
            try
            {
                ADInteractionService.DefaultInstance.CompareStop();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Maps the arguments onto CompareData one position up: backupId0 becomes backup1Id and
        /// backupId1 becomes backup2Id, alongside the backupType code, before CompareBranch
        /// receives it. For example, ids 7 and 9 arrive as backup1Id 7 and backup2Id 9. The
        /// two-argument overload of the same name updates statistics instead.
        /// </summary>
        public void FilterBackupApply(long backupId0, long backupId1, long backupType)
        {
            try
            {
                CompareData compareData = new CompareData();
                compareData.backup1Id = backupId0;
                compareData.backup2Id = backupId1;
                compareData.backupType = backupType;
                ADInteractionService.DefaultInstance.CompareBranch(compareData);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }


        /// <summary>
        /// Reads deleted objects from the live directory under rootDn with the given credentials
        /// through TombstoneManager, not from stored backups.
        /// </summary>
        public IList<Entry> RetrieveDeletedEntries(String rootDn, String username, String password)
        {
            try
            {
                return TombstoneManager.FindTombstones(rootDn, username, password);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Returns the stored backups for the given root DN; the overload without arguments returns
        /// every backup.
        /// </summary>
        public IList<BackupData> RetrieveBackups(String rootDn)
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveBackupsByDn(rootDn);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public IList<BackupData> RetrieveBackups()
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveAll();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when no backup has backupId, so callers must check for
        /// null. isDomainOnly is passed to EntryDao.RetrieveByBackup unchanged.
        /// </summary>
        public IList<Entry> RetrieveEntriesFromBackup(long backupId, bool isDomainOnly = false)
        {
            try
            {
                BackupData backup = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
                if (backup != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.RetrieveByBackup(backup, isDomainOnly);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as RetrieveEntriesFromBackup but through the Filter variant of the DAO
        /// query, with the same null result for an unknown backup id.
        /// </summary>
        public IList<Entry> RetrieveEntriesFromBackupFilter(long backupId)
        {
            try
            {
                BackupData backup = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
                if (backup != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.RetrieveByBackupFilter(backup);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Compare variant of the same lookup; an unknown backup id again yields null.
        /// </summary>
        public IList<Entry> RetrieveEntriesFromBackupCompare(long backupId)
        {
            try
            {
                BackupData backup = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
                if (backup != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.RetrieveByBackupCompare(backup);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        public Entry EntryGetById(long entryId)
        {
            try
            {
                return DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

        }
        /// <summary>
        /// Returns the entry's children as found by SearchAllChildren, or null when entryId matches
        /// no entry; the Filter and Compare variants below differ only in the DAO query used.
        /// </summary>
        public IList<Entry> RetrieveChildEntries(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.SearchAllChildren(entry);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        public IList<Entry> RetrieveChildEntriesFilter(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.SearchAllChildrenFilter(entry);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        public IList<Entry> RetrieveChildEntriesCompare(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    return DAOFactory.LazyInstance.EntryDao.SearchAllChildrenCompare(entry);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Loads the entry's attributes, then fills each attribute's Values with a separate DAO
        /// call. A call therefore costs one lookup for the entry, one for the list and one more per
        /// attribute: an entry with 12 attributes costs 14 DAO calls. An unknown entry id yields
        /// null.
        /// </summary>
        public IList<Attribute> EntryGetAttributesWithValues(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    IList<Attribute> attributes = DAOFactory.LazyInstance.AttributeDao.RetrieveByEntry(entry);
                    foreach (Attribute attribute in attributes)
                    {
                        attribute.Values = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attribute);
                    }
                    return attributes;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Filter variant: both the attribute list and each attribute's values come from the Filter
        /// queries.
        /// </summary>
        public IList<Attribute> EntryGetAttributesWithValuesFilter(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    IList<Attribute> attributes = DAOFactory.LazyInstance.AttributeDao.RetrieveByEntryFilter(entry);
                    foreach (Attribute attribute in attributes)
                    {
                        attribute.Values = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttributeFilter(attribute);
                    }
                    return attributes;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Compare variant: the attribute list comes from RetrieveByEntryCompare, but the values
        /// are read with the plain RetrieveByAttribute, as in EntryGetAttributesWithValues.
        /// </summary>
        public IList<Attribute> EntryGetAttributesWithValuesCompare(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(entryId);
                if (entry != null)
                {
                    IList<Attribute> attributes = DAOFactory.LazyInstance.AttributeDao.RetrieveByEntryCompare(entry);
                    foreach (Attribute attribute in attributes)
                    {
                        attribute.Values = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attribute);
                    }
                    return attributes;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }

            return null;
        }

        /// <summary>
        /// The worker starts only when the DN exists in that backup. Otherwise the call returns
        /// with no error and no result, so a caller cannot tell a missing DN from a finished
        /// restore.
        /// </summary>
        public void RestoreEntryFromBackup(long backupId, string entryDn)
        {
            try
            {
                long srcBackupId = backupId;
                if (DAOFactory.LazyInstance.EntryDao.SearchByDn(entryDn, srcBackupId) != null)
                {
                    RestoringWorker restoreWeWorker = new ADInteractionManager.Workers.RestoringWorker(ADInteractionService.DefaultInstance,entryDn, srcBackupId);
                    restoreWeWorker.DoWork();
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when no stored backup refers to the branch. It scans the full backup
        /// list in memory, and because there is no try block, store errors reach the caller
        /// unlogged.
        /// </summary>
        public bool CheckBranchForDeleteion(long branchId)
        {
            foreach (BackupData data in DAOFactory.LazyInstance.BackupDataDao.RetrieveAll())
            {
                if (data.BranchId == branchId)
                {
                    return false;
                }
            }
            return true;
        }

        public BackupData BackupGetById(long backupId)
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public IList<BackupData> BackupsGetByBranhId(long branchId)
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveBackupsByBranchId(branchId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public IList<BackupData> BackupsGetByBranhIdFilter(long branchId)
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveBackupsByBranchIdFilter(branchId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Deletes each backup of the branch through BackupDelete before deleting the branch
        /// itself. ReloadConfig runs even when no branch has that id, so the service configuration
        /// is refreshed whenever the call does not throw.
        /// </summary>
        public void DeleteBranch(long branchId)
        {
            try
            {
                Branch branch = DAOFactory.LazyInstance.BranchDao.RetrieveById(branchId);
                if (branch != null)
                {
                    foreach (BackupData backup in DAOFactory.LazyInstance.BackupDataDao.RetrieveBackupsByBranchId(branchId))
                    {
                        BackupDelete(backup);
                    }
                    DAOFactory.Instance.BranchDao.Delete(branch);
                }
                ADInteractionService.DefaultInstance.ReloadConfig();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Looks the record up first because BackupDelete takes a BackupData rather than an id.
        /// </summary>
        public void BackupDeleteById(long backupId)
        {
            try
            {
                BackupDelete(DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId));
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Removes the backup record only through BackupDataDao.Delete; this method itself touches
        /// no entries, attributes or values. Being static, it can be called without a facade
        /// instance, as DeleteBranch does.
        /// </summary>
        public static void BackupDelete(BackupData data)
        {
            DAOFactory.LazyInstance.BackupDataDao.Delete(data);
        }

        /// <summary>
        /// Removes a backup from the innermost records outward: for each entry, first each
        /// attribute's values, then the attribute, then the entry, and the backup record only after
        /// all entries. The number of DAO calls grows with the total count of values, attributes
        /// and entries.
        /// </summary>
        public static void BackupDeleteV1(BackupData data)
        {
            IList<Entry> entries = DAOFactory.LazyInstance.EntryDao.RetrieveByBackup(data);
            foreach (Entry entry in entries)
            {
                foreach (Attribute attr in DAOFactory.LazyInstance.AttributeDao.RetrieveByEntry(entry))
                {
                    foreach (AttributeValue value in DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attr))
                    {
                        DAOFactory.LazyInstance.AttributeValueDao.Delete(value);
                    }
                    DAOFactory.LazyInstance.AttributeDao.Delete(attr);
                }
                DAOFactory.LazyInstance.EntryDao.Delete(entry);
            }
            DAOFactory.LazyInstance.BackupDataDao.Delete(data);
        }
        /// <summary>
        /// Returns true whenever DownLoadBackup completes without throwing; a failure is logged and
        /// rethrown, so false is never returned. Status is read separately through DownloadStatus.
        /// </summary>
        public bool BackupToStreamById(long backupId, int DomainID)
        {
            bool retValue = true;
            try
            {
                ADInteractionService.DefaultInstance.DownLoadBackup(backupId, DomainID);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Read-only pass-through of the service's download status value, read fresh on every
        /// access.
        /// </summary>
        public int DownloadStatus
        {
            get { return ADInteractionService.DefaultInstance.DownloadBackupStatus; }
        }

        /// <summary>
        /// Hands the upload to the service with no try block, so failures reach the caller without
        /// being logged here.
        /// </summary>
        public void BackupFromStream(long branchId)
        {
            ADInteractionService.DefaultInstance.UploadBackup(branchId);
        }
        #endregion
        #region AD Accounts
        /// <summary>
        /// Wraps every stored domain account in an ADDomainAccounts collection.
        /// </summary>
        public ADDomainAccounts DomainAccountsGet()
        {
            try
            {
                return new ADDomainAccounts(DAOFactory.LazyInstance.DomainAccountDao.RetrieveAll());
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Wraps all stored mail configurations in a MailConfigs collection.
        /// </summary>
        public MailConfigs SMTPGET()
        {
            try
            {
                return new MailConfigs(DAOFactory.LazyInstance.MailConfigDao.RetrieveAll());
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public ADDomainAccount DomainAccountGetByDomainId(long domainId)
        {
            try
            {
                return DAOFactory.LazyInstance.DomainAccountDao.RetrieveById(domainId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public ADDomainAccount DomainAccountGetByBranchId(long branchId)
        {
            try
            {
                return DAOFactory.LazyInstance.DomainAccountDao.RetrieveByBranchId(branchId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Builds the account from the arguments. When branchId is 0, a new branch is first created
        /// from the same connection values and its id is written into the account before the
        /// account is saved. Otherwise the existing branch is overwritten with these values through
        /// UpdateBranch. The url is stored only on the branch, not on the account. Returns the
        /// saved account.
        /// </summary>
        public ADDomainAccount DomainAccountSaveOrUpdate(long id, long branchId, string domainName, string domainController, string url, string userName, string password, string description)
        {
            try
            {
                ADDomainAccount domainAccount = new ADDomainAccount();
                domainAccount.Id = id;
                domainAccount.BranchId = branchId;
                domainAccount.DomainName = domainName;
                domainAccount.DomainController = domainController;
                domainAccount.UserName = userName;
                domainAccount.Password = password;
                domainAccount.Description = description;
                if (branchId == 0)
                {
                    domainAccount.BranchId = CreateBranch(domainName, domainController, url, userName, password);
                }
                else
                {
                    UpdateBranch(branchId, domainName, domainController, url, userName, password);
                    ADInteractionService.DefaultInstance.ReloadConfig();
                }
                return DAOFactory.LazyInstance.DomainAccountDao.SaveOrUpdate(domainAccount);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Removes the dependents before the account itself: first the schedules of the account's
        /// branch, then the account, then the branch and all its backups through DeleteBranch. If
        /// the lookup returns null, the first property access throws, and that exception is logged
        /// and rethrown.
        /// </summary>
        public void DomainAccountDelete(long domainId)
        {
            try
            {
                ADDomainAccount domainAccount = DomainAccountGetByDomainId(domainId);
                ADSchedules schedules = SchedulesGetByBranchId(domainAccount.BranchId);
                foreach (ADScheduleEntry entry in schedules)
                {
                    DAOFactory.LazyInstance.ScheduleDao.Delete(entry);
                }
                DAOFactory.LazyInstance.DomainAccountDao.Delete(domainAccount);
                DeleteBranch(domainAccount.BranchId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion

        #region AD Schedules
        /// <summary>
        /// Wraps the schedules stored for one branch in an ADSchedules collection;
        /// DomainAccountDelete uses it to find what to remove.
        /// </summary>
        public ADSchedules SchedulesGetByBranchId(long branchId)
        {
            try
            {
                return new ADSchedules(DAOFactory.LazyInstance.ScheduleDao.GetByBranchId(branchId));
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public ADScheduleEntry ScheduleGet(long scheduleId)
        {
            try
            {
                return DAOFactory.LazyInstance.ScheduleDao.RetrieveById(scheduleId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// StartTime is an object whose Date member receives the start moment. The entry returned
        /// by the DAO replaces the local one, and ReloadConfig follows so the service's schedule
        /// reflects the change.
        /// </summary>
        public ADScheduleEntry ScheduleSaveOrUpdate(long id, long branchId, string description, DateTime dateTime, int repeatCount, int repeatIntervalHours)
        {
            try
            {
                ADScheduleEntry scheduleEntry = new ADScheduleEntry();
                scheduleEntry.Id = id;
                scheduleEntry.BranchId = branchId;
                scheduleEntry.Description = description;
                scheduleEntry.StartTime.Date = dateTime;
                scheduleEntry.RepeatCount = repeatCount;
                scheduleEntry.RepeatIntervalHours = repeatIntervalHours;
                scheduleEntry = DAOFactory.LazyInstance.ScheduleDao.SaveOrUpdate(scheduleEntry);
                ADInteractionService.DefaultInstance.ReloadConfig();
                return scheduleEntry;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Loads the entry first because the DAO deletes by object, then reloads the service
        /// configuration so the running schedule no longer includes it.
        /// </summary>
        public void ScheduleDelete(long scheduleId)
        {
            try
            {
                ADScheduleEntry scheduleEntry = DAOFactory.LazyInstance.ScheduleDao.RetrieveById(scheduleId);
                DAOFactory.LazyInstance.ScheduleDao.Delete(scheduleEntry);
                ADInteractionService.DefaultInstance.ReloadConfig();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion
        #region Filter
        /// <summary>
        /// Builds a one-entry filter from the given patterns, with all five FilterOptions flags
        /// false. It then walks the stored tree of the backup, starting at the entry whose DN
        /// equals the branch URL, and records matches as FilterData rows. Any error while building
        /// the filter is replaced by an ADException with a fixed message, so the original cause is
        /// not carried. Results are added to any existing FilterData until FilterReset removes
        /// them.
        /// </summary>
        public void FilterApply(long backupId, string entryClass, string entryDn, string entryGpo, string attributeName, string attributeValue)
        {
            try
            {
                // This local instance hides the static filterManager field inside this method, so
                // applying a search filter leaves the restore filter unchanged.
                FilterManager filterManager = new FilterManager();
                try
                {
                    FilterOptions options = new FilterOptions(false, false, false, false, false);
                    filterManager
                        .AddEntry(entryDn, entryClass, entryGpo, options)
                        .AddAttribute(attributeName, options)
                        .AddAttributeValue(attributeValue, options);
                }
                catch (Exception)
                {
                    throw new ADException("Error filter configuration");
                }

                BackupData backupData = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId);
                Branch branch = DAOFactory.LazyInstance.BranchDao.RetrieveById(backupData.BranchId);
                // The root lookup uses the branch URL as the DN to search for. A missing backup or
                // branch makes the property access above throw, and that exception is logged and
                // rethrown.
                Entry entry = DAOFactory.Instance.EntryDao.SearchByDn((String)branch.Url, backupId);
                filterProcessEntry(entry, filterManager);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Visits children before their parent and ORs their results, so an entry counts as matched
        /// when it or any descendant matches. A selected entry gets one FilterData row per selected
        /// attribute, and every matched entry gets one more row with attribute id 0 that marks the
        /// entry itself. Example: if only a leaf two levels down matches on one attribute, the leaf
        /// gets an attribute row and a 0 row, and its parent and the root each get a 0 row.
        /// </summary>
        private bool filterProcessEntry(Entry entry, FilterManager filter)
        {
            bool matched = false;
            foreach (Entry childEntry in DAOFactory.Instance.EntryDao.SearchAllChildren(entry))
            {
                matched |= filterProcessEntry(childEntry, filter);
            }
            Entry filterEntry = filter.SelectMatched(entry);
            if (filterEntry != null)
            {
                foreach (Attribute attribute in filterEntry.Attributes)
                {
                    DAOFactory.LazyInstance.FilterDataDao.Add(new FilterData(entry.BackupId, entry.Id, attribute.Id));
                    matched = true;
                }
                // When the filter's first attribute name pattern and first value pattern are both
                // empty, a selected entry counts as matched even if none of its attributes were
                // selected, so an entry-only filter still marks entries.
                if (filter.Entries[0].Attributes[0].NamePattern == "" && filter.Entries[0].Attributes[0].Values[0].NamePattern == "")
                {
                    matched = true;
                }
            }
            if (matched)
            {
                DAOFactory.LazyInstance.FilterDataDao.Add(new FilterData(entry.BackupId, entry.Id, 0));
            }
            return matched;
        }

        /// <summary>
        /// Removes the stored filter results of every backup, not just one.
        /// </summary>
        public void FilterReset()
        {
            try
            {
                DAOFactory.LazyInstance.FilterDataDao.DeleteAll();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion
        #region Compare
        /// <summary>
        /// Delegates to BackupDataDao.UpdateStatistics with both ids; nothing else is computed
        /// here.
        /// </summary>
        public void FilterBackupApply(long backupId0, long backupId1)
        {
            try
            {
                DAOFactory.LazyInstance.BackupDataDao.UpdateStatistics(backupId0, backupId1);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Marks the differences between two stored backups entry by entry, looking up each entry
        /// of backupId0 by DN in backupId1. Anything in backupId1 that is never matched keeps the
        /// Added mark set below, so objects that exist only in the second backup end up Added
        /// without a separate pass.
        /// </summary>
        public void FilterBackupApplyV1(long backupId0, long backupId1)
        {
            try
            {
                BackupData backup0 = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId0);
                BackupData backup1 = DAOFactory.LazyInstance.BackupDataDao.RetrieveById(backupId1);
                // All marks of both backups are reset before any comparison, so marks left from an
                // earlier run on either backup do not survive into this result.
                DAOFactory.LazyInstance.EntryDao.FilterBackupSetByBackupId(backup0, new FilterBackup(FilterBackup.Type.None));
                DAOFactory.LazyInstance.AttributeDao.FilterBackupSetByBackupId(backup0, new FilterBackup(FilterBackup.Type.None));
                DAOFactory.LazyInstance.EntryDao.FilterBackupSetByBackupId(backup1, new FilterBackup(FilterBackup.Type.Added));
                DAOFactory.LazyInstance.AttributeDao.FilterBackupSetByBackupId(backup1, new FilterBackup(FilterBackup.Type.Added));
                IList<Entry> entryList = DAOFactory.LazyInstance.EntryDao.RetrieveByBackup(backup0);
                foreach (Entry entry in entryList)
                {
                    bool entryDeleted = false;
                    bool entryChanged = false;
                    // entry0 holds the entry with the same DN in backup1; null means that DN does
                    // not exist there.
                    Entry entry0 = DAOFactory.LazyInstance.EntryDao.SearchByDn(entry.DN, backup1.Id);
                    if (entry0 == null)
                    {
                        entryDeleted = true;
                    }
                    IList<Attribute> attributeList = DAOFactory.LazyInstance.AttributeDao.RetrieveByEntry(entry);
                    foreach (Attribute attribute in attributeList)
                    {
                        bool attribudteDeleted = false;
                        bool attributeAdded = false;
                        bool attributeChanged = false;
                        // An entry missing from backup1 is marked Deleted inside this attribute
                        // loop, together with each of its attributes. The entry itself therefore
                        // receives the Deleted mark only when it has at least one attribute.
                        if (entryDeleted)
                        {
                            DAOFactory.LazyInstance.EntryDao
                                .FilterBackupSet(entry, new FilterBackup(FilterBackup.Type.Deleted));
                            DAOFactory.LazyInstance.AttributeDao
                                .FilterBackupSet(attribute, new FilterBackup(FilterBackup.Type.Deleted));
                        }
                        else
                        {
                            Attribute attribute0 = DAOFactory.LazyInstance.AttributeDao.RetrieveByName(entry0, attribute.Name);
                            if (attribute0 != null)
                            {
                                IList<AttributeValue> valueList = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attribute);
                                IList<AttributeValue> valueList0 = DAOFactory.LazyInstance.AttributeValueDao.RetrieveByAttribute(attribute0);
                                // Values are compared first by count, then position by position on
                                // both type and value, so the same values in a different order
                                // count as a change. Example: [a, b] against [b, a] differs at
                                // index 0, and the attribute is marked Changed.
                                if (valueList.Count != valueList0.Count)
                                {
                                    attributeChanged = true;
                                }
                                else
                                {
                                    for (int i = 0; i < valueList.Count; i++)
                                    {
                                        if (valueList[i].Type != valueList0[i].Type
                                                || !valueList[i].Value.Equals(valueList0[i].Value))
                                        {
                                            DAOFactory.LazyInstance.AttributeDao
                                                .FilterBackupSet(attribute0, new FilterBackup(FilterBackup.Type.Changed));
                                            attributeChanged = true;
                                            break;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                attribudteDeleted = true;
                            }
                            if (attributeChanged)
                            {
                                DAOFactory.LazyInstance.AttributeDao
                                    .FilterBackupSet(attribute, new FilterBackup(FilterBackup.Type.Changed));
                                DAOFactory.LazyInstance.AttributeDao
                                    .FilterBackupSet(attribute0, new FilterBackup(FilterBackup.Type.Changed));
                                // attributeAdded acts as the flag that this attribute differs,
                                // whether it changed or was deleted, and it is what sets
                                // entryChanged.
                                attributeAdded = true;
                            }
                            if (attribudteDeleted)
                            {
                                DAOFactory.LazyInstance.AttributeDao
                                    .FilterBackupSet(attribute, new FilterBackup(FilterBackup.Type.Deleted));
                                attributeAdded = true;
                            }
                            if (attributeAdded)
                            {
                                entryChanged = true;
                            }
                            else
                            {
                                // An unchanged attribute found in both backups has its backup1
                                // copy reset from Added to None. This leaves Added only on
                                // attributes that exist solely in backup1.
                                DAOFactory.LazyInstance.AttributeDao
                                    .FilterBackupSet(attribute0, new FilterBackup(FilterBackup.Type.None));
                            }
                        }
                    }
                    // Entry marks follow the attribute results: any differing attribute marks both
                    // copies Changed, otherwise the backup1 copy goes from Added back to None.
                    // Example: an entry present in both backups with mail [a] versus [b] ends up
                    // Changed in both, along with both mail attributes.
                    if (!entryDeleted)
                    {
                        if (entryChanged)
                        {
                            DAOFactory.LazyInstance.EntryDao
                                .FilterBackupSet(entry, new FilterBackup(FilterBackup.Type.Changed));
                            DAOFactory.LazyInstance.EntryDao
                                .FilterBackupSet(entry0, new FilterBackup(FilterBackup.Type.Changed));
                        }
                        else
                        {
                            DAOFactory.LazyInstance.EntryDao
                                .FilterBackupSet(entry0, new FilterBackup(FilterBackup.Type.None));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion
        #region Restore
        /// <summary>
        /// Queues one entry, not its subtree, the same way RestoreEntryAttributes(long) does. An
        /// unknown id reaches RestoreEntryProcess as null, and the resulting exception is logged
        /// and rethrown.
        /// </summary>
        public void RestoreEntry(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.Instance.EntryDao.RetrieveById(entryId);
                RestoreEntryProcess(entry);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Reuses the entry's existing RestoreItem when one exists. A newly created item is always
        /// saved, even if no attribute passes the filter, while an existing item is saved again
        /// only when SetAttribute returns true for at least one attribute. Example: for an already
        /// queued entry whose attributes are all rejected, the store is left untouched.
        /// </summary>
        protected void RestoreEntryProcess(Entry entry)
        {
            bool filterMatched = false;
            RestoreItem restoreItem = DAOFactory.Instance.RestoreItemDao.GetByEntryId(entry.Id);
            if (restoreItem == null)
            {
                restoreItem = new RestoreItem();
                restoreItem.BackupId = (entry.BackupId);
                restoreItem.EntryId = (entry.Id);
                filterMatched = true;
            }
            foreach (Attribute attribute in entry.Attributes)
            {
                if (restoreItem.SetAttribute(filterManager, entry, attribute))
                {
                    filterMatched = true;
                }
            }
            if (filterMatched)
            {
                DAOFactory.Instance.RestoreItemDao.SaveOrUpdate(restoreItem);
            }
        }

        /// <summary>
        /// Queues one attribute. A new RestoreItem for its entry is created when needed but, unlike
        /// in RestoreEntryProcess, is saved only if SetAttribute accepts the attribute. A missing
        /// attribute or entry makes the next property access throw, which is logged and rethrown.
        /// </summary>
        public void RestoreEntryAttribute(long attributeId)
        {
            try
            {
                Attribute attribute = DAOFactory.LazyInstance.AttributeDao.RetrieveById(attributeId);
                Entry entry = DAOFactory.LazyInstance.EntryDao.RetrieveById(attribute.EntryId);
                RestoreItem restoreItem = DAOFactory.Instance.RestoreItemDao.GetByEntryId(entry.Id);
                if (restoreItem == null)
                {
                    restoreItem = new RestoreItem();
                    restoreItem.BackupId = (entry.BackupId);
                    restoreItem.EntryId = (entry.Id);
                }
                if (restoreItem.SetAttribute(filterManager, entry, attribute))
                {
                    DAOFactory.Instance.RestoreItemDao.SaveOrUpdate(restoreItem);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Bulk form: the ids are turned into strings and handed to
        /// RestoreItemAttributeDao.AddAttributes in one call, without calling SetAttribute here.
        /// </summary>
        public void RestoreEntryAttribute(long[] attributeId)
        {
            try
            {
                List<String> idList = new List<String>();
                foreach (long id in attributeId)
                {
                    idList.Add(id.ToString());
                }
                DAOFactory.LazyInstance.RestoreItemAttributeDao.AddAttributes(idList);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Fetches the children before the entry is processed, then queues the entry and follows
        /// each child subtree depth first. A parent is therefore queued before its descendants.
        /// </summary>
        protected void RestoreEntryTreeProcess(Entry entry)
        {
            IList<Entry> childEntries = DAOFactory.Instance.EntryDao.SearchAllChildren(entry);
            RestoreEntryProcess(entry);
            foreach (Entry childEntry in childEntries)
            {
                RestoreEntryTreeProcess(childEntry);
            }
        }

        /// <summary>
        /// Queues the whole backup in one DAO call instead of walking the tree entry by entry.
        /// </summary>
        public void RestoreBackupTree(long backupId)
        {
            try
            {
                DAOFactory.Instance.RestoreItemDao.AddRestoreItemsByBackupId(backupId);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        /// <summary>
        /// Restores each entry returned by RetriveDelObjFromComp for the given compare type and
        /// backup, with its whole subtree. There is no try block, so errors reach the caller
        /// unlogged.
        /// </summary>
        public void RestoreCompareObjects(int CompType, object BackUpID)
        {
            foreach (Entry entry in DAOFactory.Instance.EntryDao.RetriveDelObjFromComp(CompType, BackUpID))
                RestoreEntryTreeProcess(entry);
        }

        public static String EntryPath(String domainController, String groupMemeber)
        {
            return "LDAP://" + domainController + "/" + groupMemeber;
        }

        /// <summary>
        /// Returns a new list on each call, holding the attribute names that fnClearAttributes
        /// resets on a live object before its stored values are restored.
        /// </summary>
        public ArrayList ClearingAttributes()
        {
            ArrayList attrsList = new ArrayList()
            {
                "physicalDeliveryOfficeName",
                "facsimileTelephoneNumber",
                "postOfficeBox",
                "department",
                "countryCode",
                "c",
                "l",
                "streetAddress",
                "postalCode",
                "displayName",
                "co",
                "memberOf",
                "member",
                "managedBy",
                "company",
                "otherHomePhone",
                "scriptPath",
                "profilePath",
                "description",
                "telephoneNumber",
                "wWWHomePage",
                "otherFacsimileTelephoneNumber",
                "userPrincipalName",
                "otherIpPhone",
                "msNPAllowDialin",
                "mail",
                "mobile",
                "otherMobile",
                "ipPhone",
                "homePhone",
                "pager",
                "sn",
                "st",
                "initials",
                "otherPager",
                "title",
                "givenName",
                "otherTelephone",
                "url",
                "accountExpires",
                "location",
                "street",
                "info",
                "msExchRequireAuthToSendTo",
                "msExchALObjectVersion",
                "msExchPoliciesIncluded",
                "delivContLength",
                "proxyAddresses",
                "legacyExchangeDN",
                "reportToOriginator",
                "homeMTA",
                "displayNamePrintable",
                "reportToOwner",
                "mailNickname",
                "textEncodedORAddress",
                "manager"
            };
            return attrsList;
        }
        /// <summary>
        /// Empties selected attributes of the live directory object for a stored entry, binding
        /// with the account credentials stored for the entry's branch. Only the listed object
        /// classes are changed: c, countryCode and accountExpires are set to 0, memberOf is cleared
        /// by removing the object from each group, and every other listed attribute present is set
        /// to null. Exceptions are logged and not rethrown, so a tree restore goes on with the next
        /// entry.
        /// </summary>
        public void fnClearAttributes(Entry entry)
        {
            try
            {
                ArrayList attrsList = this.ClearingAttributes();
                DirectoryEntry dirEntryGroup = null;
                ADDomainAccount accData = DAOFactory.LazyInstance.DomainAccountDao.RetrieveByBranchId(entry.BranchId);
                DirectoryEntry directoryEntry = new DirectoryEntry(entry.DN, accData.UserName, accData.Password);
                if (directoryEntry.SchemaClassName == "user" || directoryEntry.SchemaClassName == "computer" || directoryEntry.SchemaClassName == "group" || directoryEntry.SchemaClassName == "organizationalUnit" || directoryEntry.SchemaClassName == "volume" || directoryEntry.SchemaClassName == "contact" || directoryEntry.SchemaClassName == "site")
                {

                    System.DirectoryServices.PropertyCollection properties = directoryEntry.Properties;


                    foreach (string dirProperty in properties.PropertyNames)
                    {

                        if (attrsList.Contains(dirProperty))
                        {
                            if (properties[dirProperty].PropertyName == "c" || properties[dirProperty].PropertyName == "countryCode" || properties[dirProperty].PropertyName == "accountExpires")
                            {
                                properties[dirProperty].Value = 0;
                            }
                            else if (properties[dirProperty].PropertyName == "memberOf")
                            {
                                // memberOf is a back-link that the directory maintains from group
                                // membership, so the change is made on each group instead. The
                                // group's ADSI "remove" method is invoked with this object's path,
                                // and the group is committed straight away.
                                foreach (object adgroup in properties[dirProperty])
                                {
                                    String commandText = "remove";

                                    String Paramater = adgroup.ToString();
                                    dirEntryGroup = new DirectoryEntry(EntryPath(accData.DomainController, Paramater), accData.UserName, accData.Password);
                                    dirEntryGroup.Invoke(commandText, new object[] { directoryEntry.Path.ToString() });
                                    dirEntryGroup.CommitChanges();

                                }
                            }
                            else
                            {

                                properties[dirProperty].Value = null;



                            }
                        }
                    }

                }

                // Runs for every class; for classes outside the list no property was changed, so
                // the commit has nothing to write.
                directoryEntry.CommitChanges();

            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }

        }

        /// <summary>
        /// Clears each live object before queuing its restore, parent before children, so the
        /// restore later writes stored values onto emptied objects.
        /// </summary>
        protected void RestoreAllEntryTreeProcess(Entry entry)
        {
            IList<Entry> childEntries = DAOFactory.Instance.EntryDao.SearchAllChildren(entry);
            fnClearAttributes(entry);
            RestoreEntryProcess(entry);
            foreach (Entry childEntry in childEntries)
            {
                RestoreAllEntryTreeProcess(childEntry);
            }
        }
        /// <summary>
        /// Entry point for the clear-then-queue subtree restore; an unknown entryId is logged and
        /// rethrown, as in the other restore methods.
        /// </summary>
        public void RestoreAllEntryTree(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.Instance.EntryDao.RetrieveById(entryId);
                RestoreAllEntryTreeProcess(entry);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Queues the subtree without first clearing the live attributes.
        /// </summary>
        public void RestoreEntryTree(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.Instance.EntryDao.RetrieveById(entryId);
                RestoreEntryTreeProcess(entry);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Bulk subtree queuing: the ids are passed as strings to AddRestoreItemsByTreeEntryId, so
        /// the tree is expanded by the DAO rather than by RestoreEntryTreeProcess.
        /// </summary>
        public void RestoreEntryTree(long[] entryIds)
        {
            try
            {
                List<String> idList = new List<String>();
                foreach (long id in entryIds)
                {
                    idList.Add(id.ToString());
                }
                DAOFactory.LazyInstance.RestoreItemDao.AddRestoreItemsByTreeEntryId(idList);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Queues only this entry's attributes through RestoreEntryProcess; its children are not
        /// visited.
        /// </summary>
        public void RestoreEntryAttributes(long entryId)
        {
            try
            {
                Entry entry = DAOFactory.Instance.EntryDao.RetrieveById(entryId);
                RestoreEntryProcess(entry);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Bulk form that passes the ids as strings to AddRestoreItemsByEntryId in one call.
        /// </summary>
        public void RestoreEntryAttributes(long[] entryIds)
        {
            try
            {
                List<String> idList = new List<String>();
                foreach (long id in entryIds)
                {
                    idList.Add(id.ToString());
                }
                DAOFactory.LazyInstance.RestoreItemDao.AddRestoreItemsByEntryId(idList);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion

        #region DB
        /// <summary>
        /// Starts a restore session: deletes the queued attribute rows before the items they belong
        /// to, then resets the shared filterManager to its restore defaults. Calling it after
        /// entries are queued discards them, so it belongs before the Restore* queuing calls.
        /// </summary>
        public void RestoreBackupPrepare(long backupId)
        {
            try
            {
                DAOFactory.LazyInstance.RestoreItemAttributeDao.DeleteAll();
                DAOFactory.LazyInstance.RestoreItemDao.DeleteAll();
                filterManager.SetDefaultRestore();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Hands the queued restore to the service; returns true or, after logging, throws, so
        /// false is never returned.
        /// </summary>
        public bool RestoreBackupDoWork(long backupId, bool isRestoreAll)
        {
            try
            {
                ADInteractionService.DefaultInstance.RestoreBackupDoWork(backupId, isRestoreAll);
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// The restore lock, state and stop calls forward to the service in the same way as their
        /// backup and compare counterparts.
        /// </summary>
        public bool IsRestoreLocked()
        {
            try
            {
                return ADInteractionService.DefaultInstance.IsRestoreLocked();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        
        public WorkerState GetRestoreState()
        {
            try
            {
                return ADInteractionService.DefaultInstance.GetRestoreState();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }


        public void RestoreStop()
        {
            try
            {
                ADInteractionService.DefaultInstance.RestoreStop();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Looks up the branch's stored backups by objectGUID through RetrieveByObjectGUID.
        /// </summary>
        public IList<BackupData> BackupsGetByTombstone(long branchId, String objectGUID)
        {
            try
            {
                return DAOFactory.LazyInstance.BackupDataDao.RetrieveByObjectGUID(branchId, objectGUID);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        public Entry EntrySearchByBackupGuid(long backupId, string guid)
        {
            try
            {
                return DAOFactory.Instance.EntryDao.SearchByBackupGuid(backupId, guid);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Returns the whole log store as a DataTable.
        /// </summary>
        public DataTable LogGet()
        {
            try
            {
                return DAOFactory.Instance.LogDataDao.RetrieveAllDT();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Deletes every log record.
        /// </summary>
        public void LogClear()
        {
            try
            {
                DAOFactory.Instance.LogDataDao.DeleteAll();
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }

        /// <summary>
        /// Writes the size as a string value named Size under HKEY_LOCAL_MACHINE, creating the key
        /// when it is absent, then has the Logger reload its settings so the new value takes
        /// effect. Writing there needs administrative rights; an access error is logged and
        /// rethrown.
        /// </summary>
        public bool SetLogfileConfig(int size)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SYSTEM\LogFileSettings\ADRecovery"))
                {
                    key.SetValue("Size", size.ToString());
                }
                Logger.ReloadSettings();
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                throw;
            }
        }
        #endregion
    }
}
