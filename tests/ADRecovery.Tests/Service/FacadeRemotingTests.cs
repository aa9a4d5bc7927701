using System;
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
    }
}
