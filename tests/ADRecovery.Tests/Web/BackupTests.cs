/*
 * Drives the running site's backup pages with a logged-in LoginTests client, and the service
 * through the remoting facade. It then reads what the backups stored straight from the service's
 * DAOs. Backups are started, stopped and deleted through form posts, and polled through the page's
 * timer postback. BackUp and WaitUntilUnlocked serialise the tests around the service's single
 * backup lock, so a test never asks for a backup while another one runs.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Web
{
    /// <summary>
    /// Backup now, stop, deletion and removal of old backups on the running site (scripts/start.sh), against the Samba DC;
    /// what a backup stored is read back through the service's DAOs.
    /// </summary>
    [TestClass]
    public class BackupTests
    {
        /// <summary>
        /// Prefix of the server control names in the page's content placeholder; form field names
        /// are built from it.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        LoginTests web = new LoginTests();
        IInteractionFacade facade = FacadeRemotingTests.Facade;
        /// <summary>
        /// Reads stored entries, attributes and values directly, bypassing the facade, to check
        /// what a backup wrote.
        /// </summary>
        DAOFactory dao = DAOFactory.LazyInstance;

        [ClassInitialize]
        public static void StartSite(TestContext context)
        {
            LoginTests.StartSite(context);
        }

        internal static void WaitUntilUnlocked()
        {
            // Polls once a second for at most 180 tries, about three minutes, then returns whether
            // or not the lock is gone.
            for (int i = 0; i < 180 && FacadeRemotingTests.Facade.IsBackupLocked(); i++) Thread.Sleep(1000);
        }

        /// <summary>
        /// Backs the branch up through the facade and returns the new complete backup; a backup asked for
        /// while another one runs is not made, so it asks again.
        /// </summary>
        internal static BackupData BackUp(long branchId)
        {
            IInteractionFacade facade = FacadeRemotingTests.Facade;
            // Highest backup id of the branch so far, or 0 when it has none, so any backup made
            // from here on has a larger id.
            long before = facade.BackupsGetByBranhId(branchId).Select(b => b.Id).DefaultIfEmpty(0).Max();
            // Each pass first waits for the lock, then looks for a complete backup newer than
            // before. It asks for a new backup only when it finds none, for at most ten passes.
            for (int i = 0; i < 10; i++)
            {
                WaitUntilUnlocked();
                // Ordered by id, the earliest complete backup after before is the one this call
                // caused. For example, with before 5 and a new backup 6, the second pass returns
                // 6.
                BackupData made = facade.BackupsGetByBranhId(branchId).Where(b => b.Id > before && b.IsComplete).OrderBy(b => b.Id).FirstOrDefault();
                if (made != null)
                {
                    return made;
                }
                facade.BackupBranch(branchId);
                // The pause lets the service begin the requested backup, so the next pass's
                // WaitUntilUnlocked waits for it to finish.
                Thread.Sleep(2000);
            }
            Assert.Fail("no backup of branch " + branchId);
            return null;
        }

        [TestMethod]
        public void BackupOfTheDomainStoresEveryEntryAsTheDirectoryGivesIt()
        {
            ADDomainAccount account = DomainsTests.TestDomain();
            string to = "b" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@adr.test";
            facade.ConfigEmail("127.0.0.1", "adr@adr.test", to, "No", "", "", "Yes", "No", "No", Environment.GetEnvironmentVariable("ADR_SMTP_PORT") ?? "2525");
            WaitUntilUnlocked();
            web.Login("admin", "admin", out Uri landed);

            string page = Poll(Start(web.Get("BackupDomains.aspx"), account), "was created successfully");

            // The backup with the highest id is taken as the one the page just created.
            BackupData backup = facade.BackupsGetByBranhId(account.BranchId).OrderBy(b => b.Id).Last();
            Assert.IsTrue(backup.IsComplete);
            // Selecting the domain through a listBoxDomains postback fills its backup list, where
            // the new backup's display string must appear.
            page = web.Post("Domains.aspx", web.Get("Domains.aspx"), new Dictionary<string, string> { { "__EVENTTARGET", P + "listBoxDomains" }, { P + "listBoxDomains", account.Id.ToString() } }, out landed);
            StringAssert.Contains(page, ">" + backup.ToDisplayString() + "<");

            // every entry of the domain, configuration and schema partitions, under the GUID the directory gives
            IList<Entry> entries = dao.EntryDao.RetrieveByBackup(backup);
            string[] partitions = { Samba.BaseDn, "CN=Configuration," + Samba.BaseDn, "CN=Schema,CN=Configuration," + Samba.BaseDn };
            // AreEquivalent compares as multisets, so a missing, extra or duplicated GUID across
            // the three partitions fails the test.
            CollectionAssert.AreEquivalent(partitions.SelectMany(DirectoryGuids).ToList(), entries.Select(e => e.ObjectGUID).ToList());
            Entry administrator = entries.Single(e => e.DN == "LDAP://127.0.0.1/CN=Administrator,CN=Users," + Samba.BaseDn);
            ADInteractionFacade.Model.Attribute name = dao.AttributeDao.RetrieveByEntry(administrator).Single(a => a.Name.Equals("sAMAccountName", StringComparison.OrdinalIgnoreCase));
            Assert.AreEqual("Administrator", dao.AttributeValueDao.RetrieveByAttribute(name).Single().Value);
            // and the backup-created mail
            Assert.IsTrue(System.IO.Directory.GetFiles(DomainsTests.Maildir()).Any(f => File.ReadAllText(f).Contains("To: " + to)));
        }

        [TestMethod]
        public void StopDuringABackupLeavesNoHalfBackup()
        {
            ADDomainAccount account = DomainsTests.TestDomain();
            WaitUntilUnlocked();
            long[] before = facade.BackupsGetByBranhId(account.BranchId).Select(b => b.Id).ToArray();
            web.Login("admin", "admin", out Uri landed);

            string page = Start(web.Get("BackupDomains.aspx"), account);
            // Stop is posted right after the backup starts, before the first poll.
            page = web.Post("BackupDomains.aspx", page, new Dictionary<string, string> { { P + "stopBtn.x", "2" }, { P + "stopBtn.y", "2" } }, out landed);
            Poll(page, "was stopped");
            WaitUntilUnlocked();

            // The set of backup ids is unchanged, so the stopped backup left no row of its own.
            CollectionAssert.AreEquivalent(before, facade.BackupsGetByBranhId(account.BranchId).Select(b => b.Id).ToArray());
            // The id the service's backup state still reports must have no stored entries either.
            Assert.AreEqual(0, dao.EntryDao.RetrieveByBackup(new BackupData { Id = facade.GetBackupState().BackupId }).Count);
        }

        [TestMethod]
        public void DeletingABackupRemovesItsRows()
        {
            ADDomainAccount account = DomainsTests.TestDomain();
            BackupData backup = BackUp(account.BranchId);
            web.Login("admin", "admin", out Uri landed);

            // The first post selects the domain so its backup list is filled; the second posts the
            // list selections with the delete image button.
            string page = web.Post("Domains.aspx", web.Get("Domains.aspx"), new Dictionary<string, string> { { "__EVENTTARGET", P + "listBoxDomains" }, { P + "listBoxDomains", account.Id.ToString() } }, out landed);
            page = web.Post("Domains.aspx", page, new Dictionary<string, string> { { P + "listBoxDomains", account.Id.ToString() }, { P + "listBoxBackups", backup.Id.ToString() },
                { P + "buttonDeleteBackup.x", "2" }, { P + "buttonDeleteBackup.y", "2" } }, out landed);

            StringAssert.Contains(page, "Backup #" + backup.Id + " ");
            StringAssert.Contains(page, " backup is done");
            Assert.IsFalse(facade.BackupsGetByBranhId(account.BranchId).Any(b => b.Id == backup.Id));
            Assert.AreEqual(0, dao.EntryDao.RetrieveByBackup(backup).Count);
        }

        /// <summary>
        /// Automation by count N keeps the first backup (the baseline) and the newest, N in all, before it adds the next.
        /// </summary>
        [TestMethod]
        public void KeepingTwoBackupsRemovesTheOldestButTheBaseline()
        {
            // a branch of the CN=Users container only, so each backup takes a moment
            ADDomainAccount account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "localhost", "LDAP://127.0.0.1/CN=Users," + Samba.BaseDn, Samba.User, Samba.Password, "users");
            // Settings are saved here and restored in finally, so the count limit set below does
            // not reach other tests.
            Automation before = facade.getAutomationSettings();
            try
            {
                // Three backups are made before the limit exists, so none of them is removed yet.
                BackupData first = BackUp(account.BranchId), second = BackUp(account.BranchId), third = BackUp(account.BranchId);
                facade.AutomationSettings(new Automation { Count = 2, ForCount = true, IsShedule = true });

                BackupData fourth = BackUp(account.BranchId);

                // After the fourth backup, the first (the baseline), third and fourth remain; the
                // second is gone along with its entries.
                CollectionAssert.AreEquivalent(new[] { first.Id, third.Id, fourth.Id }, facade.BackupsGetByBranhId(account.BranchId).Select(b => b.Id).ToArray());
                Assert.AreEqual(0, dao.EntryDao.RetrieveByBackup(second).Count);
            }
            finally
            {
                facade.AutomationSettings(before);
                facade.DomainAccountDelete(account.Id);
            }
        }

        /// <summary>
        /// An entry whose name holds an escaped comma (surname first) is stored under its container.
        /// </summary>
        [TestMethod]
        public void EntryWithCommaInItsNameIsStoredUnderItsParent()
        {
            // The backslash escapes the comma inside the CN, so the comma is part of the name, not
            // a separator of the DN.
            DirectoryEntry user = Samba.Entry("CN=Users," + Samba.BaseDn).Children.Add("CN=adr-b-Doe\\, " + Guid.NewGuid().ToString("N").Substring(0, 8), "user");
            user.CommitChanges();
            ADDomainAccount account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "localhost", "LDAP://127.0.0.1/CN=Users," + Samba.BaseDn, Samba.User, Samba.Password, "users");
            try
            {
                BackupData backup = BackUp(account.BranchId);

                Entry entry = dao.EntryDao.RetrieveByBackup(backup).Single(e => e.ObjectGUID == user.Guid.ToString());
                // The parent must be the Users container, which shows the stored DN was not split
                // at the escaped comma.
                Assert.AreEqual("LDAP://127.0.0.1/CN=Users," + Samba.BaseDn, entry.ParentDN);
            }
            finally
            {
                facade.DomainAccountDelete(account.Id);
                user.Parent.Children.Remove(user);
            }
        }

        // ticks BackupDomains' timer until the message says the text
        string Poll(string page, string text)
        {
            // At most 90 ticks two seconds apart, about three minutes. The text must appear in the
            // msgLabel element's content, before any following tag.
            for (int i = 0; i < 90 && !Regex.IsMatch(page, "msgLabel\"[^>]*>[^<]*" + text); i++)
            {
                Thread.Sleep(2000);
                // Posting with the Timer as event target does what the page's timer does in a
                // browser.
                page = web.Post("BackupDomains.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "Timer" } }, out _);
            }
            // Fails with the last page when the message never showed up; otherwise that page is
            // returned to the caller.
            StringAssert.Matches(page, new Regex("msgLabel\"[^>]*>[^<]*" + text));
            return page;
        }

        // checks the account's domain in the list and presses Backup
        string Start(string page, ADDomainAccount account)
        {
            // Finds the name of the domainsList checkbox whose value is the branch id; an empty
            // match leaves the box name empty.
            string box = Regex.Match(page, "name=\"(" + Regex.Escape(P) + "domainsList\\$\\d+)\" value=\"" + account.BranchId + "\"").Groups[1].Value;
            // Image buttons post their click coordinates as .x and .y fields, which is how the
            // server sees that Backup was pressed.
            return web.Post("BackupDomains.aspx", page, new Dictionary<string, string> { { box, account.BranchId.ToString() }, { P + "createBtn.x", "2" }, { P + "createBtn.y", "2" } }, out _);
        }

        static IEnumerable<string> DirectoryGuids(string dn)
        {
            // DirectorySearcher searches the whole subtree by default. Setting a page size turns
            // on paged results, so large partitions are read in full.
            DirectorySearcher searcher = new DirectorySearcher(Samba.Entry(dn));
            searcher.PageSize = 1000;
            searcher.PropertiesToLoad.Add("objectGUID");
            foreach (SearchResult result in searcher.FindAll())
            {
                // The raw objectGUID bytes go through the Guid byte constructor, giving the same
                // string form the stored entries are compared in.
                yield return new Guid((byte[])result.Properties["objectGUID"][0]).ToString();
            }
        }
    }
}
