using System;
using System.Linq;
using System.Threading;
using ADInteractionFacade;
using ADInteractionFacade.Model;
using ADRecovery.Tests.Web;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Service
{
    /// <summary>
    /// The running service's schedule timers (scripts/start.sh), against the Samba DC.
    /// </summary>
    [TestClass]
    public class ScheduledBackupTests
    {
        IInteractionFacade facade = FacadeRemotingTests.Facade;

        [TestMethod]
        public void ScheduleDueNowStartsABackupOfItsBranch()
        {
            ADDomainAccount account = DomainsTests.TestDomain();
            BackupTests.WaitUntilUnlocked();
            long[] before = facade.BackupsGetByBranhId(account.BranchId).Select(b => b.Id).ToArray();

            // the timer is set to the schedule's start rounded up to the second plus 30 s
            ADScheduleEntry schedule = facade.ScheduleSaveOrUpdate(0, account.BranchId, "due now", DateTime.Now.AddSeconds(5), 0, 1);
            try
            {
                for (int i = 0; i < 90 && facade.BackupsGetByBranhId(account.BranchId).Count == before.Length; i++) Thread.Sleep(1000);
                BackupTests.WaitUntilUnlocked();

                Assert.IsTrue(facade.BackupsGetByBranhId(account.BranchId).Single(b => !before.Contains(b.Id)).IsComplete);
            }
            finally
            {
                facade.ScheduleDelete(schedule.Id);
            }
        }
    }
}
