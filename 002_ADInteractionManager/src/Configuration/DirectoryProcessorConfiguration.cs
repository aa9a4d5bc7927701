/*
 * Configuration section that MsSqlHelper loads under the name directoryProcessorConfiguration; it
 * requires a databaseConfig child element, which in turn holds the connection string.
 */
using System.Configuration;

namespace ADInteractionManager.Configuration
{
    public class DirectoryProcessorConfiguration : System.Configuration.ConfigurationSection
    {
        [ConfigurationProperty("databaseConfig", IsRequired = true)]
        public ADInteractionManager.Configuration.DatabaseConfig DatabaseConfig
        {
            get { return (ADInteractionManager.Configuration.DatabaseConfig)this["databaseConfig"]; }
            set { this["databaseConfig"] = value; }
        }
    }
}
