// stubs/OleDb: System.Data.OleDb 的替代品。Linux 上没有 Access (Jet) 的 OLE DB 提供程序，
// 这里只实现两个网站调用到的成员，把每条命令交给 MariaDB (MySqlConnector) 执行。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>数据库连接：ConnectionString 是 MySqlConnector 的连接串</summary>
	public class OleDbConnection
	{
		internal readonly MySqlConnection Inner;

		public OleDbConnection(string connectionString)
		{
			Inner = new MySqlConnection(connectionString);
		}

		public void Open()
		{
			OleDbException.Wrap(() => { Inner.Open(); return 0; });
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(OleDbException.Wrap(() => Inner.BeginTransaction()));
		}

		public void Close()
		{
			Inner.Close();
		}
	}
}
