/*
 * Configuration element with a required value attribute, which MsSqlHelper reads as its SQL Server
 * connection string.
 */
using System;
using System.Configuration;
using System.Web;

namespace ADInteractionManager.Configuration
{
    public class ConnectionString : ConfigurationElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        public String Value
        {
            get { return (String)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
