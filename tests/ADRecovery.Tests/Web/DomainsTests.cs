/*
 * Drives the site's domain and schedule pages over HTTP as the admin user. It checks each outcome
 * through the remoting facade, which also clears or prepares accounts and schedules before the
 * pages are used. Each test logs in on its own LoginTests client, fetches a form and posts it back
 * with that page's hidden fields plus the fields it sets. Fields builds the values of the domain
 * form. TestDomain is also called from other test classes, so any of them can rely on an account
 * for the controller at 127.0.0.1. The class start must bring the site up first, since every
 * request goes to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Web
{
    /// <summary>
    /// Domain accounts and schedules on the running site (scripts/start.sh) against the Samba DC, logged in as admin.
    /// </summary>
    [TestClass]
    public class DomainsTests
    {
        /// <summary>
        /// Name prefix ASP.NET gives to controls inside the master page's content placeholder.
        /// Posted field names carry it so that they match the controls on pages built on that
        /// master page.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// Lower-cased realm, used both as the typed domain name and in the page text the tests
        /// compare against.
        /// </summary>
        static readonly string Domain = Samba.Realm.ToLowerInvariant();
        /// <summary>
        /// MSTest builds a new instance for each test, so each test starts with an empty cookie jar
        /// and must log in before it uses a page.
        /// </summary>
        LoginTests web = new LoginTests();
        IInteractionFacade facade = FacadeRemotingTests.Facade;

        [ClassInitialize]
        public static void StartSite(TestContext context)
        {
            // Starts the site only if it does not answer yet; other test classes share this start.
            LoginTests.StartSite(context);
        }

        /// <summary>
        /// The account of the Samba test domain on 127.0.0.1, saved through the facade (added when there is none). Saving
        /// reloads the service's branches, which a service started less than a minute ago has not read yet.
        /// </summary>
        internal static ADDomainAccount TestDomain()
        {
            IInteractionFacade facade = FacadeRemotingTests.Facade;
            ADDomainAccount account = facade.DomainAccountsGet().FirstOrDefault(a => a.DomainController == "127.0.0.1") ?? new ADDomainAccount();
            return facade.DomainAccountSaveOrUpdate(account.Id, account.BranchId, Domain, "127.0.0.1", Samba.Root, Samba.User, Samba.Password, "test domain");
        }

        /// <summary>
        /// The folder where the SMTP stand-in (stubs/smtp.sh) keeps each mail it receives.
        /// </summary>
        internal static string Maildir()
        {
            // Walks up from the test binaries' folder to the first folder holding
            // scripts/start.sh. If no parent has it, GetDirectoryName reaches null and
            // Path.Combine throws.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts/start.sh"))) root = Path.GetDirectoryName(root);
            // ADR_SMTP_DIR overrides the default run/smtp under that root. Delivered mail is read
            // from its maildir/new subfolder.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("ADR_SMTP_DIR") ?? Path.Combine(root, "run/smtp"), "maildir/new");
            // Created up front so GetFiles does not throw before the first mail arrives.
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }

        [TestMethod]
        public void FirstDomainIsCheckedAgainstTheDirectoryAndSaved()
        {
            // With every account deleted, no branch is left, so the admin's login lands on the
            // first-domain form.
            foreach (ADDomainAccount a in facade.DomainAccountsGet()) facade.DomainAccountDelete(a.Id);
            string page = web.Login("admin", "admin", out Uri landed);
            StringAssert.EndsWith(landed.AbsolutePath, "/AddFirstDomain.aspx");

            page = web.Post("AddFirstDomain.aspx", page, Fields("", "wrong.test", "127.0.0.1"), out landed);
            StringAssert.Contains(page, "Invalid Domain");
            // No branch means the refused form saved nothing.
            Assert.AreEqual(0, facade.GetBranches().Count);

            // Snapshot of the mail already present, so the Except below only sees mail sent by
            // this save.
            string[] mails = System.IO.Directory.GetFiles(Maildir());
            // Posts from the error page's HTML so that its current view state goes back with the
            // form.
            web.Post("AddFirstDomain.aspx", page, Fields("", Domain, "127.0.0.1"), out landed);

            // Single also proves that exactly one account was created.
            ADDomainAccount account = facade.DomainAccountsGet().Single();
            Assert.AreEqual("/Schedules.aspx?DomainId=" + account.Id, landed.PathAndQuery);
            // The new branch keeps the LDAP root given in the form.
            Assert.AreEqual(Samba.Root, facade.GetBranch(account.BranchId).Url);
            // the install notice goes to the SMTP server web.config names
            Assert.IsTrue(System.IO.Directory.GetFiles(Maildir()).Except(mails).Any(f => File.ReadAllText(f).Contains("Subject: Installation Confirmation.")));
        }

        [TestMethod]
        public void DomainIsAddedEditedAndDeleted()
        {
            TestDomain(); // the last domain cannot be deleted
            // Clears any account left on localhost, so the Single below can only find the one this
            // test adds.
            foreach (ADDomainAccount a in facade.DomainAccountsGet().Where(a => a.DomainController == "localhost")) facade.DomainAccountDelete(a.Id);
            web.Login("admin", "admin", out Uri landed);

            // AddDomain is built on the master page, so its fields carry the placeholder prefix P.
            web.Post("AddDomain.aspx", web.Get("AddDomain.aspx"), Fields(P, Domain, "localhost", "added"), out landed);
            ADDomainAccount account = facade.DomainAccountsGet().Single(a => a.DomainController == "localhost");
            Assert.AreEqual("/Schedules.aspx?DomainId=" + account.Id, landed.PathAndQuery);

            // DomainId in the query opens the form on the existing account, so this post updates
            // it rather than adding another.
            string edit = "AddDomain.aspx?DomainId=" + account.Id;
            web.Post(edit, web.Get(edit), Fields(P, Domain, "localhost", "edited"), out landed);
            string page = web.Get("Domains.aspx");
            // The domain list shows the name followed by the description in parentheses, for
            // example "name(edited)".
            StringAssert.Contains(page, ">" + Domain + "(edited)<");

            // An image button posts its click coordinates as .x and .y fields; the list box value
            // picks the account to delete.
            page = web.Post("Domains.aspx", page, new Dictionary<string, string> { { P + "listBoxDomains", account.Id.ToString() }, { P + "buttonDeleteDomain.x", "2" }, { P + "buttonDeleteDomain.y", "2" } }, out landed);
            StringAssert.Contains(page, "Deletion " + Domain + " is done");
            Assert.IsFalse(facade.DomainAccountsGet().Any(a => a.Id == account.Id));
            // Deleting the account also removes its branch.
            Assert.IsFalse(facade.GetBranches().Any(b => b.Id == account.BranchId));
        }

        /// <summary>
        /// The domain one admin edits stays his while another admin opens the add form.
        /// </summary>
        [TestMethod]
        public void EditIsNotTakenOverByAnotherAdminsAddForm()
        {
            ADDomainAccount account = TestDomain();
            // A second client with its own cookie jar gives a separate session for the same user.
            LoginTests other = new LoginTests();
            web.Login("admin", "admin", out Uri landed);
            other.Login("admin", "admin", out landed);
            string edit = "AddDomain.aspx?DomainId=" + account.Id;
            string page = web.Get(edit);

            // The other session opens the add form between this client's GET and POST of the edit
            // form.
            other.Get("AddDomain.aspx");
            web.Post(edit, page, Fields(P, Domain, "127.0.0.1", "kept"), out landed);

            // The edit still lands on the original account's schedules and updates that account.
            Assert.AreEqual("/Schedules.aspx?DomainId=" + account.Id, landed.PathAndQuery);
            Assert.AreEqual("kept", facade.DomainAccountGetByDomainId(account.Id).Description);
        }

        [TestMethod]
        public void ScheduleIsAddedEditedAndDeleted()
        {
            ADDomainAccount account = TestDomain();
            // Removes the branch's schedules so that Single finds only the one added here.
            foreach (ADScheduleEntry s in facade.SchedulesGetByBranchId(account.BranchId)) facade.ScheduleDelete(s.Id);
            web.Login("admin", "admin", out Uri landed);
            string path = "Schedules.aspx?DomainId=" + account.Id;
            // A days interval with hdnInterval 2 is expected to be stored as 2 × 24 = 48 repeat
            // hours. The start is tomorrow at 02:30, from the date, hours and minutes fields.
            var fields = new Dictionary<string, string> { { P + "descriptionTextBox", "nightly" }, { P + "txtCalendar", DateTime.Today.AddDays(1).ToShortDateString() },
                { P + "startHoursTextBox", "2" }, { P + "startMinutesTextBox", "30" }, { P + "interval", "rdbtnDays" }, { P + "hdnInterval", "2" },
                { P + "addScheduleButton.x", "2" }, { P + "addScheduleButton.y", "2" } };

            string page = web.Post(path, web.Get(path), fields, out landed);
            StringAssert.Contains(page, "Successfully Saved");
            ADScheduleEntry schedule = facade.SchedulesGetByBranchId(account.BranchId).Single();
            Assert.AreEqual(48, schedule.RepeatIntervalHours);
            Assert.AreEqual(DateTime.Today.AddDays(1).AddHours(2).AddMinutes(30), schedule.StartTime.Date);

            // choosing it in the list loads it into the form; Save writes the edits
            string id = schedule.Id.ToString();
            // Naming the list box in __EVENTTARGET posts back as its selection change would, which
            // fills the form from the chosen schedule.
            page = web.Post(path, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "schedulesListBox" }, { P + "schedulesListBox", id } }, out landed);
            StringAssert.Contains(page, "value=\"nightly\"");
            fields[P + "descriptionTextBox"] = "every 5 hours";
            // An hours interval with hdnInterval 5 is expected to be stored as 5 repeat hours,
            // with no multiplying.
            fields[P + "interval"] = "rdbtnHour";
            fields[P + "hdnInterval"] = "5";
            // The selected list entry tells Save which schedule to update.
            fields[P + "schedulesListBox"] = id;
            // The add button's coordinates are dropped, so Save is the only button pressed.
            fields.Remove(P + "addScheduleButton.x");
            fields.Remove(P + "addScheduleButton.y");
            fields[P + "saveButton.x"] = fields[P + "saveButton.y"] = "2";
            page = web.Post(path, page, fields, out landed);
            schedule = facade.SchedulesGetByBranchId(account.BranchId).Single();
            Assert.AreEqual("every 5 hours", schedule.Description);
            Assert.AreEqual(5, schedule.RepeatIntervalHours);

            // Delete needs only the selected schedule and the button's coordinates.
            page = web.Post(path, page, new Dictionary<string, string> { { P + "schedulesListBox", id }, { P + "deleteScheduleButton.x", "2" }, { P + "deleteScheduleButton.y", "2" } }, out landed);
            StringAssert.Contains(page, "Schedule successfully deleted");
            Assert.AreEqual(0, facade.SchedulesGetByBranchId(account.BranchId).Count);
        }

        // the domain form's fields (prefix: the content placeholder's, or none on AddFirstDomain) and its Save button
        static Dictionary<string, string> Fields(string prefix, string domain, string controller, string description = "first")
        {
            // Every value the domain form checks is filled, and the Save image button's
            // coordinates mark it as the button pressed.
            return new Dictionary<string, string> { { prefix + "domainNameTxt", domain }, { prefix + "DomainControllerTxt", controller },
                { prefix + "userNameTxt", Samba.User }, { prefix + "passwordTxt", Samba.Password }, { prefix + "backupDescriptionTxt", description },
                { prefix + "SaveDSettingsImgBtn.x", "2" }, { prefix + "SaveDSettingsImgBtn.y", "2" } };
        }
    }
}
