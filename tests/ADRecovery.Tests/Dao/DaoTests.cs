/*
 * Runs the DAOs and the MsSqlHelper command methods against the local database. It checks the
 * installer's seeded rows, round trips of branches, domain accounts, schedules, mail and
 * restore-password settings, and failure reporting. The settings tests save the rows present
 * beforehand and write them back in finally. The failure tests each run one helper method on a
 * table or procedure name that is expected not to exist, through failsInTheDatabase.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using ADInteractionFacade.Model;
using ADInteractionManager.Dao;
using ADInteractionManager.MsSql;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Facade = ADInteractionManager.Interaction.ADInteractionFacade;

namespace ADRecovery.Tests.Dao
{
    /// <summary>The DAOs against database ldap on the local MariaDB, installed by DatabaseSetup.</summary>
    [TestClass]
    public class DaoTests
    {
        static DAOFactory dao = DAOFactory.LazyInstance;

        /// <summary>The database's error reaches the caller, not a value or an error of the helper's own.</summary>
        static void failsInTheDatabase(Action call)
        {
            // The test passes only when call throws a DbException. Any other exception escapes and
            // fails the test, and a normal return reaches Assert.Fail.
            try
            {
                call();
            }
            catch (DbException)
            {
                return;
            }
            Assert.Fail("the failed command returned as if it had succeeded");
        }

        [TestMethod]
        public void InstallerSeedsAdminAndAutomationSettings()
        {
            // The installer seeds admin/admin, and a wrong password must give false rather than
            // throw.
            Assert.IsTrue(new Facade().LoginToSystem("admin", "admin"));
            Assert.IsFalse(new Facade().LoginToSystem("admin", "wrong"));
            // kept as a salted hash, not in a form that gives the password back
            StringAssert.StartsWith(dao.UserDao.RetrieveByName("admin").Password, "PBKDF2:");
            // The installer also seeds the automation settings row with id 1.
            Assert.IsNotNull(dao.Automation.RetrieveById(1));
        }

        [TestMethod]
        public void BranchDomainAccountAndSchedule()
        {
            // An Id above zero shows the insert took the generated key.
            Branch branch = dao.BranchDao.SaveOrUpdate(new Branch { Url = "LDAP://dc/DC=x", DomainName = "x", DomainController = "dc", UserName = "u", Password = "p" });
            Assert.IsTrue(branch.Id > 0);
            // The branch password reads back exactly as saved.
            Assert.AreEqual("p", dao.BranchDao.RetrieveById(branch.Id).Password);

            ADDomainAccount account = dao.DomainAccountDao.SaveOrUpdate(new ADDomainAccount { BranchId = branch.Id, DomainName = "x", DomainController = "dc", UserName = "u", Password = "p" });
            Assert.IsTrue(account.Id > 0);
            // The account is found through the branch it was saved for.
            Assert.AreEqual(account.Id, dao.DomainAccountDao.RetrieveByBranchId(branch.Id).Id);

            ADScheduleEntry schedule = new ADScheduleEntry(branch.Id);
            schedule.StartTime.Date = new DateTime(2024, 5, 6, 7, 8, 0);
            schedule.RepeatIntervalHours = 12;
            schedule = dao.ScheduleDao.SaveOrUpdate(schedule);
            // The branch is new, so exactly one schedule belongs to it, with its start and 12-hour
            // interval unchanged.
            IList<ADScheduleEntry> schedules = dao.ScheduleDao.GetByBranchId(branch.Id);
            Assert.AreEqual(1, schedules.Count);
            Assert.AreEqual(schedule.StartTime.Date, schedules[0].StartTime.Date);
            Assert.AreEqual(12, schedules[0].RepeatIntervalHours);
        }

        [TestMethod]
        public void MailConfigKeepsOneRow()
        {
            Facade facade = new Facade();
            // Two saves that differ in password and port must leave one row holding the second
            // save's values.
            facade.ConfigEmail("127.0.0.1", "a@x", "b@x", "Yes", "u", "p1", "Yes", "No", "", "25");
            facade.ConfigEmail("127.0.0.1", "a@x", "b@x", "Yes", "u", "p2", "Yes", "No", "", "2525");
            IList<MailConfig> configs = dao.MailConfigDao.RetrieveAll();
            Assert.AreEqual(1, configs.Count);
            Assert.AreEqual("p2", configs[0].Password);
            Assert.AreEqual("2525", configs[0].PortNumber);
        }

        [TestMethod]
        public void MailConfigDeleteRemovesTheSavedSettings()
        {
            // Existing rows are kept and saved again in finally.
            IList<MailConfig> before = dao.MailConfigDao.RetrieveAll();
            // A random password marks this test's row. Delete gets a MailConfig with only Password
            // set and is expected to find that row.
            string password = "p-" + Guid.NewGuid().ToString("N");
            try
            {
                dao.MailConfigDao.SaveOrUpdate(new MailConfig { SMTP = "127.0.0.1", FromAddress = "a@x", ToAddress = "b@x", Authenticate = "No", UserName = "u", Password = password, BackupCreatedMail = "No", BackupDeletedMail = "No", UseSecureSSLorTLS = "No", PortNumber = "2525" });
                dao.MailConfigDao.Delete(new MailConfig { Password = password });
                Assert.AreEqual(0, dao.MailConfigDao.RetrieveAll().Count(c => c.Password == password));
            }
            finally
            {
                // Each earlier row is saved again whether or not Delete touched it.
                foreach (MailConfig config in before)
                {
                    dao.MailConfigDao.SaveOrUpdate(config);
                }
            }
        }

        [TestMethod]
        public void PwdConfigDeleteRemovesTheSavedPassword()
        {
            // Id 0 is read as the current restore password; null means there is none to put back.
            PwdConfig current = dao.PwdConfigDao.RetrieveById(0);
            string password = "p-" + Guid.NewGuid().ToString("N");
            try
            {
                // The row is matched for deletion by its random password alone.
                dao.PwdConfigDao.SaveOrUpdate(new PwdConfig { Password = password });
                dao.PwdConfigDao.Delete(new PwdConfig { Password = password });
                Assert.AreEqual(0, dao.PwdConfigDao.RetrieveAll().Count(c => c.Password == password));
            }
            finally
            {
                // the restore password in use before the test stays the current one
                if (current != null)
                {
                    dao.PwdConfigDao.SaveOrUpdate(current);
                }
            }
        }

        [TestMethod]
        public void FailedCommandWithANullValueReportsTheDatabaseError()
        {
            // A null parameter value must not hide the database error.
            failsInTheDatabase(() => MsSqlHelper.ExecuteNonQuery("delete from t_missing where f_id=@f_id", "@f_id", null));
        }

        [TestMethod]
        public void FailedSingleReadReachesTheCaller()
        {
            // The row callback is a placeholder; only the failure matters.
            failsInTheDatabase(() => MsSqlHelper.ExecuteReader("select * from t_missing", (r, p) => null, null));
        }

        [TestMethod]
        public void FailedListReadReachesTheCaller()
        {
            // Same check for the list reader, with an empty list as the target.
            failsInTheDatabase(() => MsSqlHelper.ExecuteReaderList("select * from t_missing", (o, r, p) => o, new List<Entry>(), null));
        }

        [TestMethod]
        public void FailedTableReadReachesTheCaller()
        {
            // Same check for the DataTable reader.
            failsInTheDatabase(() => MsSqlHelper.ExecuteReaderDT("select * from t_missing"));
        }

        [TestMethod]
        public void FailedScalarReachesTheCaller()
        {
            // Same check for the scalar path.
            failsInTheDatabase(() => MsSqlHelper.ExecuteScalar("select count(*) from t_missing"));
        }

        [TestMethod]
        public void FailedWriteReachesTheCaller()
        {
            // Same check for a write without parameters.
            failsInTheDatabase(() => MsSqlHelper.ExecuteNonQuery("delete from t_missing"));
        }

        [TestMethod]
        public void FailedProcedureReachesTheCaller()
        {
            // Same check for stored procedure calls.
            failsInTheDatabase(() => MsSqlHelper.ExecuteNonQuerySP("MissingProcedure"));
        }

        [TestMethod]
        public void FailedBulkInsertReachesTheCaller()
        {
            // no staging tables were made for backup 0
            System.Data.DataTable values = new System.Data.DataTable();
            values.Columns.Add("f_value", typeof(string));
            values.Rows.Add("x");
            // Index 2 is the value table, the same index the backup helper uses for values.
            failsInTheDatabase(() => dao.BackupDataDao.BulkInsert(0, values, 2));
        }
    }
}
