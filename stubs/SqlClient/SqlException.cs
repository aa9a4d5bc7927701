// Stands in for: System.Data.SqlClient.SqlException, raised by the SqlClient stand-in for every
// error MariaDB (through MySqlConnector) reports, so that `catch (SqlException)` still applies.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.SqlClient
{
	public sealed class SqlException : DbException
	{
		internal SqlException(MySqlException inner) : base(inner.Message, inner)
		{
		}
	}
}
