// Stands in for: System.Data.SqlClient.SqlConnection (SQL Server client), only the members
// ADInteractionManager calls. Hands every call on to MySqlConnector's MySqlConnection (MariaDB)
// and translates SQL Server connection strings (Data Source=host,port; Initial Catalog; User ID;
// Password; Integrated Security and Network Library have no MariaDB counterpart and are dropped).
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection : IDisposable
	{
		internal readonly MySqlConnection Inner;

		public SqlConnection(string connectionString)
		{
			Inner = new MySqlConnection(Translate(connectionString));
		}

		public ConnectionState State { get { return Inner.State; } }

		public void Open()
		{
			try { Inner.Open(); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public void Close() { Inner.Close(); }

		public void Dispose() { Inner.Dispose(); }

		public static void ClearAllPools() { MySqlConnection.ClearAllPools(); }

		internal static string Translate(string connectionString)
		{
			var source = new DbConnectionStringBuilder { ConnectionString = connectionString ?? "" };
			var target = new MySqlConnectionStringBuilder();
			foreach (string key in source.Keys)
			{
				string value = Convert.ToString(source[key]).Trim();
				switch (key.Replace(" ", "").ToLowerInvariant())
				{
					case "datasource": case "server": case "address": case "addr":
						if (value.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) value = value.Substring(4);
						int comma = value.IndexOf(',');
						if (comma >= 0) { target.Port = uint.Parse(value.Substring(comma + 1).Trim()); value = value.Substring(0, comma); }
						int instance = value.IndexOf('\\');
						if (instance >= 0) value = value.Substring(0, instance);
						target.Server = (value == "." || value == "(local)") ? "127.0.0.1" : value.Trim();
						break;
					case "initialcatalog": case "database":
						target.Database = value; break;
					case "userid": case "uid": case "user":
						target.UserID = value; break;
					case "password": case "pwd":
						target.Password = value; break;
					case "persistsecurityinfo":
						target.PersistSecurityInfo = bool.Parse(value); break;
					case "connecttimeout": case "connectiontimeout": case "timeout":
						target.ConnectionTimeout = uint.Parse(value); break;
				}
			}
			// Bulk copy goes through LOAD DATA LOCAL; install scripts may use @variables.
			target.AllowLoadLocalInfile = true;
			target.AllowUserVariables = true;
			target.GuidFormat = MySqlGuidFormat.None;
			target.SslMode = MySqlSslMode.None;
			return target.ConnectionString;
		}
	}
}
