/*
 * Wraps the shared Global.InteractionFacade for the web pages: it resolves and checks a domain's
 * LDAP path before saving an account, forwards schedule, backup, filter, restore, log and
 * worker-state calls, and fills ListBox controls with schedules, domain accounts and backups. The
 * Crypt and FilterManager instances are static, so every instance of the class shares them and
 * their state. Restore and compare calls take the filtered, compare or plain view of a backup,
 * chosen by the isFiltered and isCompare flags.
 */
using System;
using ADInteractionFacade;
using ADInteractionFacade.ActiveDirectory;
using ADInteractionFacade.Model;
using ADInteractionFacade.ModelNew;
using System.DirectoryServices;
using System.Web.UI.WebControls;
using ADInteractionFacade.Workers;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using ADInteractionManager.ActiveDirectory;
using Attribute = ADInteractionFacade.Model.Attribute;

/// <summary>
/// Summary description for ADWebDomainProcessor
/// </summary>
public class ADWebDomainProcessor
{
    /// <summary>
    /// Static, so one Crypt serves every ADWebDomainProcessor instance.
    /// </summary>
    private static Crypt crypt = new Crypt();
    /// <summary>
    /// Static and shared by all instances; FilterManagerReset and FilterManagerAttributeMatch both
    /// work on this one object.
    /// </summary>
    private static FilterManager filterManager = new FilterManager();

    public ADWebDomainProcessor()
    {
    }

    public void FilterManagerReset()
    {
        filterManager.SetDefaultRestore();
    }

    /// <summary>
    /// Finds the entry that owns the attribute through its EntryId, then asks the shared
    /// FilterManager to match that entry's DN together with the attribute name. fe and fa are
    /// whatever MatchEntry puts out, even when the result is false.
    /// </summary>
    public bool FilterManagerAttributeMatch(Attribute attribute, out FilterEntry fe, out FilterAttribute fa)
    {
        Entry entry = Global.InteractionFacade.EntryGetById(attribute.EntryId);
        if (filterManager.MatchEntry(entry.DN, attribute.Name, out fe, out fa))
        {
            return true;
        }
        return false;
    }

    public Crypt Crypt
    {
        get
        {
            return crypt;
        }
    }

    public string GetLdapPath(ADWebDomainAccount account)
    {
        return GetLdapPath(account.DomainName, account.DomainController, account.UserName, account.Password);
    }

    /// <summary>
    /// Reads the default naming context from the controller's RootDSE with the given credentials,
    /// turns it into a dotted domain name, and accepts it only if IsValidDomain matches it against
    /// domainName. Otherwise it throws ADWebException("Invalid Domain") and returns nothing.
    /// </summary>
    public string GetLdapPath(string domainName, string domainController, string userName, string password)
    {
        DirectoryEntry rootDE = new DirectoryEntry("LDAP://" + domainController + "/RootDSE", userName, password);
        string entryPath = string.Empty;
        // The RootDSE entry is disposed as soon as the naming context has been read.
        using (rootDE)
        {
            entryPath =   ADInteractionManager.ActiveDirectory.ADUtils.DefaultNamingContext(rootDE);
        }

        string[] dn = entryPath.Split(',');

        // Example: "DC=a,DC=b" loses its "DC=" prefixes to give "a,b", and the commas become dots,
        // giving "a.b", which is then compared with domainName.
        string remainedPath = entryPath.Replace("DC=", "").Replace(",", ".");
        string ldapPath = string.Empty;

        if (ADInteractionManager.ActiveDirectory.ADUtils.IsValidDomain(domainName, remainedPath) == true)
        {
            // The LDAP path is built from the controller and the full naming context, not from the
            // dotted name.
            ldapPath = ADInteractionManager.ActiveDirectory.ADUtils.EntryPath(domainController, entryPath);
            ADInteractionManager.ActiveDirectory.ADUtils.IsValidEntry(ldapPath, userName, password);
        }
        else
        {
            throw new ADWebException("Invalid Domain");
        }
        return ldapPath;
    }

    public void DomainAccountSaveOrUpdate(ADWebDomainAccount account)
    {
        // The path is resolved first, so an invalid domain throws here and nothing is saved.
        account.LdapPath = GetLdapPath(account);
        // The Id returned by the facade is written back to the account, so a newly saved account
        // gets its id.
        account.Id = Global.InteractionFacade.DomainAccountSaveOrUpdate(account.Id, account.BranchId, account.DomainName, account.DomainController, account.LdapPath, account.UserName, account.Password, account.Description).Id;
    }

    public ADWebDomainAccounts DomainAccountsGet()
    {
        return new ADWebDomainAccounts(Global.InteractionFacade.DomainAccountsGet());
    }

    public MailConfigs SMTPGet()
    {
        return new MailConfigs((IList<MailConfig>)Global.InteractionFacade.SMTPGET());
    }

    public ADWebDomainAccount DomainAccountGetByDomainId(long domainId)
    {
        return new ADWebDomainAccount(Global.InteractionFacade.DomainAccountGetByDomainId(domainId));
    }

    public ADWebDomainAccount DomainAccountGetByBranchId(long branchId)
    {
        return new ADWebDomainAccount(Global.InteractionFacade.DomainAccountGetByBranchId(branchId));
    }

    public void DomainAccountDelete(ADWebDomainAccount account)
    {
        Global.InteractionFacade.DomainAccountDelete(account.Id);
    }

    public ADWebSchedules SchedulesGet(ADWebDomainAccount account)
    {
        return new ADWebSchedules(Global.InteractionFacade.SchedulesGetByBranchId(account.BranchId));
    }

    public ADWebScheduleEntry ScheduleGet(long scheduleId)
    {
        return new ADWebScheduleEntry(Global.InteractionFacade.ScheduleGet(scheduleId));
    }

    public void ScheduleSaveOrUpdate(ADWebScheduleEntry schedule)
    {
        // Only the date part of StartTime is stored; any time of day is dropped.
        schedule.Id = Global.InteractionFacade.ScheduleSaveOrUpdate(schedule.Id, schedule.BranchId, schedule.Description, schedule.StartTime.Date, schedule.RepeatCount, schedule.RepeatIntervalHours).Id;
    }

    public void ScheduleDelete(long scheduleId)
    {
        Global.InteractionFacade.ScheduleDelete(scheduleId);
    }

    public BackupData BackupGetById(long backupId)
    {
        return Global.InteractionFacade.BackupGetById(backupId);
    }

    /// <summary>
    /// isFiltered picks the filtered backup list for the account's branch; otherwise the full list
    /// for that branch is returned.
    /// </summary>
    public IList<BackupData> BackupsGet(ADWebDomainAccount account, bool isFiltered)
    {
        if(isFiltered) {
            return Global.InteractionFacade.BackupsGetByBranhIdFilter(account.BranchId);
        }

        return Global.InteractionFacade.BackupsGetByBranhId(account.BranchId);
    }

    public void BackupDeleteById(long backupId)
    {
        Global.InteractionFacade.BackupDeleteById(backupId);
    }

    public bool BackupToStreamById(long backupId, int DomainID)
    {
        return Global.InteractionFacade.BackupToStreamById(backupId, DomainID);
    }

  
    /// <summary>
    /// Passes straight to BackupFromBuffer, which calls the facade's BackupFromStream with the same
    /// branch id.
    /// </summary>
    public void BackupFromStream(long branchId)
    {
        BackupFromBuffer(branchId);
    }
   public void BackupFromBuffer(long branchId)
    {
        Global.InteractionFacade.BackupFromStream(branchId);
    }
   
    


    /// <summary>
    /// Rebuilds the list from scratch with one item per schedule of the account's branch, marking
    /// the schedule whose Id equals selection.Id.
    /// </summary>
    public void UpdateSchedulesListBox(ListBox listBox, ADWebDomainAccount account, ListBoxSelection selection)
    {
        ADWebSchedules schedules = SchedulesGet(account);
        listBox.Items.Clear();

        foreach (ADWebScheduleEntry scheduleEntry in schedules)
        {
            showScheduleEntry(listBox, -1, scheduleEntry, selection);
        }

        // The saved index is applied only when it is below the number of rebuilt items, so a stale
        // index from a longer list is skipped.
        if (selection.Index < listBox.Items.Count)
        {
            listBox.SelectedIndex = selection.Index;
        }
    }

    /// <summary>
    /// A negative index appends a new item. Any other index rewrites only the Text of the item
    /// already at that position and keeps that item's Value.
    /// </summary>
    protected void showScheduleEntry(ListBox listBox, int index, ADWebScheduleEntry scheduleEntry, ListBoxSelection selection)
    {
        string strFormat = "";

        if (scheduleEntry.Id == selection.Id)
        {
            strFormat = "* ";
        }

        // The text shows the start date, the repeat interval in hours and the description.
        strFormat += string.Format("{0:g} Repeat (Hours={2:d}) {3}", scheduleEntry.StartTime.Date, scheduleEntry.RepeatCount, scheduleEntry.RepeatIntervalHours, scheduleEntry.Description);
        ListItem item = new ListItem(strFormat);
        item.Value = scheduleEntry.Id.ToString();
        if (index < 0)
        {
            listBox.Items.Add(item);
        }
        else
        {
            listBox.Items[index].Text = item.Text;
        }
    }

    /// <summary>
    /// Lists every domain account and uses the same selection rules as UpdateSchedulesListBox.
    /// </summary>
    public void UpdateDomainsListBox(ListBox listBox, ListBoxSelection selection)
    {
        ADWebDomainAccounts accounts = DomainAccountsGet();
        listBox.Items.Clear();

        foreach (ADWebDomainAccount account in accounts)
        {
            showDomainAccount(listBox, -1, account, selection);
        }

        if (selection.Index < listBox.Items.Count)
        {
            listBox.SelectedIndex = selection.Index;
        }
    }

    /// <summary>
    /// Marks the account with "* " when its Id equals selection.Id. A negative index appends, and
    /// any other index overwrites that item's text.
    /// </summary>
    protected void showDomainAccount(ListBox listBox, int index, ADWebDomainAccount account, ListBoxSelection selection)
    {
        string strFormat = "";

        if (account.Id == selection.Id)
        {
            strFormat = "* ";
        }

        strFormat += account.ToDisplayString();
        ListItem item = new ListItem(strFormat);
        item.Value = account.Id.ToString();
        if (index < 0)
        {
            listBox.Items.Add(item);
        }
        else
        {
            listBox.Items[index].Text = item.Text;
        }
    }

    /// <summary>
    /// Returns true only when every listed backup is complete, and also when there are no backups,
    /// so a caller can tell whether any backup is still processing.
    /// </summary>
    public bool UpdateBackupsListBox(ListBox listBox, ADWebDomainAccount account, ListBoxSelection selection)
    {
        // return complete
        bool bComplete = true;

        IList<BackupData> backups = BackupsGet(account, false);
        listBox.Items.Clear();

        foreach (BackupData backup in backups)
        {
            // &= does not short-circuit, so every backup is still added after an incomplete one is
            // found.
            bComplete &= showBackup(listBox, -1, backup, selection);
        }

        if (selection.Index < listBox.Items.Count)
        {
            listBox.SelectedIndex = selection.Index;
        }

        return bComplete;
    }

    /// <summary>
    /// Incomplete backups get " Processing..." added to their text. The return value is the
    /// backup's IsComplete flag, which feeds the caller's running result.
    /// </summary>
    protected bool showBackup(ListBox listBox, int index, BackupData backup, ListBoxSelection selection)
    {
        string strFormat = "";

        if (backup.Id == selection.Id)
        {
            strFormat = "* ";
        }

        strFormat += backup.ToDisplayString();
        if (backup.IsComplete == false)
        {
            strFormat += " Processing...";
        }

        ListItem item = new ListItem(strFormat);
        item.Value = backup.Id.ToString();
        if (index < 0)
        {
            listBox.Items.Add(item);
        }
        else
        {
            listBox.Items[index].Text = item.Text;
        }

        return backup.IsComplete;
    }
   /// <summary>
   /// In the filtered and plain views, keeps only entries whose SchemaClassName contains
   /// "domainDNS". In the compare view it returns the facade's list as is, with no filtering.
   /// </summary>
   public IList<Entry> BackupGetChildEntrieswithFilter(long backupId, bool isFiltered, bool isCompare)
    {
          IList<Entry> entries;
        if (isFiltered)
        {
            entries = Global.InteractionFacade.RetrieveEntriesFromBackupFilter(backupId);
        }
        else if (isCompare)
        {
            return Global.InteractionFacade.RetrieveEntriesFromBackupCompare(backupId);
        }
        else
        {
            // The plain view is fetched with false for the last argument, unlike
            // BackupGetChildEntries, which passes isDomainOnly.
            entries = Global.InteractionFacade.RetrieveEntriesFromBackup(backupId, false);
        }

       IList <Entry> container = new List<Entry>();

        if (entries.Count > 0)
        {
            foreach (Entry entry in entries)
            {
               
                if (entry.SchemaClassName.Contains("domainDNS")) 
                {
                    container.Add(entry);
                }
                else 
                {
                    continue;
                }
 
            }
        }

        return container;
    }
    /// <summary>
    /// Returns at most one entry, the first one in whichever view the flags pick, to serve as the
    /// tree root. An empty view gives an empty list.
    /// </summary>
    public IList<Entry> BackupGetChildEntries(long backupId, bool isFiltered, bool isCompare, bool isDomainOnly)
    {
        IList<Entry> entries;
        if (isFiltered)
        {
            entries = Global.InteractionFacade.RetrieveEntriesFromBackupFilter(backupId);
        }
        else if (isCompare)
        {
            // the compare view holds every entry of the backup in no set order: the root is its domain entry
            entries = new List<Entry>(Global.InteractionFacade.RetrieveEntriesFromBackupCompare(backupId)).FindAll(e => e.SchemaClassName == "domainDNS");
        }
        else
        {
            // isDomainOnly reaches the facade only in the plain view; the filtered and compare
            // views ignore it.
            entries = Global.InteractionFacade.RetrieveEntriesFromBackup(backupId, isDomainOnly);
        }

        IList<Entry> container = new List<Entry>();

        if (entries.Count > 0)
        {
               // Only the first entry is kept; any others in the view are dropped.
               container.Add(entries[0]);
        }

        return container;
    }

    /// <summary>
    /// isFiltered is checked before isCompare, so the filtered view wins when both flags are set.
    /// EntryGetAttributesWithValues uses the same order.
    /// </summary>
    public IList<Entry> EntryGetChildEntries(long entryId, bool isFiltered, bool isCompare)
    {
        if (isFiltered)
        {
            return Global.InteractionFacade.RetrieveChildEntriesFilter(entryId);
        }

        if (isCompare)
        {
            return Global.InteractionFacade.RetrieveChildEntriesCompare(entryId);
        }

        return Global.InteractionFacade.RetrieveChildEntries(entryId);
    }

    public IList<Attribute> EntryGetAttributesWithValues(long entryId, bool isFiltered, bool isCompare)
    {
        if (isFiltered)
        {
            return Global.InteractionFacade.EntryGetAttributesWithValuesFilter(entryId);
        }

        if (isCompare)
        {
            return Global.InteractionFacade.EntryGetAttributesWithValuesCompare(entryId);
        }

        return Global.InteractionFacade.EntryGetAttributesWithValues(entryId);
    }

    public void RestoreDomainTree(long domainId)
    {
    }

    public void RestoreBackupTree(long backupId)
    {
        Global.InteractionFacade.RestoreBackupTree(backupId);
    }
    public void RestoreCompareObjects(int type, object backUpID)
    {
        Global.InteractionFacade.RestoreCompareObjects(type, backUpID);
    }
    public void RestoreAllEntryTree(long entryId)
    {
        Global.InteractionFacade.RestoreAllEntryTree(entryId);
    }
    public void RestoreEntryTree(long entryId)
    {
        Global.InteractionFacade.RestoreEntryTree(entryId);
    }

    /// <summary>
    /// Array overload; the ids are passed to the facade together in one call, as are those of the
    /// other array overloads below.
    /// </summary>
    public void RestoreEntryTree(long[] entryId)
    {
        Global.InteractionFacade.RestoreEntryTree(entryId);
    }

    public void RestoreEntry(long entryId)
    {
        Global.InteractionFacade.RestoreEntry(entryId);
    }

    public void RestoreEntryAttributes(long entryId)
    {
        Global.InteractionFacade.RestoreEntryAttributes(entryId);
    }

    public void RestoreEntryAttributes(long[] entryId)
    {
        Global.InteractionFacade.RestoreEntryAttributes(entryId);
    }

    public void RestoreEntryAttribute(long attributeId)
    {
        Global.InteractionFacade.RestoreEntryAttribute(attributeId);
    }

    public void RestoreEntryAttribute(long[] attributeId)
    {
        Global.InteractionFacade.RestoreEntryAttribute(attributeId);
    }

    public void FilterReset()
    {
        Global.InteractionFacade.FilterReset();
    }

    public void FilterApply(long backupId, string entryClass, string entryDn, string entryGpo, string attributeName, string attributeValue)
    {
        Global.InteractionFacade.FilterApply(backupId, entryClass, entryDn, entryGpo, attributeName, attributeValue);
    }

    public void FilterBackupApply(long backupId0, long backupId1)
    {
        Global.InteractionFacade.FilterBackupApply(backupId0, backupId1);
    }
    public void FilterBackupApply(long backupId0, long backupId1, long backupType)
    {
        Global.InteractionFacade.FilterBackupApply(backupId0, backupId1, backupType);
    }

    /// <summary>
    /// Looks up the account's branch and lists deleted entries using the branch's URL and
    /// credentials.
    /// </summary>
    public IList<Entry> TombstoneEntriesGet(ADWebDomainAccount account)
    {
        Branch branch = Global.InteractionFacade.GetBranch(account.BranchId);
        IList<Entry> entries = Global.InteractionFacade.RetrieveDeletedEntries(branch.Url, branch.UserName, branch.Password);
        return entries;
    }

    /// <summary>
    /// The domain id is turned into its account's branch, and backups are searched by that branch
    /// and the entry's ObjectGUID.
    /// </summary>
    public IList<BackupData> BackupsGetByTombstone(long domainId, Entry entry)
    {
        ADWebDomainAccount account = DomainAccountGetByDomainId(domainId);
        IList<BackupData> backups = Global.InteractionFacade.BackupsGetByTombstone(account.BranchId, entry.ObjectGUID);
        return backups;
    }

    public Entry EntrySearchByBackupGuid(long backupId, string guid)
    {
        Entry entry = Global.InteractionFacade.EntrySearchByBackupGuid(backupId, guid);
        return entry;
    }

    /// <summary>
    /// A null or empty dn falls back to the branch URL. The branch's credentials and domain name go
    /// to the facade, along with the lastest flag.
    /// </summary>
    public void RestoreEntryTombstone(long domainId, string name, string dn, bool lastest)
    {
        ADWebDomainAccount account = DomainAccountGetByDomainId(domainId);
        Branch branch = Global.InteractionFacade.GetBranch(account.BranchId);

        if (string.IsNullOrEmpty(dn))
        {
            dn = branch.Url;
        }

        Global.InteractionFacade.RestoreEntry(dn, name, branch.UserName, branch.Password, lastest, branch.DomainName);
    }

    /// <summary>
    /// Same restore with no name passed.
    /// </summary>
    public void RestoreEntryTombstone(long domainId, string dn, bool lastest)
    {
        RestoreEntryTombstone(domainId, null, dn, lastest);
    }

    public void RestoreBackupPrepare(long backupId)
    {
        Global.InteractionFacade.RestoreBackupPrepare(backupId);
    }

    /// <summary>
    /// Defaults isRestoreAll to false.
    /// </summary>
    public bool RestoreBackupDoWork(long backupId)
    {
        return RestoreBackupDoWork(backupId, false);
    }

    public bool RestoreBackupDoWork(long backupId, bool isRestoreAll)
    {
        return Global.InteractionFacade.RestoreBackupDoWork(backupId, isRestoreAll);
    }

    public DataTable LogGet()
    {
        return Global.InteractionFacade.LogGet();
    }

    public void LogClear()
    {
        Global.InteractionFacade.LogClear();
    }

    public bool IsBackupLocked()
    {
        return Global.InteractionFacade.IsBackupLocked();
    }

    public bool IsCompareLocked()
    {
        return Global.InteractionFacade.IsCompareLocked();
    }

    public CompareData GetCompareResults()
    {
        return Global.InteractionFacade.GetCompareResults();
    }

    public bool IsRestoreLocked()
    {
        return Global.InteractionFacade.IsRestoreLocked();
    }

    public WorkerState GetBackupState()
    {
        return Global.InteractionFacade.GetBackupState();
    }
    public WorkerState GetCompareState()
    {
        return Global.InteractionFacade.GetCompareState();
    }
    public WorkerState GetRestoreState()
    {
        return Global.InteractionFacade.GetRestoreState();
    }

    public void BackupStop()
    {
        Global.InteractionFacade.BackupStop();
    }

    public void RestoreStop()
    {
        Global.InteractionFacade.RestoreStop();
    }


    /// <summary>
    /// True when any saved account's DomainController equals controller exactly; string == compares
    /// ordinally and is case-sensitive.
    /// </summary>
    public bool IsDomainExist(string controller)
    {
        ADWebDomainAccounts accounts = DomainAccountsGet();

        foreach (ADWebDomainAccount account in accounts)
        {
           if (account.DomainController.ToString() == controller.ToString())
               return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the same MailConfigs as SMTPGet.
    /// </summary>
    public MailConfigs SMTPDetais()
    {
      MailConfigs  configs = SMTPGet();
      return configs;
    }

    public int getDownloadStatus()
    {
        return Global.InteractionFacade.DownloadStatus;
    }
}
