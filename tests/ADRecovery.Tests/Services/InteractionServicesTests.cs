using System;
using System.DirectoryServices;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADInteractionFacade.Workers;
using ADRecovery.Tests.Directory;
using ADRecovery.Tests.Service;
using ADRecovery.Tests.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Services
{
    /// <summary>
    /// The SOAP web service (InteractionWedService.asmx) and the WCF service (InteractionService.svc,
    /// basicHttpBinding) on the running site, called with the forms cookie of a login on UserLogin.aspx, against the
    /// Samba DC.
    /// </summary>
    [TestClass]
    public class InteractionServicesTests
    {
        static readonly IInteractionFacade facade = FacadeRemotingTests.Facade;
        static ADDomainAccount account;

        [ClassInitialize]
        public static void AddDomain(TestContext context)
        {
            LoginTests.StartSite(context);
            account = facade.DomainAccountSaveOrUpdate(0, 0, Samba.Realm.ToLowerInvariant(), "127.0.0.1", Samba.Root, Samba.User, Samba.Password, "svc" + Guid.NewGuid().ToString("N").Substring(0, 6));
        }

        /// <summary>
        /// The forms cookie of a login as admin on UserLogin.aspx.
        /// </summary>
        static string LoginCookie()
        {
            LoginTests web = new LoginTests();
            web.Login("admin", "admin", out Uri landed);
            return web.jar.GetCookieHeader(new Uri(LoginTests.Site));
        }

        /// <summary>
        /// Posts a SOAP 1.1 envelope calling the .asmx operation, with the cookie of a login unless told otherwise,
        /// and returns the answer.
        /// </summary>
        internal static string Soap(string operation, string arguments, bool login = true)
        {
            using (WebClient client = new WebClient())
            {
                if (login) client.Headers[HttpRequestHeader.Cookie] = LoginCookie();
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/" + operation + "\"";
                return client.UploadString(LoginTests.Site + "InteractionWedService.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                    + operation + " xmlns=\"http://tempuri.org/\">" + arguments + "</" + operation + "></soap:Body></soap:Envelope>");
            }
        }

        static long LastBackupId()
        {
            return facade.BackupsGetByBranhId(account.BranchId).Select(b => b.Id).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// The backup of this class's domain newer than <paramref name="after"/>, once the service's backup state
        /// for it ends (or, when another backup has started since, once it is stored complete).
        /// </summary>
        static BackupData BackupAfter(long after)
        {
            WorkerState state = null;
            for (int i = 0; i < 180; i++)
            {
                state = facade.GetBackupState();
                BackupData backup = facade.BackupsGetByBranhId(account.BranchId).FirstOrDefault(b => b.Id > after);
                if (backup != null && (state.BackupId == backup.Id ? state.Status != WorkerState.WorkerStatus.Processing : backup.IsComplete))
                {
                    if (state.BackupId == backup.Id)
                        Assert.AreEqual(WorkerState.WorkerStatus.Completed, state.Status);
                    return backup;
                }
                Thread.Sleep(1000);
            }
            Assert.Fail("no backup of the domain completed; the service's backup state: " + state.BackupId + " " + state.Status);
            return null;
        }

        [TestMethod]
        public void SoapBackUpDomainBacksTheDomainUp()
        {
            BackupTests.WaitUntilUnlocked();
            long last = LastBackupId();

            // without a login the call is sent to the login page
            StringAssert.Contains(Soap("BackUpDomain", "<domainID>" + account.BranchId + "</domainID>", false), "action=\"UserLogin.aspx?ReturnUrl=%2fInteractionWedService.asmx\"");
            StringAssert.Contains(Soap("BackUpDomain", "<domainID>" + account.BranchId + "</domainID>"), "<BackUpDomainResult />");

            Assert.IsTrue(BackupAfter(last).IsComplete);
        }

        [TestMethod]
        public void WcfBackUpDomainBacksTheDomainUp()
        {
            BackupTests.WaitUntilUnlocked();
            long last = LastBackupId();
            ChannelFactory<IInteractionService> factory = new ChannelFactory<IInteractionService>(new BasicHttpBinding(), LoginTests.Site + "InteractionService.svc");

            IInteractionService channel = factory.CreateChannel();
            using (new OperationContextScope((IContextChannel)channel))
            {
                HttpRequestMessageProperty request = new HttpRequestMessageProperty();
                request.Headers[HttpRequestHeader.Cookie] = LoginCookie();
                OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = request;
                Assert.AreEqual("", channel.BackUpDomain(account.BranchId));
            }

            Assert.IsTrue(BackupAfter(last).IsComplete);
            factory.Close();
        }

        /// <summary>
        /// A user deleted in the directory is undeleted by its name and gets the attributes of the latest backup back.
        /// </summary>
        [TestMethod]
        public void RestoreDelObjectBringsDeletedUserBackFromLatestBackup()
        {
            DirectoryEntry user = Samba.Create("user", "adr-s-");
            user.Properties["description"].Value = "kept in backup";
            user.CommitChanges();
            string dn = (string)user.Properties["distinguishedName"].Value;
            string guid = user.Guid.ToString();
            string name = (string)user.Properties["cn"].Value;
            BackupTests.WaitUntilUnlocked();
            long last = LastBackupId();
            facade.BackupBranch(account.BranchId);
            BackupAfter(last);
            user.Parent.Children.Remove(user);

            StringAssert.Contains(Soap("RestoreDelObject", "<domainID>" + account.Id + "</domainID><Name>" + name + "</Name>"), "<RestoreDelObjectResult />");

            DirectoryEntry back = Samba.Entry(dn);
            Assert.AreEqual(guid, back.Guid.ToString());
            Assert.AreEqual("kept in backup", back.Properties["description"].Value);
        }

        /// <summary>
        /// A name without a tombstone revives nothing, so nothing of the latest backup is written (the search base,
        /// the domain object, keeps what it holds now).
        /// </summary>
        [TestMethod]
        public void RestoreDelObjectOfUnknownNameLeavesDomainObjectAlone()
        {
            DirectoryEntry domain = Samba.Entry(Samba.BaseDn);
            object oem = domain.Properties["oEMInformation"].Value;
            domain.Properties["oEMInformation"].Value = "changed after the backup";
            domain.CommitChanges();
            try
            {
                StringAssert.Contains(Soap("RestoreDelObject", "<domainID>" + account.Id + "</domainID><Name>adr-none-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "</Name>"), "<RestoreDelObjectResult />");

                Assert.AreEqual("changed after the backup", Samba.Entry(Samba.BaseDn).Properties["oEMInformation"].Value);
            }
            finally
            {
                domain.Properties["oEMInformation"].Value = oem;
                domain.CommitChanges();
            }
        }
    }
}
