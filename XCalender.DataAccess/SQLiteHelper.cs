using System.Data;
using System.Data.SQLite;

namespace XCalender.DataAccess
{
	/// <summary>
	/// sqlite数据库访问助手
	/// </summary>
	public class SQLiteHelper
	{
		/// <summary>
		/// 连接字符串
		/// </summary>
		private string connStr;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connStr">连接字符串</param>
		public SQLiteHelper(string connStr)
		{
			this.connStr = connStr;
		}

		/// <summary>
		/// 创建命令
		/// </summary>
		/// <param name="conn">已打开的连接</param>
		/// <param name="sql">SQL语句</param>
		/// <param name="parameters">参数</param>
		/// <returns>命令</returns>
		private SQLiteCommand CreateCommand(SQLiteConnection conn, string sql, SQLiteParameter[] parameters)
		{
			SQLiteCommand cmd = new SQLiteCommand(sql, conn);
			if (parameters != null)
			{
				cmd.Parameters.AddRange(parameters);
			}
			return cmd;
		}

		/// <summary>
		/// 执行查询，返回第一行第一列
		/// </summary>
		/// <param name="sql">SQL语句</param>
		/// <param name="parameters">参数</param>
		/// <returns>第一行第一列的值</returns>
		public object ExecuteScalar(string sql, SQLiteParameter[] parameters)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connStr))
			{
				conn.Open();
				return CreateCommand(conn, sql, parameters).ExecuteScalar();
			}
		}

		/// <summary>
		/// 执行语句
		/// </summary>
		/// <param name="sql">SQL语句</param>
		/// <returns>受影响的行数</returns>
		public int ExecuteNonQuery(string sql)
		{
			return ExecuteNonQuery(sql, null);
		}

		/// <summary>
		/// 执行带参数的语句
		/// </summary>
		/// <param name="sql">SQL语句</param>
		/// <param name="parameters">参数</param>
		/// <returns>受影响的行数</returns>
		public int ExecuteNonQuery(string sql, SQLiteParameter[] parameters)
		{
			using (SQLiteConnection conn = new SQLiteConnection(connStr))
			{
				conn.Open();
				return CreateCommand(conn, sql, parameters).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行查询，返回第一行
		/// </summary>
		/// <param name="sql">SQL语句</param>
		/// <returns>第一行，没有结果时返回null</returns>
		public DataRow ExecuteDataRow(string sql)
		{
			DataTable table = new DataTable();
			using (SQLiteConnection conn = new SQLiteConnection(connStr))
			{
				new SQLiteDataAdapter(CreateCommand(conn, sql, null)).Fill(table);
			}
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		/// <summary>
		/// 执行查询，返回读取器；关闭读取器时连接随之关闭
		/// </summary>
		/// <param name="sql">SQL语句</param>
		/// <returns>读取器</returns>
		public IDataReader ExecuteReader(string sql)
		{
			SQLiteConnection conn = new SQLiteConnection(connStr);
			conn.Open();
			return CreateCommand(conn, sql, null).ExecuteReader(CommandBehavior.CloseConnection);
		}
	}
}
