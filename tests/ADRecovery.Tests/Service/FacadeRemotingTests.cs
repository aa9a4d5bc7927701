using System;
using System.Diagnostics;
using System.IO;
using ADInteractionFacade;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ADRecovery.Tests.Service
{
    /// <summary>
    /// Calls the running service (scripts/start.sh) over remoting, at the address the web site uses.
    /// </summary>
    [TestClass]
    public class FacadeRemotingTests
    {
        public const string Url = "tcp://localhost:8085/ADInteractionManager/InteractionFacade.rem";

        public static IInteractionFacade Facade
        {
            get { return (IInteractionFacade)Activator.GetObject(typeof(IInteractionFacade), Url); }
        }

        [TestMethod]
        public void ServiceAnswersLoginBranchesAndLog()
        {
            IInteractionFacade facade = Facade;
            Assert.IsTrue(facade.LoginToSystem("admin", "admin"));
            Assert.IsFalse(facade.LoginToSystem("admin", "wrong"));
            Assert.IsNotNull(facade.GetBranches());
            Assert.IsTrue(facade.LogGet().Columns.Contains("f_message"));
        }

        /// <summary>
        /// The service process (its PID in scripts/service.sh's lock file) runs at normal priority, so its
        /// long jobs do not starve other processes.
        /// </summary>
        [TestMethod]
        public void ServiceRunsAtNormalPriority()
        {
            string lockFile = Environment.GetEnvironmentVariable("ADR_SERVICE_LOCK") ?? "/tmp/ADInteractionManager.exe.lock";
            Process service = Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim()));
            Assert.AreEqual(ProcessPriorityClass.Normal, service.PriorityClass);
        }
    }
}
