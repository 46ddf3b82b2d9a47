// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>数据适配器：连接未打开时自己打开并关闭，把查询结果填进 DataSet</summary>
	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand;

		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
		}

		public int Fill(DataSet dataSet)
		{
			return Fill(dataSet, "Table");
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			// Runs the query through MySqlConnector's MySqlDataAdapter instead of an OLE DB
			// provider.
			return OleDbException.Wrap(() => new MySqlDataAdapter(SelectCommand.ToMySql()).Fill(dataSet, srcTable));
		}
	}
}
