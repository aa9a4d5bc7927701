// Stands in for: System.Data.SqlClient.SqlBulkCopy, SqlBulkCopyOptions and SqlTransaction (only
// as the null argument the code passes), handed on to MySqlConnector's MySqlBulkCopy (LOAD DATA
// LOCAL INFILE; the connection string enables AllowLoadLocalInfile). Like SqlBulkCopy without
// ColumnMappings, source columns map to the destination table's columns by ordinal.
using MySqlConnector;

namespace System.Data.SqlClient
{
	[Flags]
	public enum SqlBulkCopyOptions
	{
		Default = 0,
		KeepIdentity = 1,
		CheckConstraints = 2,
		TableLock = 4,
		KeepNulls = 8,
		FireTriggers = 16,
		UseInternalTransaction = 32
	}

	public sealed class SqlTransaction
	{
		private SqlTransaction() { }
	}

	public sealed class SqlBulkCopy : IDisposable
	{
		private readonly SqlConnection connection;

		// TableLock and UseInternalTransaction need no counterpart: LOAD DATA is one statement.
		public SqlBulkCopy(SqlConnection connection, SqlBulkCopyOptions copyOptions, SqlTransaction externalTransaction)
		{
			this.connection = connection;
		}

		public int BulkCopyTimeout { get; set; }
		public int BatchSize { get; set; }
		public string DestinationTableName { get; set; }

		public void WriteToServer(DataTable table)
		{
			var bulk = new MySqlBulkCopy(connection.Inner)
			{
				DestinationTableName = DestinationTableName,
				BulkCopyTimeout = BulkCopyTimeout
			};
			try { bulk.WriteToServer(table); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public void Dispose() { }
	}
}
