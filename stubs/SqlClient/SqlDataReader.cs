// Stands in for: System.Data.SqlClient.SqlDataReader, only the members ADInteractionManager
// calls, handed on to MySqlConnector's MySqlDataReader.
using MySqlConnector;

namespace System.Data.SqlClient
{
	/// <summary>
	/// Not IDisposable here, unlike the library's reader, so Close is the only release.
	/// </summary>
	public sealed class SqlDataReader
	{
		private readonly MySqlDataReader inner;

		internal SqlDataReader(MySqlDataReader inner) { this.inner = inner; }

		public bool HasRows { get { return inner.HasRows; } }
		public bool IsClosed { get { return inner.IsClosed; } }
		public object this[string name] { get { return inner[name]; } }

		public bool Read()
		{
			try { return inner.Read(); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public bool NextResult()
		{
			try { return inner.NextResult(); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public void Close() { inner.Close(); }
	}
}
