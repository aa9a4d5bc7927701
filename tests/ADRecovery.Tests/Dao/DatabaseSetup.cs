using System;
using System.IO;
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
        /// Runs once before any test in the assembly: installs database ldap on the local MariaDB
        /// (stubs/mariadb.sh) the way the setup does, through DatabaseInstaller with ConfigParams'
        /// settings and the scripts copied beside the service assembly. An installed ldap (scripts/start.sh
        /// installs it) is kept, since the running service and site share it.
        /// </summary>
        [AssemblyInitialize]
        public static void IntializeAssembly(TestContext ctx)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            // the install folder's log directory, where Logger writes by default
            Directory.CreateDirectory(dir + "log");
            // configureExeConfig writes the connection string for <target>/ADInteractionManager/ADInteractionManager.exe
            Directory.CreateDirectory(dir + "ADInteractionManager");
            File.Copy(dir + "ADInteractionManager.exe", dir + "ADInteractionManager/ADInteractionManager.exe", true);

            try
            {
                if (ADInteractionManager.Dao.DAOFactory.Instance.UserDao.RetrieveByName("admin") != null)
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            MsiSetupParameter parameters = new ConfigParams().ConfigurationParameters;
            parameters.SQLServerName = "127.0.0.1";
            parameters.SQLPortNumber = "3306";
            parameters.SQLAuthenticationType = 1;
            parameters.SQLUserId = "adr";
            parameters.SQLPassword = "adr";
            parameters.TargetDirectory = dir;
            new DatabaseInstaller(parameters).CreateAppWithNewDatabase();
        }
    }
}
