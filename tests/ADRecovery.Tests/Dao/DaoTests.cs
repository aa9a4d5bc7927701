using System;
using System.Collections.Generic;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Facade = ADInteractionManager.Interaction.ADInteractionFacade;

namespace ADRecovery.Tests.Dao
{
    /// <summary>The DAOs against database ldap on the local MariaDB, installed by DatabaseSetup.</summary>
    [TestClass]
    public class DaoTests
    {
        static DAOFactory dao = DAOFactory.LazyInstance;

        [TestMethod]
        public void InstallerSeedsAdminAndAutomationSettings()
        {
            Assert.IsTrue(new Facade().LoginToSystem("admin", "admin"));
            Assert.IsFalse(new Facade().LoginToSystem("admin", "wrong"));
            // kept as a salted hash, not in a form that gives the password back
            StringAssert.StartsWith(dao.UserDao.RetrieveByName("admin").Password, "PBKDF2:");
            Assert.IsNotNull(dao.Automation.RetrieveById(1));
        }

        [TestMethod]
        public void BranchDomainAccountAndSchedule()
        {
            Branch branch = dao.BranchDao.SaveOrUpdate(new Branch { Url = "LDAP://dc/DC=x", DomainName = "x", DomainController = "dc", UserName = "u", Password = "p" });
            Assert.IsTrue(branch.Id > 0);
            Assert.AreEqual("p", dao.BranchDao.RetrieveById(branch.Id).Password);

            ADDomainAccount account = dao.DomainAccountDao.SaveOrUpdate(new ADDomainAccount { BranchId = branch.Id, DomainName = "x", DomainController = "dc", UserName = "u", Password = "p" });
            Assert.IsTrue(account.Id > 0);
            Assert.AreEqual(account.Id, dao.DomainAccountDao.RetrieveByBranchId(branch.Id).Id);

            ADScheduleEntry schedule = new ADScheduleEntry(branch.Id);
            schedule.StartTime.Date = new DateTime(2024, 5, 6, 7, 8, 0);
            schedule.RepeatIntervalHours = 12;
            schedule = dao.ScheduleDao.SaveOrUpdate(schedule);
            IList<ADScheduleEntry> schedules = dao.ScheduleDao.GetByBranchId(branch.Id);
            Assert.AreEqual(1, schedules.Count);
            Assert.AreEqual(schedule.StartTime.Date, schedules[0].StartTime.Date);
            Assert.AreEqual(12, schedules[0].RepeatIntervalHours);
        }

        [TestMethod]
        public void MailConfigKeepsOneRow()
        {
            Facade facade = new Facade();
            facade.ConfigEmail("127.0.0.1", "a@x", "b@x", "Yes", "u", "p1", "Yes", "No", "", "25");
            facade.ConfigEmail("127.0.0.1", "a@x", "b@x", "Yes", "u", "p2", "Yes", "No", "", "2525");
            IList<MailConfig> configs = dao.MailConfigDao.RetrieveAll();
            Assert.AreEqual(1, configs.Count);
            Assert.AreEqual("p2", configs[0].Password);
            Assert.AreEqual("2525", configs[0].PortNumber);
        }
    }
}
