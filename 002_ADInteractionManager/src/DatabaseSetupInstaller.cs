using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace ADInteractionManager
{
    /// <summary>
    /// The setup's database step, run by installutil:
    /// installutil /sqlserver=host /sqlport=port /sqluser=user /sqlpassword=pwd /targetdir=folder\ ADInteractionManager.exe
    /// targetdir holds the install scripts and the ADInteractionManager folder whose config gets the
    /// connection string. Without sqluser, Windows authentication is asked for. Mono's installutil
    /// gives the installer no context and so no /name=value parameters: there each is read from the
    /// environment variable of that name.
    /// </summary>
    [RunInstaller(true)]
    public class DatabaseSetupInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            MsiSetupParameter parameters = new ConfigParams().ConfigurationParameters;
            parameters.SQLServerName = parameter("sqlserver");
            parameters.SQLPortNumber = parameter("sqlport");
            parameters.SQLUserId = parameter("sqluser");
            parameters.SQLPassword = parameter("sqlpassword");
            parameters.SQLAuthenticationType = string.IsNullOrEmpty(parameters.SQLUserId) ? 0 : 1;
            parameters.TargetDirectory = parameter("targetdir");
            new DatabaseInstaller(parameters).CreateAppWithNewDatabase();
        }

        private string parameter(string name)
        {
            return (Context == null ? null : Context.Parameters[name]) ?? Environment.GetEnvironmentVariable(name);
        }
    }
}
