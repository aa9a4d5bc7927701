using System;
using System.Collections.Generic;

namespace ADInteractionManager
{
    /// <summary>
    /// The installer's settings: filled by ConfigParams and the setup's input, read by DatabaseInstaller.
    /// </summary>
    [Serializable]
    public class MsiSetupParameter
    {
        public string AppPoolName { get; set; }
        public string AppPoolRootPath { get; set; }
        public string BuildVersion { get; set; }
        public string DatabaseName { get; set; }
        public string DBConnectionStringKey { get; set; }
        public string DBProviderName { get; set; }
        public string FrameworkVersionToAppPool { get; set; }
        public string ScriptRegisterVersion { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string VirtualDirectoryRootPath { get; set; }
        public string DBScriptFileName { get; set; }
        public string DBScriptFilePath { get; set; }
        public string DBScriptAdminFilePath { get; set; }
        public string DBScriptAdminFilePath1 { get; set; }
        public string DBScriptUpdateAdminFilePath { get; set; }
        public string DBUpdateScriptPath { get; set; }
        public string smtpUpdateScriptPath { get; set; }
        public string SmtpUpdateCustom { get; set; }
        public string LoginUserName { get; set; }
        public string LoginPassword { get; set; }
        public string SQLServerName { get; set; }
        /// <summary>0 = Windows authentication, otherwise SQL Server authentication</summary>
        public int SQLAuthenticationType { get; set; }
        public string SQLUserId { get; set; }
        public string SQLPassword { get; set; }
        public string SQLPortNumber { get; set; }
        public string TargetDirectory { get; set; }
        public List<string> ServiceConfigurationFiles { get; set; }
        public List<string> WindowsServices { get; set; }
    }
}
