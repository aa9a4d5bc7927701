/*
 * Configuration element for database settings; its required connectionString child element carries
 * the value attribute that holds the SQL Server connection string.
 */
using System.Configuration;

namespace ADInteractionManager.Configuration
{
    public class DatabaseConfig : ConfigurationElement
    {
        [ConfigurationProperty("connectionString", IsRequired = true)]
        public ADInteractionManager.Configuration.ConnectionString ConnectionString
        {
            get { return (ADInteractionManager.Configuration.ConnectionString)this["connectionString"]; }
            set { this["connectionString"] = value; }
        }
    }
}
