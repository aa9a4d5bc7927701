using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using ADRecovery.Tests.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Tombstones
{
    /// <summary>
    /// Deleted objects (Default.aspx and the facade) for users of the Samba DC backed up once through the
    /// facade, then deleted in the directory.
    /// </summary>
    [TestClass]
    public class UndeleteTests
    {
        const string Tree = "ctl00$ContentPlaceHolder1$tombstoneTree";
        static readonly IInteractionFacade facade = FacadeRemotingTests.Facade;
        static string description;
        static long branchId;
        static BackupData backup;
        static Dictionary<string, DirectoryEntry> users = new Dictionary<string, DirectoryEntry>();
        LoginTests web = new LoginTests();

        [ClassInitialize]
        public static void BackUpUsers(TestContext context)
        {
            LoginTests.StartSite(context);
            // an undeleted user account gets the password set on frmPasswordConfig
            facade.ConfigPassword("Undel.Pw1x");
            description = "tomb" + Guid.NewGuid().ToString("N").Substring(0, 6);
            branchId = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "127.0.0.1", Samba.Root, Samba.User, Samba.Password, description).BranchId;
            foreach (string job in new[] { "latest", "attributes", "asis", "noparent", "chosen", "apostrophe", "session", "cancel" })
            {
                DirectoryEntry user = Samba.Create("user", job == "apostrophe" ? "adr-u-o'" : "adr-u-");
                user.Properties["description"].Value = "kept in backup " + job;
                user.CommitChanges();
                users[job] = user;
            }
            backup = BackupTests.BackUp(branchId);
            foreach (DirectoryEntry user in users.Values)
                Assert.IsNotNull(facade.EntrySearchByBackupGuid(backup.Id, user.Guid.ToString()), "the backup holds the user");
        }

        /// <summary>
        /// Deletes the user in the directory and returns its DN, GUID and name.
        /// </summary>
        static string[] Delete(string job)
        {
            DirectoryEntry user = Samba.Entry((string)users[job].Properties["distinguishedName"].Value);
            string[] known = { (string)user.Properties["distinguishedName"].Value, user.Guid.ToString(), user.Name };
            user.Parent.Children.Remove(user);
            return known;
        }

        /// <summary>
        /// Logs in and expands this class's domain on Default.aspx (a postback of the tree).
        /// </summary>
        string ExpandDomain()
        {
            web.Login("admin", "admin", out Uri landed);
            string page = web.Get("Default.aspx");
            string node = Regex.Match(page, "ec\\|(\\d+)&#39;\\)\"><img alt=\"Expand [^\"]*\\(" + description + "\\)\"").Groups[1].Value;
            return Expand(page, node);
        }

        string Expand(string page, string node)
        {
            Assert.AreNotEqual("", node);
            return web.Post("Default.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", Tree }, { "__EVENTARGUMENT", "ec|" + node } }, out Uri landed);
        }

        /// <summary>
        /// Expands the domain, the deleted user's node under it and, below that, this class's backup.
        /// </summary>
        string ExpandBackup(string[] user)
        {
            string page = ExpandDomain();
            string node = NodeOf(page, user[2] + ",CN=Deleted Objects," + Samba.BaseDn);
            page = Expand(page, node);
            return Expand(page, Regex.Match(page, "ec\\|(" + node + "_\\d+)&#39;\\)\"><img alt=\"Expand " + Regex.Escape(backup.ToDisplayString()) + "\"").Groups[1].Value);
        }

        /// <summary>
        /// Ticks the node and presses Restore.
        /// </summary>
        string Undelete(string page, string node)
        {
            return web.Post("Default.aspx", page, new Dictionary<string, string> {
                { "ctl00_ContentPlaceHolder1_tombstoneTree_cs_" + node, "on" },
                { "ctl00$ContentPlaceHolder1$restoreBtn.x", "5" }, { "ctl00$ContentPlaceHolder1$restoreBtn.y", "5" } }, out Uri landed);
        }

        /// <summary>
        /// The tree path (as in "_cs_0_3") of the node whose text follows its checkbox.
        /// </summary>
        static string NodeOf(string page, string text)
        {
            Match m = Regex.Match(page, "tombstoneTree_cs_([\\d_]+)\" type=\"checkbox\"[^>]*><(?:span|a) (?:(?!<input).)*?>" + Regex.Escape(text) + "</");
            return m.Groups[1].Value;
        }

        [TestMethod]
        public void DeletedUserIsListedAndUndeletedFromLatestBackup()
        {
            ListedAndUndeletedFromLatestBackup("latest");
        }

        /// <summary>
        /// A user whose name holds an apostrophe is undeleted from the latest backup at its own DN.
        /// </summary>
        [TestMethod]
        public void DeletedUserWithApostropheInNameIsUndeleted()
        {
            ListedAndUndeletedFromLatestBackup("apostrophe");
        }

        // deletes the job's user, undeletes its node on the page and checks it is back with its GUID and backed-up description
        void ListedAndUndeletedFromLatestBackup(string job)
        {
            string[] user = Delete(job);
            string page = ExpandDomain();
            string node = NodeOf(page, user[2] + ",CN=Deleted Objects," + Samba.BaseDn);
            Assert.AreNotEqual("", node, "the deleted user is listed with its name");

            page = Undelete(page, node);

            StringAssert.Contains(page, "The objects were undeleted successfully");
            DirectoryEntry back = Samba.Entry(user[0]);
            Assert.AreEqual(user[1], back.Guid.ToString());
            Assert.AreEqual("kept in backup " + job, back.Properties["description"].Value);
        }

        /// <summary>
        /// A deleted user's node lists the backups that hold it; a backup shows the user's attributes in it.
        /// </summary>
        [TestMethod]
        public void BackupOfDeletedUserShowsItsAttributes()
        {
            string[] user = Delete("attributes");
            string page = ExpandBackup(user);

            Assert.AreNotEqual("", NodeOf(page, user[0]));
            StringAssert.Contains(page, "description = `kept in backup attributes`");
        }

        /// <summary>
        /// A user whose description changed after the backup and was backed up again, then deleted, comes back
        /// with the older description when that backup's description is ticked under its tombstone.
        /// </summary>
        [TestMethod]
        public void UndeleteWithAnOlderBackupsAttributeTickedPutsItBack()
        {
            DirectoryEntry changed = Samba.Entry((string)users["chosen"].Properties["distinguishedName"].Value);
            changed.Properties["description"].Value = "changed after backup";
            changed.CommitChanges();
            BackupTests.BackUp(branchId);
            string[] user = Delete("chosen");
            string page = ExpandBackup(user);

            page = Undelete(page, NodeOf(page, "description = `kept in backup chosen` "));

            StringAssert.Contains(page, "The objects were undeleted successfully");
            for (int i = 0; i < 60 && (facade.IsRestoreLocked() || Samba.Entry(user[0]).Properties["description"].Value as string == "changed after backup"); i++) Thread.Sleep(1000);
            DirectoryEntry back = Samba.Entry(user[0]);
            Assert.AreEqual(user[1], back.Guid.ToString());
            Assert.AreEqual("kept in backup chosen", back.Properties["description"].Value);
        }

        /// <summary>
        /// Another admin expanding another domain (one without deleted objects) between this admin's expand
        /// and undelete leaves this admin's entry list as it was, so the undelete finds the user's entry.
        /// </summary>
        [TestMethod]
        public void AnotherAdminsDomainLeavesTheUndeleteAlone()
        {
            string[] user = Delete("session");
            string page = ExpandDomain();
            string other = "tomb" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "127.0.0.1", "LDAP://127.0.0.1/CN=Users," + Samba.BaseDn, Samba.User, Samba.Password, other);
            try
            {
                var admin = new LoginTests();
                admin.Login("admin", "admin", out Uri landed);
                string otherPage = admin.Get("Default.aspx");
                string otherNode = Regex.Match(otherPage, "ec\\|(\\d+)&#39;\\)\"><img alt=\"Expand [^\"]*\\(" + other + "\\)\"").Groups[1].Value;
                Assert.AreNotEqual("", otherNode);
                admin.Post("Default.aspx", otherPage, new Dictionary<string, string> { { "__EVENTTARGET", Tree }, { "__EVENTARGUMENT", "ec|" + otherNode } }, out landed);

                page = Undelete(page, NodeOf(page, user[2] + ",CN=Deleted Objects," + Samba.BaseDn));

                StringAssert.Contains(page, "The objects were undeleted successfully");
                Assert.AreEqual(user[1], Samba.Entry(user[0]).Guid.ToString());
            }
            finally
            {
                facade.DomainAccountDelete(account.Id);
            }
        }

        /// <summary>
        /// Cancel clears a tick below a backup too, so Restore pressed after it (posting the boxes the page
        /// still shows ticked, as the browser does) has nothing to undelete.
        /// </summary>
        [TestMethod]
        public void CancelClearsTicksBelowABackup()
        {
            string[] user = Delete("cancel");
            string page = ExpandBackup(user);
            page = web.Post("Default.aspx", page, new Dictionary<string, string> {
                { "ctl00_ContentPlaceHolder1_tombstoneTree_cs_" + NodeOf(page, "description = `kept in backup cancel` "), "on" },
                { "ctl00$ContentPlaceHolder1$cancelBtn.x", "5" }, { "ctl00$ContentPlaceHolder1$cancelBtn.y", "5" } }, out Uri landed);

            var fields = new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$restoreBtn.x", "5" }, { "ctl00$ContentPlaceHolder1$restoreBtn.y", "5" } };
            foreach (Match m in Regex.Matches(page, "name=\"(ctl00_ContentPlaceHolder1_tombstoneTree_cs_[\\d_]+)\" type=\"checkbox\"[^>]*checked=\"checked\""))
                fields[m.Groups[1].Value] = "on";
            page = web.Post("Default.aspx", page, fields, out landed);

            StringAssert.Contains(page, "Please select objects for restore");
            Assert.IsTrue(facade.RetrieveDeletedEntries(Samba.Root, Samba.User, Samba.Password).Any(e => e.ObjectGUID == user[1]), "the user stays deleted");
        }

        /// <summary>
        /// Undeleted as it is, the user is back at its DN with its GUID, without the attributes the
        /// directory dropped on deletion.
        /// </summary>
        [TestMethod]
        public void UndeleteAsItIsLeavesBackupAttributesOut()
        {
            string[] user = Delete("asis");
            Entry tombstone = facade.RetrieveDeletedEntries(Samba.Root, Samba.User, Samba.Password).First(e => e.ObjectGUID == user[1]);

            facade.RestoreEntry(tombstone.DeletedDN, null, Samba.User, Samba.Password, false, Samba.Realm);

            DirectoryEntry back = Samba.Entry(user[0]);
            Assert.AreEqual(user[1], back.Guid.ToString());
            Assert.IsNull(back.Properties["description"].Value);
        }

        /// <summary>
        /// A tombstone without lastKnownParent (removed here in the DC's own database) takes the parent
        /// stored for its GUID in the backups, and is undeleted there.
        /// </summary>
        [TestMethod]
        public void TombstoneWithoutLastKnownParentGoesBackUnderStoredParent()
        {
            string[] user = Delete("noparent");
            Entry tombstone = facade.RetrieveDeletedEntries(Samba.Root, Samba.User, Samba.Password).First(e => e.ObjectGUID == user[1]);
            string ldif = "dn: " + tombstone.DeletedDN.Substring(tombstone.DeletedDN.IndexOf('/', 7) + 1) + "\nchangetype: modify\ndelete: lastKnownParent\n";
            Process ldbmodify = Process.Start(new ProcessStartInfo("ldbmodify", "-H " + (Environment.GetEnvironmentVariable("ADR_SAMBA_DIR") ?? "/var/lib/adrecovery-samba")
                + "/private/sam.ldb --controls=show_deleted:1 --controls=relax:0") { UseShellExecute = false, RedirectStandardInput = true });
            ldbmodify.StandardInput.Write(ldif);
            ldbmodify.StandardInput.Close();
            ldbmodify.WaitForExit();
            Assert.AreEqual(0, ldbmodify.ExitCode);

            tombstone = facade.RetrieveDeletedEntries(Samba.Root, Samba.User, Samba.Password).First(e => e.ObjectGUID == user[1]);
            Assert.AreEqual("CN=Users," + Samba.BaseDn, tombstone.ParentDN);
            facade.RestoreEntry(tombstone.DeletedDN, null, Samba.User, Samba.Password, false, Samba.Realm);

            Assert.AreEqual(user[1], Samba.Entry(user[0]).Guid.ToString());
        }
    }
}
