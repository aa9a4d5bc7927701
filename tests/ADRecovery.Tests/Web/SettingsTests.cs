using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionManager.ActiveDirectory;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Web
{
    /// <summary>
    /// The settings pages, the log page and the log-file settings on the running site (scripts/start.sh),
    /// logged in as admin; mail goes to the SMTP stand-in (stubs/smtp.sh).
    /// </summary>
    [TestClass]
    public class SettingsTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly string Root = FindRoot();
        // the site folder scripts/start.sh deploys to
        internal static readonly string Site = Environment.GetEnvironmentVariable("ADR_SITE") ?? Path.Combine(Root, "site");
        LoginTests web = new LoginTests();
        IInteractionFacade facade = FacadeRemotingTests.Facade;

        [ClassInitialize]
        public static void StartSite(TestContext context)
        {
            LoginTests.StartSite(context);
        }

        [TestInitialize]
        public void LogIn()
        {
            web.Login("admin", "admin", out Uri landed);
        }

        [TestMethod]
        public void ChangedPasswordLogsInAndOldIsRefused()
        {
            StringAssert.Contains(Submit("ChangePassword.aspx", "btnOk", "txtOldPwd", "wrong", "txtNewPwd", "Adm.2nd", "txtConfirmPwd", "Adm.2nd"), "Error when changing the password");
            try
            {
                string page = Submit("ChangePassword.aspx", "btnOk", "txtOldPwd", "admin", "txtNewPwd", "Adm.2nd", "txtConfirmPwd", "Adm.2nd");
                StringAssert.Contains(page, "Password was changed successfully");
                new LoginTests().Login("admin", "admin", out Uri landed);
                StringAssert.EndsWith(landed.AbsolutePath, "/UserLogin.aspx");
                new LoginTests().Login("admin", "Adm.2nd", out landed);
                Assert.IsFalse(landed.AbsolutePath.EndsWith("/UserLogin.aspx"));
            }
            finally
            {
                facade.ChangePassword("admin", "Adm.2nd", "admin");
            }
        }

        /// <summary>
        /// A user account brought back from the tombstones gets the password set on frmPasswordConfig.
        /// </summary>
        [TestMethod]
        public void RestoredUserGetsThePasswordSetOnThePage()
        {
            string password = "Rst." + Guid.NewGuid().ToString("N").Substring(0, 8);
            StringAssert.Contains(Submit("frmPasswordConfig.aspx", "btnOk", "txtNewPwd", password), "Password was changed successfully");
            DirectoryEntry user = Samba.Create("user", "adr-p-");
            string dn = (string)user.Properties["distinguishedName"].Value;
            string guid = user.Guid.ToString();
            user.Parent.Children.Remove(user);
            Entry tombstone = Flatten(TombstoneManager.FindTombstones(Samba.Root, Samba.User, Samba.Password)).First(e => e.ObjectGUID == guid);

            TombstoneManager.RestoreEntry(tombstone.DeletedDN, null, Samba.User, Samba.Password, Samba.Realm);

            DirectoryEntry asUser = new DirectoryEntry(Samba.Root, dn, password);
            Assert.IsNotNull(asUser.NativeObject);
        }

        [TestMethod]
        public void MailSettingsAreSavedAndTestMailArrives()
        {
            string to = "t" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@adr.test";
            string port = Environment.GetEnvironmentVariable("ADR_SMTP_PORT") ?? "2525";
            string page = Submit("EmailSettings.aspx", "SaveDSettingsImgBtn", "SMTPTxt", "127.0.0.1", "FrmEmailTxt", "adr@adr.test",
                "ToEmailTxt", to, "txtPortNumber", port, "chkBackupMail", "on");

            StringAssert.Contains(page, "Email configuration was saved successfully");
            StringAssert.Contains(web.Get("EmailSettings.aspx"), "value=\"" + to + "\"");
            string maildir = Path.Combine(Environment.GetEnvironmentVariable("ADR_SMTP_DIR") ?? Path.Combine(Root, "run/smtp"), "maildir/new");
            Assert.IsTrue(System.IO.Directory.GetFiles(maildir).Any(f => File.ReadAllText(f).Contains("To: " + to)));
        }

        /// <summary>
        /// A test mail that cannot be sent saves nothing and leaves the user's entries in the form.
        /// </summary>
        [TestMethod]
        public void FailedTestMailKeepsEntriesAndSavesNothing()
        {
            string page = Submit("EmailSettings.aspx", "SaveDSettingsImgBtn", "SMTPTxt", "127.0.0.1", "FrmEmailTxt", "unsent@adr.test",
                "ToEmailTxt", "admin@adr.test", "txtPortNumber", "1", "chkBackupMail", "on");

            StringAssert.Contains(page, "value=\"unsent@adr.test\"");
            Assert.IsFalse(facade.SMTPGET().Any(m => m.FromAddress == "unsent@adr.test"));
        }

        [TestMethod]
        public void AutomationSettingsRoundTrip()
        {
            Automation before = facade.getAutomationSettings();
            try
            {
                string page = Submit("frmAutomationSettings.aspx", "btnOk", "cbkEnable", "on", "txtDays", "7", "AUTO", "rbtnDays");
                StringAssert.Contains(page, "Succesfully Saved");
                page = web.Get("frmAutomationSettings.aspx");
                StringAssert.Contains(page, "value=\"7\"");
                StringAssert.Contains(page, "id=\"ctl00_ContentPlaceHolder1_cbkEnable\" type=\"checkbox\" name=\"ctl00$ContentPlaceHolder1$cbkEnable\" checked=\"checked\"");
                StringAssert.Contains(page, "value=\"rbtnDays\" checked=\"checked\"");
            }
            finally
            {
                facade.AutomationSettings(before);
            }
        }

        [TestMethod]
        public void LogShowsLoggedMessageAndIsEmptyAfterClear()
        {
            // the page opens at the oldest messages: start from an empty log
            facade.LogClear();
            // a restore started and stopped: the restore worker logs that it was cancelled
            Assert.IsTrue(facade.RestoreBackupDoWork(-1, false));
            facade.RestoreStop();
            string page = web.Get("Log.aspx");
            StringAssert.Contains(page, "Restore is canceled...");

            page = web.Post("Log.aspx", page, new Dictionary<string, string> { { P + "buttonLogClear.x", "2" }, { P + "buttonLogClear.y", "2" } }, out _);

            StringAssert.Contains(page, "No Records Available");
            Assert.AreEqual(0, facade.LogGet().Rows.Count);
        }

        /// <summary>
        /// With the size set to 1 MB on frmLogfileConfiguration, the service's next log write moves a
        /// log over 1 MB to .bkp and starts a new one (the default, 50 MB, would keep appending).
        /// </summary>
        [TestMethod]
        public void LogfileSizeSetOnThePageRotatesTheServiceLog()
        {
            string log = Path.Combine(Site, "ADInteractionManager/ADInteractionManager.log");
            try
            {
                StringAssert.Contains(Submit("frmLogfileConfiguration.aspx", null, "txtDays", "1", "btnOk", "OK"), "configured sucessfully");
                File.AppendAllText(log, new string('-', 1100000) + Environment.NewLine);

                facade.RestoreBackupDoWork(-1, false); // logs "Started Restore process"
                for (int i = 0; i < 20 && new FileInfo(log).Length > 1048576; i++) Thread.Sleep(500);

                Assert.IsTrue(new FileInfo(log).Length < 1048576);
                Assert.IsTrue(new FileInfo(log + ".bkp").Length > 1048576);
            }
            finally
            {
                facade.SetLogfileConfig(50);
            }
        }

        /// <summary>
        /// A size that is not a number shows the page's red status (it was rethrown into an error page).
        /// </summary>
        [TestMethod]
        public void LogfileSizeNotANumberShowsTheStatus()
        {
            StringAssert.Matches(Submit("frmLogfileConfiguration.aspx", null, "txtDays", "ten", "btnOk", "OK"), new Regex("lblStatus\"[^>]*>Please change log file config<"));
        }

        // posts the page with the given field values (IDs in the content placeholder) and, when given, a click on the image button
        string Submit(string path, string imageButton, params string[] idValues)
        {
            var fields = new Dictionary<string, string>();
            for (int i = 0; i < idValues.Length; i += 2) fields[P + idValues[i]] = idValues[i + 1];
            if (imageButton != null)
            {
                fields[P + imageButton + ".x"] = "2";
                fields[P + imageButton + ".y"] = "2";
            }
            return web.Post(path, web.Get(path), fields, out _);
        }

        static IEnumerable<Entry> Flatten(IEnumerable<Entry> entries)
        {
            return entries.SelectMany(e => new[] { e }.Concat(Flatten(e.Children)));
        }

        static string FindRoot()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts/start.sh"))) root = Path.GetDirectoryName(root);
            return root;
        }
    }
}
