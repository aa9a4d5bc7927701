using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Restore;
using ADRecovery.Tests.Service;
using ADRecovery.Tests.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Compare
{
    /// <summary>
    /// Two backups of the Samba DC with, in a test OU between them, one user added (a), one deleted (g) and one
    /// changed (k, its description): compared through the running service and on the site, and restored from the
    /// comparison.
    /// </summary>
    [TestClass]
    public class CompareTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly IInteractionFacade facade = FacadeRemotingTests.Facade;
        static string tag, ou;
        static long left, right;
        static ADDomainAccount account;
        LoginTests web = new LoginTests();

        [ClassInitialize]
        public static void BackUpBeforeAndAfterChanges(TestContext context)
        {
            LoginTests.StartSite(context);
            tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            ou = "OU=cmp" + tag + "," + Samba.BaseDn;
            account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "127.0.0.1", Samba.Root, Samba.User, Samba.Password, "cmp" + tag);
            Samba.Entry(Samba.BaseDn).Children.Add("OU=cmp" + tag, "organizationalUnit").CommitChanges();
            User("k", "kept");
            User("g", "gone");
            left = BackupTests.BackUp(account.BranchId).Id;

            User("a", "added");
            Samba.Entry(ou).Children.Remove(Samba.Entry("CN=g" + tag + "," + ou));
            DirectoryEntry changed = Samba.Entry("CN=k" + tag + "," + ou);
            changed.Properties["description"].Value = "changed";
            changed.CommitChanges();
            right = BackupTests.BackUp(account.BranchId).Id;
        }

        [ClassCleanup]
        public static void RemoveTestOu()
        {
            DirectoryEntry e = Samba.Entry(ou);
            foreach (DirectoryEntry child in e.Children) e.Children.Remove(child);
            e.Parent.Children.Remove(e);
            facade.DomainAccountDelete(account.Id);
        }

        static void User(string name, string description)
        {
            DirectoryEntry e = Samba.Entry(ou).Children.Add("CN=" + name + tag, "user");
            e.Properties["sAMAccountName"].Value = name + tag;
            e.Properties["description"].Value = description;
            e.CommitChanges();
        }

        static void WaitUntil(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++) Thread.Sleep(1000);
            Assert.IsTrue(done(), "timed out");
        }

        static void Compare(long type)
        {
            WaitUntil(() => !facade.IsCompareLocked());
            facade.FilterBackupApply(left, right, type);
            WaitUntil(() => !facade.IsCompareLocked());
            Assert.AreEqual(WorkerState.WorkerStatus.Completed, facade.GetCompareState().Status);
        }

        /// <summary>The entries of the test OU the last comparison marked, as name:kind (2 added, 3 deleted, 4 changed).</summary>
        static string[] Marked()
        {
            return facade.RetrieveEntriesFromBackupCompare(left).Concat(facade.RetrieveEntriesFromBackupCompare(right))
                .Where(e => e.DN.EndsWith("," + ou) && e.FilterBackup > 1)
                .Select(e => e.DN.Substring(e.DN.IndexOf("CN=") + 3, 1) + ":" + e.FilterBackup).Distinct().OrderBy(x => x).ToArray();
        }

        /// <summary>The attributes of the changed user in the right backup that the last comparison marked changed.</summary>
        static string[] ChangedAttributes()
        {
            Entry k = facade.RetrieveEntriesFromBackupCompare(right).Single(e => e.DN.EndsWith("/CN=k" + tag + "," + ou));
            return facade.EntryGetAttributesWithValuesCompare(k.Id).Where(a => a.FilterBackup == 4).Select(a => a.Name.ToLowerInvariant()).ToArray();
        }

        /// <summary>
        /// Entries only reports the added and the deleted user; without noise also the changed one, by its description
        /// alone; with noise also the attributes the directory changes on its own (whenChanged).
        /// </summary>
        [TestMethod]
        public void EachModeReportsItsKindsOfChange()
        {
            Compare(0);
            CollectionAssert.AreEqual(new[] { "a:2", "g:3" }, Marked());
            Compare(1);
            CollectionAssert.AreEqual(new[] { "a:2", "g:3", "k:4" }, Marked());
            CollectionAssert.AreEqual(new[] { "description" }, ChangedAttributes());
            Compare(2);
            CollectionAssert.AreEqual(new[] { "a:2", "g:3", "k:4" }, Marked());
            CollectionAssert.IsSubsetOf(new[] { "description", "whenchanged" }, ChangedAttributes());
        }

        /// <summary>
        /// Ticking the two backups on Backups.aspx and pressing Compare without noise (a partial postback, as the
        /// browser sends it) opens the compare window, which runs the comparison and shows its progress until the
        /// tree comes; Compare Results then lists the deleted, changed and added user, and the changed user's new
        /// description.
        /// </summary>
        [TestMethod]
        public void CompareWindowRunsTheCompareAndCompareResultsListsTheChanges()
        {
            WaitUntil(() => !facade.IsCompareLocked());
            web.Login("admin", "admin", out Uri landed);
            string page = Expand("Backups.aspx", web.Get("Backups.aspx"), "adr.test(cmp" + tag + ")");
            var fields = new Dictionary<string, string> { { P + "ScriptManager1", P + "UpdatePanel1|" + P + "compareButtonWithoutNoise" },
                { "__ASYNCPOST", "true" }, { P + "compareButtonWithoutNoise.x", "5" }, { P + "compareButtonWithoutNoise.y", "5" } };
            foreach (long id in new[] { left, right })
                fields["ctl00_ContentPlaceHolder1_backupsTree_cs_" + RestoreTests.NodeOf(page, "Backup #" + id + " ")] = "on";
            string url = "BackupsCompare.aspx?CompareLeft=" + left + "&CompareRight=" + right + "&IsFiltered=0&backupType=1";
            StringAssert.Contains(web.Post("Backups.aspx", page, fields, out landed), "window.open('" + url + "'");
            page = web.Get(url);
            StringAssert.Contains(page, "Compare is in Progress");
            WaitUntil(() => !facade.IsCompareLocked());
            page = web.Post(url, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "BackupTimer" }, { "__EVENTARGUMENT", "" } }, out landed);
            page = Expand(url, page, "adr.test(cmp" + tag + ")", "Backup #" + left, Samba.BaseDn + " [", ou + " [");
            StringAssert.Contains(page, "CN=g" + tag + "," + ou + " [<b>ID=");
            StringAssert.Contains(page, "] <b>[DELETED]</b>");

            page = Expand("CompareResults.aspx", web.Get("CompareResults.aspx"), "Backup #" + right, Samba.BaseDn + " ", ou + " ", "CN=k" + tag, "Attributes");
            StringAssert.Contains(page, ">CN=a" + tag + "," + ou + " <b>[ADDED]</b>");
            StringAssert.Contains(page, ">CN=k" + tag + "," + ou + " <b>[MODIFIED]</b>");
            StringAssert.Contains(page, ">description = `changed`");
        }

        /// <summary>Expands the nodes whose text starts with each of the given texts in turn (postbacks of the tree).</summary>
        string Expand(string url, string page, params string[] texts)
        {
            foreach (string text in texts)
                page = web.Post(url, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "backupsTree" }, { "__EVENTARGUMENT", "ec|" + RestoreTests.NodeOf(page, text) } }, out Uri landed);
            return page;
        }

        /// <summary>Stopping a comparison stops the compare worker: a backup running beside it goes on to complete.</summary>
        [TestMethod]
        public void StoppingACompareLeavesARunningBackupRunning()
        {
            long running = 0;
            WaitUntil(() =>
            {
                if (!facade.IsBackupLocked()) facade.BackupBranch(account.BranchId);
                running = facade.GetBackupState().BackupId;
                return facade.IsBackupLocked() && running > right && facade.BackupGetById(running).BranchId == account.BranchId;
            });
            WaitUntil(() => !facade.IsCompareLocked());
            facade.FilterBackupApply(left, right, 0);
            ((ADInteractionManager.Interaction.ADInteractionFacade)Activator.GetObject(typeof(ADInteractionManager.Interaction.ADInteractionFacade), FacadeRemotingTests.Url)).CompareStop();
            WaitUntil(() => !facade.IsCompareLocked() && (!facade.IsBackupLocked() || facade.GetBackupState().BackupId != running));
            Assert.IsTrue(facade.BackupGetById(running).IsComplete);
        }

        /// <summary>
        /// After a comparison, the web service's restores from it put the deleted user back and the changed user's
        /// description as it was in the left backup.
        /// </summary>
        [TestMethod]
        public void RestoringFromTheComparisonPutsTheUsersBack()
        {
            Compare(1);
            Soap("RestoreDelEntryFrmComp", "");
            Soap("RestoreModEntryFrmComp", "<backUpID>" + left + "</backUpID>");
            Assert.AreEqual("gone", Samba.Entry("CN=g" + tag + "," + ou).Properties["description"].Value);
            Assert.AreEqual("kept", Samba.Entry("CN=k" + tag + "," + ou).Properties["description"].Value);
        }

        /// <summary>Calls an operation of the site's SOAP web service and waits for the restore it starts.</summary>
        static void Soap(string operation, string arguments)
        {
            WaitUntil(() => !facade.IsRestoreLocked());
            ADRecovery.Tests.Services.InteractionServicesTests.Soap(operation, arguments);
            WaitUntil(() => !facade.IsRestoreLocked());
        }
    }
}
