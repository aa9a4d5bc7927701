using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADInteractionManager.Dao;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using ADRecovery.Tests.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Restore
{
    /// <summary>
    /// Restores from one backup of a test OU of the Samba DC, changed or deleted in the directory after the
    /// backup: through the facade (over remoting) and on Backups.aspx of the running site; the directory is
    /// read back.
    /// </summary>
    [TestClass]
    public class RestoreTests
    {
        /// <summary>
        /// Prefix of the site's control names inside the content placeholder.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly IInteractionFacade facade = FacadeRemotingTests.Facade;
        /// <summary>
        /// A random OU name per run keeps runs apart. It is also the domain account's description
        /// that the tree shows.
        /// </summary>
        static string description, ou;
        static BackupData backup;
        /// <summary>
        /// GUIDs of created objects, keyed by "rdn,parent", to find them in the backup after the
        /// live objects change.
        /// </summary>
        static Dictionary<string, string> guids = new Dictionary<string, string>();
        LoginTests web = new LoginTests();

        [ClassInitialize]
        public static void BackUpTestOu(TestContext context)
        {
            LoginTests.StartSite(context);
            description = "rst" + Guid.NewGuid().ToString("N").Substring(0, 6);
            ou = "OU=" + description + "," + Samba.BaseDn;
            Add(Samba.BaseDn, "OU=" + description, "organizationalUnit");
            // Each user is changed or deleted by one test only, so the tests can share one backup
            // in any order.
            foreach (string name in new[] { "attr", "moved", "whole", "wholeDeleted", "site", "siteDeleted" })
                Add(ou, "CN=" + name, "user", "description", name + " in backup", "title", "in backup");
            // One attribute per value type the backup stores: bool, UTC time, bytes, int, large
            // integer and multi-valued string.
            Add(ou, "CN=typed", "user", "msNPAllowDialin", true, "msTSExpireDate", new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc),
                "logonHours", Enumerable.Repeat((byte)0xFF, 21).ToArray(), "countryCode", 276, "accountExpires", 133000000000000000L,
                "otherTelephone", new object[] { "1", "2" });
            // Two identical trees. OU=tree serves the chosen-tree restores and OU=all the
            // restore-all test, so neither touches the other's objects.
            foreach (string tree in new[] { "OU=tree", "OU=all" })
            {
                Add(ou, tree, "organizationalUnit");
                Add(tree + "," + ou, "CN=child", "user", "description", "child in backup");
                Add(tree + "," + ou, "OU=sub", "organizationalUnit");
                Add("OU=sub," + tree + "," + ou, "CN=grandchild", "user", "description", "grandchild in backup");
            }
            Add("OU=tree," + ou, "CN=deleted", "user", "description", "deleted in backup");
            // The group's members include the user that
            // EntryTreeRecreatesDeletedChildrenAndTheirGroup deletes.
            Add("OU=tree," + ou, "CN=group", "group", "member", new object[] { "CN=child,OU=tree," + ou, "CN=deleted,OU=tree," + ou });
            // Target of the move in EntryFromBackupGoesBackToItsPlace.
            Add(ou, "OU=sub", "organizationalUnit");
            Add(ou, "CN=enabled", "user", "userAccountControl", 512);

            long branchId = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "127.0.0.1", Samba.Root, Samba.User, Samba.Password, description).BranchId;
            // A single backup, taken before any test changes the directory. Every test restores
            // from it.
            backup = BackupTests.BackUp(branchId);
        }

        static DirectoryEntry Add(string parent, string rdn, string cls, params object[] attributes)
        {
            DirectoryEntry e = Samba.Entry(parent).Children.Add(rdn, cls);
            for (int i = 0; i < attributes.Length; i += 2)
            {
                // Attributes come as name, value pairs. An object[] value adds each element, and
                // any other value adds just itself.
                object[] values = attributes[i + 1] as object[] ?? new[] { attributes[i + 1] };
                foreach (object v in values) e.Properties[(string)attributes[i]].Add(v);
            }
            e.CommitChanges();
            // Keyed the way InBackup builds its keys: rdn + "," + parent.
            guids[rdn + "," + parent] = e.Guid.ToString();
            return e;
        }

        static DirectoryEntry Live(string rdn)
        {
            return Samba.Entry(rdn + "," + ou);
        }

        static void Modify(string rdn, params object[] attributes)
        {
            DirectoryEntry e = Live(rdn);
            // Setting Value replaces all of an attribute's values with this one.
            for (int i = 0; i < attributes.Length; i += 2) e.Properties[(string)attributes[i]].Value = attributes[i + 1];
            e.CommitChanges();
        }

        static void Delete(string rdn)
        {
            DirectoryEntry e = Live(rdn);
            e.Parent.Children.Remove(e);
        }

        /// <summary>
        /// The backup's entry of the object made at this DN below the test OU.
        /// </summary>
        static Entry InBackup(string rdn)
        {
            // Found by GUID, so entries moved or deleted since the backup are still found.
            return facade.EntrySearchByBackupGuid(backup.Id, guids[rdn + "," + ou]);
        }

        /// <summary>
        /// Runs the restore items queued since RestoreBackupPrepare and waits until the restore ends.
        /// </summary>
        static WorkerState Run(bool restoreAll)
        {
            Assert.IsTrue(facade.RestoreBackupDoWork(backup.Id, restoreAll));
            // Waits up to 600 s for the restore lock to go. The state is read even if it hasn't.
            for (int i = 0; i < 600 && facade.IsRestoreLocked(); i++) Thread.Sleep(1000);
            return facade.GetRestoreState();
        }

        [TestMethod]
        public void ChosenAttributeIsRestoredAlone()
        {
            Modify("CN=attr", "description", "changed", "title", "changed");
            long attribute = facade.EntryGetAttributesWithValues(InBackup("CN=attr").Id).Single(a => a.Name == "description").Id;

            // Starts a new set of restore items for this test.
            facade.RestoreBackupPrepare(0);
            // Only description is queued. title must stay "changed" to show that.
            facade.RestoreEntryAttribute(new[] { attribute });
            Assert.AreEqual(WorkerState.WorkerStatus.Completed, Run(false).Status);

            Assert.AreEqual("attr in backup", Live("CN=attr").Properties["description"].Value);
            Assert.AreEqual("changed", Live("CN=attr").Properties["title"].Value);
        }

        /// <summary>
        /// An enabled normal account (512 in the backup) gets 512 back, without the password-not-required flag.
        /// </summary>
        [TestMethod]
        public void EnabledAccountControlIsRestoredAsBackedUp()
        {
            // Changed away from the backed-up 512 before the restore.
            Modify("CN=enabled", "userAccountControl", 514);
            long attribute = facade.EntryGetAttributesWithValues(InBackup("CN=enabled").Id)
                .Single(a => a.Name.Equals("userAccountControl", StringComparison.OrdinalIgnoreCase)).Id;

            facade.RestoreBackupPrepare(0);
            facade.RestoreEntryAttribute(new[] { attribute });
            Assert.AreEqual(WorkerState.WorkerStatus.Completed, Run(false).Status);

            // Exactly 512, so any extra flag makes it differ.
            Assert.AreEqual(512, Live("CN=enabled").Properties["userAccountControl"].Value);
        }

        /// <summary>
        /// An entry's attributes of each value type the backup stores are written back through the stand-in.
        /// </summary>
        [TestMethod]
        public void EveryValueTypeIsWrittenBack()
        {
            // Every attribute is changed away from its backed-up value, and otherTelephone is cut
            // to one value.
            Modify("CN=typed", "msNPAllowDialin", false, "msTSExpireDate", new DateTime(2035, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                "logonHours", new byte[21], "countryCode", 40, "accountExpires", 0L, "otherTelephone", "3");

            facade.RestoreBackupPrepare(0);
            // All of the entry's attributes are queued, not a chosen few.
            facade.RestoreEntryAttributes(new[] { InBackup("CN=typed").Id });
            Run(false);

            PropertyCollection p = Live("CN=typed").Properties;
            Assert.AreEqual(true, p["msNPAllowDialin"].Value);
            // DateTime equality ignores Kind, so the value read back compares equal to the UTC
            // value that was set.
            Assert.AreEqual(new DateTime(2030, 1, 2, 3, 4, 5), p["msTSExpireDate"].Value);
            CollectionAssert.AreEqual(Enumerable.Repeat((byte)0xFF, 21).ToArray(), (byte[])p["logonHours"].Value);
            Assert.AreEqual(276, p["countryCode"].Value);
            Assert.AreEqual(133000000000000000L, p["accountExpires"].Value);
            CollectionAssert.AreEquivalent(new object[] { "1", "2" }, (object[])p["otherTelephone"].Value);
        }

        /// <summary>
        /// An OU's tree brings back a deleted child and grandchild; the group gets the re-created member
        /// back without losing the other one (memberOf back-links).
        /// </summary>
        [TestMethod]
        public void EntryTreeRecreatesDeletedChildrenAndTheirGroup()
        {
            Delete("CN=deleted,OU=tree");
            Delete("CN=grandchild,OU=sub,OU=tree");

            facade.RestoreBackupPrepare(0);
            facade.RestoreEntryTree(new[] { InBackup("OU=tree").Id });
            Run(false);

            Assert.AreEqual("deleted in backup", Live("CN=deleted,OU=tree").Properties["description"].Value);
            Assert.AreEqual("grandchild in backup", Live("CN=grandchild,OU=sub,OU=tree").Properties["description"].Value);
            // The re-created member is back and the member that was never deleted is kept.
            CollectionAssert.AreEquivalent(new object[] { "CN=child,OU=tree," + ou, "CN=deleted,OU=tree," + ou },
                Live("CN=group,OU=tree").Properties["member"].Cast<object>().ToArray());
        }

        /// <summary>
        /// Restore all of an OU's tree clears what was added after the backup, down to grandchildren.
        /// </summary>
        [TestMethod]
        public void RestoreAllOfATreeClearsWhatWasAddedSince()
        {
            // Values added after the backup, one level and two levels below OU=all.
            Modify("CN=child,OU=all", "telephoneNumber", "555");
            Modify("CN=grandchild,OU=sub,OU=all", "telephoneNumber", "555");

            facade.RestoreBackupPrepare(0);
            facade.RestoreAllEntryTree(InBackup("OU=all").Id);
            // true is passed for restoreAll, so attributes the backup lacked are cleared, not only
            // backed-up ones written.
            Run(true);

            Assert.IsFalse(Live("CN=child,OU=all").Properties.Contains("telephoneNumber"));
            Assert.IsFalse(Live("CN=grandchild,OU=sub,OU=all").Properties.Contains("telephoneNumber"));
            Assert.AreEqual("grandchild in backup", Live("CN=grandchild,OU=sub,OU=all").Properties["description"].Value);
        }

        /// <summary>
        /// RestoreEntryFromBackup moves an entry back where the backup had it, with its attributes.
        /// </summary>
        [TestMethod]
        public void EntryFromBackupGoesBackToItsPlace()
        {
            Modify("CN=moved", "description", "changed");
            Live("CN=moved").MoveTo(Samba.Entry("OU=sub," + ou));

            // Runs without RestoreBackupPrepare or Run. The entry is named by its DN in the
            // backup, and the assert reads the original place.
            facade.RestoreEntryFromBackup(backup.Id, InBackup("CN=moved").DN);

            Assert.AreEqual("moved in backup", Live("CN=moved").Properties["description"].Value);
        }

        [TestMethod]
        public void WholeBackupIsRestored()
        {
            Modify("CN=whole", "description", "changed");
            Delete("CN=wholeDeleted");

            facade.RestoreBackupPrepare(0);
            facade.RestoreBackupTree(backup.Id);
            WorkerState state = Run(false);

            Assert.AreEqual(WorkerState.WorkerStatus.Completed, state.Status);
            // Every queued item was counted as done.
            Assert.AreEqual(state.ItemsTotalCount, state.ItemsCount);
            Assert.AreEqual("whole in backup", Live("CN=whole").Properties["description"].Value);
            Assert.AreEqual("wholeDeleted in backup", Live("CN=wholeDeleted").Properties["description"].Value);
        }

        [TestMethod]
        public void StoppedRestoreEndsAsCanceled()
        {
            facade.RestoreBackupPrepare(0);
            facade.RestoreBackupTree(backup.Id);
            Assert.IsTrue(facade.RestoreBackupDoWork(backup.Id, false));
            // Gives the restore time to start. Stopping must still come before the whole backup is
            // done, as the last assert requires.
            Thread.Sleep(2000);

            facade.RestoreStop();
            // Waits up to 60 s for the stop to take effect.
            for (int i = 0; i < 60 && facade.IsRestoreLocked(); i++) Thread.Sleep(1000);

            WorkerState state = facade.GetRestoreState();
            Assert.IsFalse(facade.IsRestoreLocked());
            Assert.AreEqual(WorkerState.WorkerStatus.Canceled, state.Status);
            Assert.IsTrue(state.ItemsCount < state.ItemsTotalCount);
        }

        /// <summary>
        /// Logs in, opens Backups.aspx and expands the nodes whose text starts with each of the given texts
        /// in turn (postbacks of the tree).
        /// </summary>
        string Open(params string[] texts)
        {
            web.Login("admin", "admin", out Uri landed);
            string page = web.Get("Backups.aspx");
            foreach (string text in texts)
                page = web.Post("Backups.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "backupsTree" }, { "__EVENTARGUMENT", "ec|" + NodeOf(page, text) } }, out landed);
            return page;
        }

        /// <summary>
        /// The tree path (as in "3_0_1") of the first node whose text starts with text.
        /// </summary>
        internal static string NodeOf(string page, string text)
        {
            // The text must follow the anchor's '>' directly, so it matches as a prefix of the
            // node text.
            Match m = Regex.Match(page, "id=\"ctl00_ContentPlaceHolder1_backupsTree_([\\d_]+)_txt\"[^>]*href=\"[^\"]*\"[^>]*>" + Regex.Escape(text));
            Assert.IsTrue(m.Success, "node " + text);
            return m.Groups[1].Value;
        }

        /// <summary>
        /// The node texts from this class's backup down to the test OU and the given OUs below it.
        /// </summary>
        static string[] Path(params string[] rdns)
        {
            // " [" ends each DN node's text, so under a prefix match "OU=sub,..." cannot also
            // match a longer DN.
            var path = new List<string> { backup.ToDisplayString(), Samba.BaseDn + " [", ou + " [" };
            string dn = ou;
            foreach (string rdn in rdns) path.Add((dn = rdn + "," + dn) + " [");
            return path.ToArray();
        }

        /// <summary>
        /// After a test user's description is changed and another test user deleted, checking both in the
        /// backup tree and pressing restore puts both back.
        /// </summary>
        [TestMethod]
        public void EntriesCheckedInTheTreeAreRestoredOnTheSite()
        {
            Modify("CN=site", "description", "changed");
            Delete("CN=siteDeleted");
            string page = Open(Path());

            // An image button posts its click coordinates.
            var fields = new Dictionary<string, string> { { P + "restoreBtn.x", "5" }, { P + "restoreBtn.y", "5" } };
            // The trailing comma keeps "CN=site," from also matching CN=siteDeleted.
            foreach (string user in new[] { "CN=site,", "CN=siteDeleted," })
                fields["ctl00_ContentPlaceHolder1_backupsTree_cs_" + NodeOf(page, user)] = "on";
            page = web.Post("Backups.aspx", page, fields, out Uri landed);
            StringAssert.Contains(page, "Restore processing");
            // Waits up to 60 s for the restore started by the page.
            for (int i = 0; i < 60 && facade.IsRestoreLocked(); i++) Thread.Sleep(1000);

            Assert.AreEqual("site in backup", Live("CN=site").Properties["description"].Value);
            Assert.AreEqual("siteDeleted in backup", Live("CN=siteDeleted").Properties["description"].Value);
            // The timer postback refreshes the status message.
            page = web.Post("Backups.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "BackupTimer" }, { "__EVENTARGUMENT", "" } }, out landed);
            // Two objects, the two checked.
            StringAssert.Contains(page, "domain was successfull. Objects: 2");
        }

        /// <summary>
        /// A whole backup checked beside an entry of another backup is refused with the page's message, not
        /// restored in part.
        /// </summary>
        [TestMethod]
        public void WholeBackupWithAnotherBackupsEntryIsRefusedOnTheSite()
        {
            // Another complete backup of the same branch, an hour older, so it shows in the tree
            // beside this one.
            BackupData other = DAOFactory.LazyInstance.BackupDataDao.SaveOrUpdate(new BackupData { BranchId = backup.BranchId, Date = backup.Date.AddHours(-1), IsComplete = true });
            try
            {
                string page = Open(Path());
                // An async postback, with the ScriptManager field and __ASYNCPOST, as the
                // UpdatePanel sends it.
                page = web.Post("Backups.aspx", page, new Dictionary<string, string> {
                    { P + "ScriptManager1", P + "UpdatePanel1|" + P + "restoreBtn" }, { "__ASYNCPOST", "true" },
                    { "ctl00_ContentPlaceHolder1_backupsTree_cs_" + NodeOf(page, other.ToDisplayString()), "on" },
                    { "ctl00_ContentPlaceHolder1_backupsTree_cs_" + NodeOf(page, "CN=site,"), "on" },
                    { P + "restoreBtn.x", "5" }, { P + "restoreBtn.y", "5" } }, out Uri landed);
                StringAssert.Contains(page, "Please select objects from single backup for restore");
                // Refused before any restore was started.
                Assert.IsFalse(facade.IsRestoreLocked());
            }
            finally
            {
                // Deleted even when an assert fails.
                facade.BackupDeleteById(other.Id);
            }
        }

        /// <summary>
        /// A class and DN filter on the checked backup leaves only the path to the matching entries; reset
        /// brings the rest back.
        /// </summary>
        [TestMethod]
        public void FilterNarrowsTheTreeAndResetWidensIt()
        {
            string page = Open();
            page = web.Post("Backups.aspx", page, new Dictionary<string, string> {
                { "ctl00_ContentPlaceHolder1_backupsTree_cs_" + NodeOf(page, backup.ToDisplayString()), "on" },
                { P + "textboxFilterClass", "group" }, { P + "textboxFilterDn", "*," + ou },
                { P + "buttonFilterApply.x", "5" }, { P + "buttonFilterApply.y", "5" } }, out Uri landed);
            StringAssert.Contains(page, "Filter applied");
            // After filtering, the domain node is expanded first, then the path down to OU=tree.
            page = Expand(page, "adr.test(" + description + ")", Path("OU=tree"));

            StringAssert.Contains(page, ">CN=group,OU=tree," + ou + " [");
            // child is not a group, so the filter hides it.
            Assert.IsFalse(page.Contains(">CN=child,OU=tree," + ou + " ["));
            // OU=all holds no group, so no path to it remains.
            Assert.IsFalse(page.Contains(">OU=all," + ou + " ["));

            page = web.Post("Backups.aspx", page, new Dictionary<string, string> { { P + "buttonFilterReset.x", "5" }, { P + "buttonFilterReset.y", "5" } }, out landed);
            page = Expand(page, "adr.test(" + description + ")", Path("OU=tree"));
            StringAssert.Contains(page, ">CN=child,OU=tree," + ou + " [");
        }

        /// <summary>
        /// Expands the domain node, then each path node in turn, each on the page the last postback
        /// returned.
        /// </summary>
        string Expand(string page, string domain, string[] path)
        {
            foreach (string text in new[] { domain }.Concat(path))
                page = web.Post("Backups.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "backupsTree" }, { "__EVENTARGUMENT", "ec|" + NodeOf(page, text) } }, out Uri landed);
            return page;
        }
    }
}
