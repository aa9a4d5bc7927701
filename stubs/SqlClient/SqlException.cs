// Stands in for: System.Data.SqlClient.SqlException, raised by the SqlClient stand-in for every
// error MariaDB (through MySqlConnector) reports, so that `catch (SqlException)` still applies.
using System.Data.Common;
using System.Runtime.Serialization;
using MySqlConnector;

namespace System.Data.SqlClient
{
	[Serializable]
	public sealed class SqlException : DbException
	{
		internal SqlException(MySqlException inner) : base(inner.Message, inner)
		{
		}

		// the facade's errors cross remoting to the web site
		private SqlException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
