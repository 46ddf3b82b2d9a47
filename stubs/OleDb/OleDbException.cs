// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using MySqlConnector;

	/// <summary>数据库错误：MariaDB 报的错以这个类型交给调用者</summary>
	public class OleDbException : Exception
	{
		/// <summary>
		/// Holds only the message and inner exception; the real OleDbException also has an Errors
		/// collection.
		/// </summary>
		OleDbException(MySqlException inner) : base(inner.Message, inner)
		{
		}

		internal static T Wrap<T>(Func<T> action)
		{
			try
			{
				return action();
			}
			catch (MySqlException e)
			{
				throw new OleDbException(e);
			}
		}
	}
}
