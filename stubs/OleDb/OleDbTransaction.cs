// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>数据库事务：由 OleDbConnection.BeginTransaction 开始，交给每条命令的 Transaction</summary>
	public class OleDbTransaction
	{
		internal readonly MySqlTransaction Inner;

		internal OleDbTransaction(MySqlTransaction transaction)
		{
			Inner = transaction;
		}

		public void Commit()
		{
			OleDbException.Wrap(() => { Inner.Commit(); return 0; });
		}

		public void Rollback()
		{
			OleDbException.Wrap(() => { Inner.Rollback(); return 0; });
		}
	}
}
