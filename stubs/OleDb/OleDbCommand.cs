// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>SQL 命令：执行时连同参数（@名称）交给 MySqlConnector</summary>
	public class OleDbCommand
	{
		public string CommandText;
		public OleDbConnection Connection;
		public OleDbTransaction Transaction;
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public int ExecuteNonQuery()
		{
			return OleDbException.Wrap(() => ToMySql().ExecuteNonQuery());
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(OleDbException.Wrap(() => ToMySql().ExecuteReader()));
		}

		internal MySqlCommand ToMySql()
		{
			MySqlCommand command = new MySqlCommand(CommandText, Connection.Inner, Transaction == null ? null : Transaction.Inner);
			// Parameters reach MySqlConnector by name, whereas System.Data.OleDb ignores names and
			// binds parameters by their order.
			foreach (OleDbParameter parameter in Parameters)
				command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
			return command;
		}
	}
}
