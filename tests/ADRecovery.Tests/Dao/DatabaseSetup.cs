using System.DirectoryServices;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ADInteractionManager;
using ADInteractionFacade.Model;
using ADInteractionFacade.ActiveDirectory;

namespace ADInteractionManager.ActiveDirectory
{
    [TestClass]
    public class DatabaseSetup
    {
        /// <summary>
        /// Runs once before any test in the assembly; it currently does nothing.
        /// </summary>
        [AssemblyInitialize]
        public static void IntializeAssembly(TestContext ctx)
        {
        }
    }
}
