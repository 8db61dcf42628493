using XCalender.Common;

namespace XCalender.DataAccess.Dao
{
	/// <summary>
	/// 基础数据访问对象 
	/// </summary>
	public class BaseDao
	{

		private SQLiteHelper _sqliteHelper;
		/// <summary>
		/// sqlite数据库访问助手
		/// </summary>
		protected SQLiteHelper SqliteHelper
		{
			get { return _sqliteHelper; }
			private set { _sqliteHelper = value; }
		}
		
		/// <summary>
		/// 無参构造函数，会从配置文件中读取连接字符串
		/// </summary>
		public BaseDao()
		{
			// The parameterless constructor takes its connection string from Defines.ConnStr, so
			// every DAO built this way shares that database.
			SqliteHelper = new SQLiteHelper(Defines.ConnStr);
		}

		/// <summary>
		/// 有参构造函数
		/// </summary>
		/// <param name="connStr">连接字符串</param>
		public BaseDao(string connStr)
		{
			// Each DAO gets its own helper instance; nothing here is shared between DAOs built
			// from the same string.
			SqliteHelper = new SQLiteHelper(connStr);
		}

	}
}
