/*
 * Tests the backup export, download and import on Domains.aspx, and the backup download settings
 * page, by raw HTTP posts on a LoginTests session. Before each test an account is saved through
 * the facade and the admin logs in; after each test the account is deleted. A test takes a backup
 * through BackupTests, then uses Select and Press to choose the domain and backup and press a
 * button. Wait then ticks the page's timer until the work ends. Download and Upload build their
 * requests by hand, because one answers with a file and the other posts a multipart body. The
 * tests check results against the stored entries through the DAO layer and SQL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using ADInteractionManager.MsSql;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Web
{
    /// <summary>
    /// Export of a backup to a .bin file, its download and its import as a new backup on Domains.aspx, and the backup
    /// download settings of frmBackupDownload, on the running site (scripts/start.sh) against the Samba DC.
    /// </summary>
    [TestClass]
    public class ExportImportTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        LoginTests web = new LoginTests();
        IInteractionFacade facade = FacadeRemotingTests.Facade;
        /// <summary>
        /// Reads and writes backups, entries and attribute values directly, bypassing the facade.
        /// </summary>
        DAOFactory dao = DAOFactory.LazyInstance;
        /// <summary>
        /// Set before each test; the helpers use it to select the domain and to build expected file
        /// names.
        /// </summary>
        ADDomainAccount account;

        [ClassInitialize]
        public static void StartSite(TestContext context)
        {
            LoginTests.StartSite(context);
        }

        // an account of the CN=Users container only, so that a backup takes a moment
        [TestInitialize]
        public void AddDomain()
        {
            // Id and branch 0 make the facade add a new account. The controller name "localhost"
            // becomes the first part of the exported file's name.
            account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "localhost", "LDAP://127.0.0.1/CN=Users," + Samba.BaseDn, Samba.User, Samba.Password, "export");
            web.Login("admin", "admin", out Uri landed);
        }

        [TestCleanup]
        public void DeleteDomain()
        {
            // TestCleanup runs after failed tests too, so the account never outlives its test.
            facade.DomainAccountDelete(account.Id);
        }

        [TestMethod]
        public void ExportedBackupIsDownloadedAndImportedAsABackupWithTheSameContent()
        {
            BackupData source = BackupTests.BackUp(account.BranchId);
            // Selects the domain, presses Export with the source backup chosen, then polls until
            // the export is no longer in progress.
            string page = Wait(Press(Select(), source.Id, "buttonExportBackup"), source.Id);
            byte[] file = Download(page, source.Id, out string name);
            Assert.AreEqual(FileName(source), name);

            // Waits until the service is free again, so the import is not refused as running
            // during a backup.
            BackupTests.WaitUntilUnlocked();
            Wait(Upload(page, source.Id, name, file, "Upload backup is in progress..."), source.Id);

            // The imported copy is the branch's only other backup.
            BackupData copy = facade.BackupsGetByBranhId(account.BranchId).Single(b => b.Id != source.Id);
            Assert.AreEqual(source.Date, copy.Date);
            List<string> content = Content(source);
            // Guards against an empty comparison, which would pass trivially.
            Assert.IsTrue(content.Count > 100);
            // AreEquivalent ignores order but counts duplicates, so every entry and value must
            // match one for one.
            CollectionAssert.AreEquivalent(content, Content(copy));
            // parent refs as a backup of the directory writes them
            Assert.AreEqual(0, MsSqlHelper.ExecuteScalar("select count(*) from t_entries where f_backup_id=@id and refParentEntryID<>0", "@id", copy.Id));
        }

        /// <summary>
        /// Deleting a backup leaves the domain selected for the next export; the file is named by the backup's time on a 24-hour clock.
        /// </summary>
        [TestMethod]
        public void ExportAfterADeleteNamesTheFileByTheDomainAndTheBackupsTime()
        {
            // Both backups are written straight through the DAO without reading the directory. The
            // kept one is at 15.5 hours, that is 15:30 today.
            BackupData kept = dao.BackupDataDao.SaveOrUpdate(new BackupData { BranchId = account.BranchId, Date = DateTime.Today.AddHours(15.5), IsComplete = true });
            BackupData deleted = dao.BackupDataDao.SaveOrUpdate(new BackupData { BranchId = account.BranchId, Date = DateTime.Today.AddHours(16), IsComplete = true });
            // Pressed on the page from Select, so the domain is already chosen.
            string page = Press(Select(), deleted.Id, "buttonDeleteBackup");
            StringAssert.Contains(page, " backup is done");

            page = Wait(Press(page, kept.Id, "buttonExportBackup"), kept.Id);
            Download(page, kept.Id, out string name);
            // Worked example: controller localhost, domain name, today as dd-MM-yyyy, then 15:30
            // written as 15-30.
            Assert.AreEqual("localhost-" + account.DomainName + "." + DateTime.Today.ToString("dd-MM-yyyy") + ".15-30.bin", name);
        }

        [TestMethod]
        public void UploadDuringABackupIsRefusedWithAMessage()
        {
            string page = Select();
            BackupTests.WaitUntilUnlocked();
            // Starts a backup through the facade, so the upload below arrives while it runs.
            facade.BackupBranch(account.BranchId);
            // Backup id 0 leaves the backups list unselected.
            Upload(page, 0, "localhost-" + account.DomainName + ".bin", new byte[] { 1 }, "Backup is in progress... Please wait until backup is finished.");
            BackupTests.WaitUntilUnlocked();
            // After the running backup ends, it is the only backup on the branch, so the refused
            // upload added nothing.
            Assert.AreEqual(1, facade.BackupsGetByBranhId(account.BranchId).Count);
        }

        /// <summary>
        /// A file that only has ".bin" inside its name, before another extension, is not taken as a backup file.
        /// </summary>
        [TestMethod]
        public void UploadOfAnotherFileTypeIsRefused()
        {
            BackupTests.WaitUntilUnlocked();
            // The name ends in .txt even though ".bin" appears inside it.
            Upload(Select(), 0, "localhost-" + account.DomainName + ".bin.txt", new byte[] { 1 }, "Please select correct backup file.");
            Assert.AreEqual(0, facade.BackupsGetByBranhId(account.BranchId).Count);
        }

        /// <summary>
        /// With a folder and "download to shared" saved on frmBackupDownload, the service writes each new backup's file there.
        /// </summary>
        [TestMethod]
        public void SavedDownloadSettingsPutANewBackupsFileInTheirFolder()
        {
            // A fresh temp folder, named with 8 hex digits of a new GUID.
            string folder = Path.Combine(Path.GetTempPath(), "adr-export-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                SaveSettings(folder, true);
                // the share's password is kept encrypted, neither plain nor in Base64
                string settings = File.ReadAllText(Path.Combine(SettingsTests.Site, "Scripts/ServerSettings.XML"));
                StringAssert.Contains(settings, "<Password>");
                Assert.IsFalse(settings.Contains("Share.Pw1") || settings.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Share.Pw1"))));
                string file = Path.Combine(folder, FileName(BackupTests.BackUp(account.BranchId)));
                // Polls for up to about two minutes; the file is accepted only once DownloadStatus
                // also reads 0.
                for (int i = 0; i < 120 && !(File.Exists(file) && facade.DownloadStatus == 0); i++) Thread.Sleep(1000);
                Assert.IsTrue(File.Exists(file));
            }
            finally
            {
                // Restores an empty, unticked setting so that later backups are not written to the
                // folder deleted next.
                SaveSettings("", false);
                System.IO.Directory.Delete(folder, true);
            }
        }

        void SaveSettings(string folder, bool shared)
        {
            var fields = new Dictionary<string, string> { { P + "txtServer", folder }, { P + "txtUserName", "" }, { P + "txtPassword", "Share.Pw1" }, { P + "btnOk.x", "2" }, { P + "btnOk.y", "2" } };
            // A browser leaves an unticked checkbox out of the post, so the field is sent only
            // when shared is true.
            if (shared) fields[P + "chkBackupDownload"] = "on";
            StringAssert.Contains(web.Post("frmBackupDownload.aspx", web.Get("frmBackupDownload.aspx"), fields, out _), "Saved Successfully.");
        }

        string FileName(BackupData backup)
        {
            // For a backup dated 15:30, the date part reads "dd-MM-yyyy.15-30", with HH giving the
            // 24-hour clock.
            return account.DomainController + "-" + account.DomainName + "." + backup.Date.ToString("dd-MM-yyyy.HH-mm") + ".bin";
        }

        // entries, and each value with its entry's GUID and its attribute's name
        List<string> Content(BackupData backup)
        {
            var rows = new List<string>();
            foreach (Entry e in dao.EntryDao.RetrieveByBackup(backup))
            {
                // One row per entry with its own fields, joined by "|"; the attribute value rows
                // below are keyed by the entry's GUID.
                rows.Add(string.Join("|", e.DN, e.ParentDN, e.SchemaClassName, e.ObjectGUID, e.IsGPO));
                foreach (ADInteractionFacade.Model.Attribute a in dao.AttributeDao.RetrieveByEntry(e))
                    foreach (AttributeValue v in dao.AttributeValueDao.RetrieveByAttribute(a))
                        rows.Add(string.Join("|", e.ObjectGUID, a.Name, v.Type, v.Value));
            }
            return rows;
        }

        string Select()
        {
            // Posts back as the domain list's selection change would, with this account chosen,
            // and returns the page that results.
            return web.Post("Domains.aspx", web.Get("Domains.aspx"), new Dictionary<string, string> { { "__EVENTTARGET", P + "listBoxDomains" }, { P + "listBoxDomains", account.Id.ToString() } }, out _);
        }

        // the account's domain and the backup (0: none) chosen in the lists, and an image button pressed
        Dictionary<string, string> Fields(long backupId, string button)
        {
            // The image button's click coordinates mark it as the button pressed.
            var fields = new Dictionary<string, string> { { P + "listBoxDomains", account.Id.ToString() }, { P + button + ".x", "2" }, { P + button + ".y", "2" } };
            // With 0, the backups list stays unselected.
            if (backupId > 0) fields[P + "listBoxBackups"] = backupId.ToString();
            return fields;
        }

        string Press(string page, long backupId, string button)
        {
            return web.Post("Domains.aspx", page, Fields(backupId, button), out _);
        }

        // ticks the page's timer until the export or import is no longer in progress
        string Wait(string page, long backupId)
        {
            // Posts as the page's timer would, keeping the domain and the backup selected on each
            // tick.
            var tick = new Dictionary<string, string> { { "__EVENTTARGET", P + "tmrPostBack" }, { P + "listBoxDomains", account.Id.ToString() }, { P + "listBoxBackups", backupId.ToString() } };
            int i = 0;
            do
            {
                // Up to 150 ticks of 2 seconds each, so about five minutes plus the request time.
                Thread.Sleep(2000);
                // Hidden adds page fields into the dictionary it gets and never replaces a key
                // already set, so a fresh copy on each tick takes the hidden values of the latest
                // page.
                page = web.Post("Domains.aspx", page, new Dictionary<string, string>(tick), out _);
            } while (page.Contains("inprogress....") && ++i < 150);
            Assert.IsFalse(page.Contains("inprogress...."));
            return page;
        }

        // presses Download and returns the file and the name the site gives it
        byte[] Download(string page, long backupId, out string name)
        {
            // The body is built here and sent with Send because the answer is a binary file, read
            // as bytes rather than as text.
            string body = LoginTests.FormBody(LoginTests.Hidden(page, Fields(backupId, "btnDownload")));
            using (HttpWebResponse response = Send(Encoding.ASCII.GetBytes(body), "application/x-www-form-urlencoded"))
            using (var data = new MemoryStream())
            {
                // Takes everything after "filename=" in Content-Disposition, or an empty name if
                // the header is missing.
                name = Regex.Match(response.Headers["Content-Disposition"] ?? "", "filename=(.*)").Groups[1].Value;
                response.GetResponseStream().CopyTo(data);
                return data.ToArray();
            }
        }

        // posts the form as multipart/form-data with the file in the page's file input
        string Upload(string page, long backupId, string name, byte[] file, string message)
        {
            Dictionary<string, string> fields = LoginTests.Hidden(page, Fields(backupId, "buttonImportBackup"));
            // A random boundary keeps the separator out of the field values and the file bytes.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            Action<string> write = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
            // Each form field goes in its own part, named after the field.
            foreach (var f in fields) write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            // The file part uses the page's file input name and the given file name.
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + P + "fileBackupUpload\"; filename=\"" + name + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(file, 0, file.Length);
            // The closing boundary ends with "--" to mark the end of the body.
            write("\r\n--" + boundary + "--\r\n");
            using (HttpWebResponse response = Send(body.ToArray(), "multipart/form-data; boundary=" + boundary))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                page = reader.ReadToEnd();
                StringAssert.Contains(page, message);
                return page;
            }
        }

        HttpWebResponse Send(byte[] body, string contentType)
        {
            // Posts to Domains.aspx with this session's cookies and a five-minute timeout. Unlike
            // LoginTests.Send, GetResponse here throws on an HTTP error status.
            var request = (HttpWebRequest)WebRequest.Create(LoginTests.Site + "Domains.aspx");
            request.CookieContainer = web.jar;
            request.Timeout = 300000;
            request.Method = "POST";
            request.ContentType = contentType;
            using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            return (HttpWebResponse)request.GetResponse();
        }
    }
}
