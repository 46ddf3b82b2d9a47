// stubs/OleDb: System.Data.OleDb 的替代品（见 OleDbConnection.cs）。
namespace System.Data.OleDb
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>命令参数：按名称绑定，类型由值决定</summary>
	public class OleDbParameter
	{
		public string ParameterName;
		public object Value;

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		/// <summary>
		/// Drops dataType and size, unlike System.Data.OleDb, which stores them.
		/// </summary>
		public OleDbParameter(string name, OleDbType dataType, int size) : this(name, null)
		{
		}
	}

	/// <summary>参数集合：按名称查找时不区分大小写（@RoomID 找得到 @RoomId）</summary>
	public class OleDbParameterCollection : IEnumerable
	{
		readonly List<OleDbParameter> items = new List<OleDbParameter>();

		public OleDbParameter this[string name]
		{
			// A missing name gives null here, unlike System.Data.OleDb, which throws
			// IndexOutOfRangeException.
			get { return items.Find(p => string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase)); }
		}

		public OleDbParameter Add(OleDbParameter parameter)
		{
			items.Add(parameter);
			return parameter;
		}

		public OleDbParameter Add(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public OleDbParameter Add(string name, OleDbType dataType)
		{
			return Add(new OleDbParameter(name, null));
		}

		public OleDbParameter Add(string name, SqlDbType dataType)
		{
			return Add(new OleDbParameter(name, null));
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(name, value);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>代码里用到的参数类型</summary>
	public enum OleDbType
	{
		VarChar,
		VarWChar
	}
}
