// Stands in for: System.Data.SqlClient.SqlCommand, only the members ADInteractionManager calls,
// handed on to MySqlConnector's MySqlCommand. Text commands are translated from the few T-SQL
// idioms the given SQL uses into MariaDB's dialect (see Translate); stored procedures are called
// by name with their @-named parameters.
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
	public sealed class SqlCommand : IDisposable
	{
		public SqlCommand() { }

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public SqlConnection Connection { get; set; }
		public CommandType CommandType { get; set; } = CommandType.Text;
		public int CommandTimeout { get; set; } = 30;
		public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

		public int ExecuteNonQuery()
		{
			try { using (var cmd = Build()) return cmd.ExecuteNonQuery(); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		// SQL Server gives int for cast(... as int) and count(*); MariaDB gives BIGINT, so a scalar
		// that fits is narrowed to int as the callers expect.
		public object ExecuteScalar()
		{
			object value;
			try { using (var cmd = Build()) value = cmd.ExecuteScalar(); }
			catch (MySqlException e) { throw new SqlException(e); }
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
			if (value is ulong && (ulong)value <= int.MaxValue) return (int)(ulong)value;
			return value;
		}

		public SqlDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public SqlDataReader ExecuteReader(CommandBehavior behavior)
		{
			try { return new SqlDataReader(Build().ExecuteReader(behavior)); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public void Dispose() { }

		internal MySqlCommand Build()
		{
			var cmd = new MySqlCommand(CommandType == CommandType.Text ? Translate(CommandText) : CommandText, Connection.Inner);
			cmd.CommandType = CommandType;
			cmd.CommandTimeout = CommandTimeout;
			foreach (SqlParameter p in Parameters.Items)
			{
				// MariaDB has no output parameters on text commands; the caller only reads their type.
				if (CommandType == CommandType.Text && p.Direction != ParameterDirection.Input)
					continue;
				string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
				var mp = new MySqlParameter(name, p.Value ?? DBNull.Value);
				mp.Direction = p.Direction;
				cmd.Parameters.Add(mp);
			}
			return cmd;
		}

		private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;

		/// <summary>The T-SQL idioms of the given SQL, rewritten for MariaDB.</summary>
		internal static string Translate(string sql)
		{
			// [name] quoting and the dbo schema: [ldap].[dbo].[t_values] -> `ldap`.`t_values`
			sql = Regex.Replace(sql, @"\[(\w+)\]", "`$1`");
			sql = Regex.Replace(sql, @"`dbo`\.|\bdbo\.", "", I);
			// insert ...; select cast(scope_identity() as int)  (with or without the ;)
			sql = Regex.Replace(sql, @"\s*;?\s*select\s+cast\s*\(\s*scope_identity\s*\(\s*\)\s+as\s+int\s*\)", "; SELECT LAST_INSERT_ID()", I);
			// empty copy of a table's columns
			sql = Regex.Replace(sql, @"SELECT\s+TOP\s+1\s+\*\s+INTO\s+(\w+)\s+FROM\s+(\w+)\s+WHERE\s+1\s*<>\s*1", "CREATE TABLE $1 LIKE $2", I);
			sql = Regex.Replace(sql, @"\bmaster\.sys\.databases\b", "(SELECT schema_name AS name FROM information_schema.schemata) AS d", I);
			sql = Regex.Replace(sql, @"ALTER\s+DATABASE\s+\S+\s+SET\s+SINGLE_USER\s+WITH\s+ROLLBACK\s+IMMEDIATE\s*;?", "", I);
			// delete t_x  (no FROM)
			sql = Regex.Replace(sql, @"^(\s*)delete\s+(?!from\b)(\w+)(?=\s*(;|$|where\b))", "$1delete from $2", I);
			// update t set c=... from u where ...  ->  update t join u set t.c=... where ...
			Match m = Regex.Match(sql, @"^\s*update\s+(\w+)\s+set\s+((?:(?!\bwhere\b)[^;])+?)\s+from\s+(\w+)\s+where\s", I);
			if (m.Success)
			{
				string sets = Regex.Replace(m.Groups[2].Value, @"(^|,)\s*(\w+)\s*=", "$1" + m.Groups[1].Value + ".$2=");
				sql = "update " + m.Groups[1].Value + " join " + m.Groups[3].Value + " set " + sets + " where " + sql.Substring(m.Length);
			}
			return sql;
		}
	}
}
