// Stands in for: System.Data.SqlClient.SqlDataAdapter, only the members ADInteractionManager
// calls (construct, SelectCommand, Fill), handed on to MySqlConnector's MySqlDataAdapter.
using MySqlConnector;

namespace System.Data.SqlClient
{
	public sealed class SqlDataAdapter : IDisposable
	{
		public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }

		public SqlDataAdapter(string selectCommandText, SqlConnection connection)
		{
			SelectCommand = new SqlCommand(selectCommandText, connection);
		}

		public SqlCommand SelectCommand { get; set; }

		public int Fill(DataTable dataTable)
		{
			try { using (var adapter = new MySqlDataAdapter(SelectCommand.Build())) return adapter.Fill(dataTable); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			try { using (var adapter = new MySqlDataAdapter(SelectCommand.Build())) return adapter.Fill(dataSet, srcTable); }
			catch (MySqlException e) { throw new SqlException(e); }
		}

		/// <summary>
		/// Dispose is empty here, while the library's adapter, as a Component, raises its Disposed
		/// event.
		/// </summary>
		public void Dispose() { }
	}
}
