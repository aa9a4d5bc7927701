using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace ADInteractionManager
{
    /// <summary>
    /// The setup's database step, run by installutil:
    /// installutil /sqlserver=host /sqlport=port /sqluser=user /sqlpassword=pwd /targetdir=folder\ ADInteractionManager.exe
    /// targetdir holds the install scripts and the ADInteractionManager folder whose config gets the
    /// connection string. Without sqluser, Windows authentication is asked for.
    /// </summary>
    [RunInstaller(true)]
    public class DatabaseSetupInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            MsiSetupParameter parameters = new ConfigParams().ConfigurationParameters;
            parameters.SQLServerName = Context.Parameters["sqlserver"];
            parameters.SQLPortNumber = Context.Parameters["sqlport"];
            parameters.SQLUserId = Context.Parameters["sqluser"];
            parameters.SQLPassword = Context.Parameters["sqlpassword"];
            parameters.SQLAuthenticationType = string.IsNullOrEmpty(parameters.SQLUserId) ? 0 : 1;
            parameters.TargetDirectory = Context.Parameters["targetdir"];
            new DatabaseInstaller(parameters).CreateAppWithNewDatabase();
        }
    }
}
