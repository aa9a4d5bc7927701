// Stands in for: System.Data.SqlClient.SqlParameter and SqlParameterCollection, only the members
// ADInteractionManager calls. SqlCommand copies them onto MySqlConnector parameters when it runs.
using System.Collections.Generic;

namespace System.Data.SqlClient
{
	public sealed class SqlParameter
	{
		public SqlParameter(string parameterName, object value)
		{
			ParameterName = parameterName;
			Value = value;
		}

		public string ParameterName { get; set; }
		public object Value { get; set; }
		public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
	}

	public sealed class SqlParameterCollection
	{
		internal readonly List<SqlParameter> Items = new List<SqlParameter>();

		public int Count { get { return Items.Count; } }

		public SqlParameter this[int index] { get { return Items[index]; } }

		public SqlParameter this[string parameterName]
		{
			get { return Items.Find(p => p.ParameterName == parameterName); }
		}

		public SqlParameter Add(SqlParameter value)
		{
			Items.Add(value);
			return value;
		}

		// The value's own type decides the MariaDB type, so the SqlDbType is not kept.
		public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
		{
			return Add(new SqlParameter(parameterName, null));
		}

		public SqlParameter AddWithValue(string parameterName, object value)
		{
			return Add(new SqlParameter(parameterName, value));
		}
	}
}
