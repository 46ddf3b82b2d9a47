// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>只进的结果读取器</summary>
	public class OleDbDataReader
	{
		readonly MySqlDataReader inner;

		internal OleDbDataReader(MySqlDataReader reader)
		{
			inner = reader;
		}

		public object this[string name]
		{
			get { return inner[name]; }
		}

		public bool Read()
		{
			return OleDbException.Wrap(() => inner.Read());
		}

		public void Close()
		{
			inner.Close();
		}
	}
}
