/*
 * Declares the one contract through which callers reach branches, backups, directory entries and
 * their attributes, domain accounts, schedules, filters, restores, mail, automation and log
 * settings. Most items are addressed by long ids, and branch ids taken by one member are of the
 * same type that CreateBranch returns. Long-running backup, compare and restore work each has a
 * lock check, a WorkerState getter and, for backup and restore, a stop call, so callers can poll
 * progress separately from starting work.
 */
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using System;
using System.Collections.Generic;

namespace ADInteractionFacade
{
    public interface IInteractionFacade
    {
        CompareData GetCompareResults();
        /// <summary>
        /// Returns a long, the same id type that GetBranch, BackupBranch, DeleteBranch and the
        /// branch-keyed queries accept.
        /// </summary>
        long CreateBranch(string domainName, string domainController, string url, string userName, string password);
        IList<Branch> GetBranches();
        Branch GetBranch(long branchId);
        bool LoginToSystem(string username, string password);
        bool ChangePassword(string username, string oldPassword,string newPassword);
        bool ConfigPassword(string newPassword);
        /// <summary>
        /// Every setting arrives as a string, including the SSL flag and port number, so any
        /// parsing into bool or int is left to the implementation.
        /// </summary>
        bool ConfigEmail(string SMTP, string FromAddress, string Toaddress,string Authenticate,string Username,string Password,string BackupcreatStatus,string BackupDeleteStatus,string useSSL, string portNo);
        /// <summary>
        /// Entries can be restored either by DN with domain credentials here, or by id through the
        /// overload taking a long.
        /// </summary>
        void RestoreEntry(string entryDN, string Name, string username, string password, bool lastest, string DomainName);
        void RestoreEntryFromBackup(long backupId, string entryDn);
        void BackupBranch(long branchId);
        bool IsBackupLocked();
        bool IsCompareLocked();
        WorkerState GetBackupState();
        WorkerState GetCompareState();
        void BackupStop();
        IList<Entry> RetrieveDeletedEntries(string rootDn, string username, string password);
        IList<Entry> RetrieveChildEntries(long entryId);
        IList<Entry> RetrieveChildEntriesFilter(long entryId);
        IList<Entry> RetrieveChildEntriesCompare(long entryId);
        IList<BackupData> RetrieveBackups(string rootDn);
        IList<BackupData> RetrieveBackups();
        /// <summary>
        /// The default of false is fixed into each caller's compiled call, so changing it needs
        /// callers to be recompiled to take effect.
        /// </summary>
        IList<Entry> RetrieveEntriesFromBackup(long backupId, bool isDomainOnly=false);
        IList<Entry> RetrieveEntriesFromBackupFilter(long backupId);
        IList<Entry> RetrieveEntriesFromBackupCompare(long backupId);
        Entry EntryGetById(long entryId);
        IList<Model.Attribute> EntryGetAttributesWithValues(long entryId);
        IList<Model.Attribute> EntryGetAttributesWithValuesFilter(long entryId);
        IList<Model.Attribute> EntryGetAttributesWithValuesCompare(long entryId);
        bool CheckBranchForDeleteion(long branchId);
        void DeleteBranch(long branchId);
        BackupData BackupGetById(long backupId);
        IList<BackupData> BackupsGetByBranhId(long branchId);
        IList<BackupData> BackupsGetByBranhIdFilter(long branchId);
        void BackupDeleteById(long backupId);
        /// <summary>
        /// Takes the domain id as an int, while other domain ids here are long, so a caller holding
        /// a long must narrow it.
        /// </summary>
        bool BackupToStreamById(long backupId, int DomainID);
        void BackupFromStream(long branchId);
        ADDomainAccounts DomainAccountsGet();
        MailConfigs SMTPGET();
        ADDomainAccount DomainAccountGetByDomainId(long domainId);
        ADDomainAccount DomainAccountGetByBranchId(long branchId);
        ADDomainAccount DomainAccountSaveOrUpdate(long id, long branchId, string domainName, string domainController, string url, string userName, string password,string description);
        void DomainAccountDelete(long domainId);
        ADSchedules SchedulesGetByBranchId(long branchId);
        ADScheduleEntry ScheduleGet(long scheduleId);
        ADScheduleEntry ScheduleSaveOrUpdate(long id, long branchId, string description, DateTime dateTime, int repeatCount, int repeatIntervalHours);
        void ScheduleDelete(long scheduleId);
        void FilterApply(long backupId, string entryClass, string entryDn, string entryGpo, string attributeName, string attributeValue);
        void FilterReset();
        void FilterBackupApply(long backupId0, long backupId1);
        /// <summary>
        /// Adds a long backupType to the two-backup overload.
        /// </summary>
        void FilterBackupApply(long backupId0, long backupId1, long backupType);
        void RestoreBackupTree(long backupId);
        void RestoreEntryTree(long entryId);
        /// <summary>
        /// Array overloads here and below let one call cover several ids.
        /// </summary>
        void RestoreEntryTree(long[] entryId);
        void RestoreAllEntryTree(long entryId);
        void RestoreEntry(long entryId);
        void RestoreEntryAttributes(long entryId);
        void RestoreEntryAttributes(long[] entryId);
        void RestoreEntryAttribute(long attributeId);
        void RestoreEntryAttribute(long[] attributeId);

        string AutomationSettings(Automation Entry);
        Automation getAutomationSettings();

        void RestoreBackupPrepare(long backupId);
        bool RestoreBackupDoWork(long backupId, bool isRestoreAll);
        /// <summary>
        /// Restore mirrors backup with a lock check, a state getter and a stop call.
        /// </summary>
        bool IsRestoreLocked();
        WorkerState GetRestoreState();
        void RestoreStop();

        IList<BackupData> BackupsGetByTombstone(long branchId,string objectGUID);

        Entry EntrySearchByBackupGuid(long backupId, string guid);
        /// <summary>
        /// Because backUpId is typed object, any boxed value compiles, and checking its type falls
        /// to the implementation.
        /// </summary>
        void RestoreCompareObjects(int type, object backUpId);

        System.Data.DataTable LogGet();

        void LogClear();

        /// <summary>
        /// Sets the log file's maximum size (MB) in the Logger's settings and makes the Logger use it.
        /// </summary>
        bool SetLogfileConfig(int size);

        /// <summary>
        /// Read-only from this contract, so only an implementation can change the value.
        /// </summary>
        int DownloadStatus { get; }
    }
}
