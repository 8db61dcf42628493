/*
 * Reads and writes rows of the Anniversary table in SQLite through the SqliteHelper inherited from
 * BaseDao, and converts between those rows and Anniversary objects. Save inserts a row and writes
 * the new row id back into the object, so a later SaveOrUpdate call on that same object goes to
 * Update instead of inserting again. Select and Mapping build one object from a single DataRow.
 * List reads a data reader column by column with the same conversions, so any change to the
 * columns must be made in both places.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using XCalender.DataAccess.Model;
using XCalender.Common;

namespace XCalender.DataAccess.Dao
{
	/// <summary>
	/// 纪念日数据访问对象 
	/// </summary>
	public class AnniversaryDao : BaseDao
	{
		/// <summary>
		/// 无参构造函数，会从配置文件中读取连接字符串
		/// </summary>
		public AnniversaryDao() : base()
		{

		}

		/// <summary>
		/// 有参构造函数
		/// </summary>
		/// <param name="connStr">连接字符串</param>
		public AnniversaryDao(string connStr) : base(connStr)
		{
		}

		/// <summary>
		/// 保存纪念日信息
		/// </summary>
		/// <param name="anniversary">纪念日信息</param>
		public void Save(Anniversary anniversary)
		{
			// The creation time is set here on every insert, replacing whatever the caller put in
			// CreateDate.
			anniversary.CreateDate = DateTime.Now;

			// The trailing last_insert_rowid() query runs in the same command, so the scalar
			// result is the row id SQLite just assigned to this insert.
			string sql = @"INSERT INTO [Anniversary] ([Title], [CreateDate], [ShowUpDate]) VALUES (@Title, @CreateDate, @ShowUpDate);select last_insert_rowid();";
			SQLiteParameter[] parameters =
            {
                new SQLiteParameter("Title"),
                new SQLiteParameter("CreateDate"),
                new SQLiteParameter("ShowUpDate")
            };

			parameters[0].Value = anniversary.Title;
			// Both dates are stored as year-month-day text, so the table loses the time of day
			// while the object passed in still holds the full DateTime.
			parameters[1].Value = anniversary.CreateDate.ToString("yyy-MM-dd");
			parameters[2].Value = anniversary.ShowUpDate.ToString("yyy-MM-dd");

			object result = SqliteHelper.ExecuteScalar(sql, parameters);
			// The returned row id becomes the object's Id; from then on SaveOrUpdate no longer
			// treats this object as new.
			anniversary.Id = Convert.ToInt32(result);
		}

		/// <summary>
		/// 更新纪念日信息
		/// </summary>
		/// <param name="anniversary">纪念日信息</param>
		public void Update(Anniversary anniversary)
		{
			string sql = @"UPDATE [Anniversary] SET [Title]=@Title,[CreateDate]=@CreateDate,[ShowUpDate]=@ShowUpDate where [Id]=@Id";
			SQLiteParameter[] parameters =
            {
                new SQLiteParameter("Title"),
                new SQLiteParameter("CreateDate"),
                new SQLiteParameter("ShowUpDate"),
                new SQLiteParameter("Id")
            };

			parameters[0].Value = anniversary.Title;
			// Update writes CreateDate exactly as the object holds it. The object should therefore
			// come from Select or List so that the original creation date is kept.
			parameters[1].Value = anniversary.CreateDate.ToString("yyy-MM-dd");
			parameters[2].Value = anniversary.ShowUpDate.ToString("yyy-MM-dd");
			parameters[3].Value = anniversary.Id;

			SqliteHelper.ExecuteNonQuery(sql, parameters);
		}

		/// <summary>
		/// 保存或更新纪念日信息。若id=0，则是保存；否之则是更新
		/// </summary>
		/// <param name="anniversary">纪念日信息</param>
		public void SaveOrUpdate(Anniversary anniversary)
		{
			// An Id of 0 marks an object that has never been saved. Any other value goes to
			// Update, including an Id with no matching row, in which case the UPDATE changes no
			// rows.
			if (anniversary.Id == 0)
			{
				Save(anniversary);
			}
			else
			{
				Update(anniversary);
			}
		}

		/// <summary>
		/// 根据编号删除纪念日信息
		/// </summary>
		/// <param name="id">编号</param>
		public void Delete(int id)
		{
			string sql = "DELETE FROM [Anniversary] WHERE [Id]=" + id;
			SqliteHelper.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// 根据纪念日对象删除
		/// </summary>
		/// <param name="anniversary">纪念日对象</param>
		public void Delete(Anniversary anniversary)
		{
			string sql = "DELETE FROM [Anniversary] WHERE [Id]=" + anniversary.Id;
			SqliteHelper.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// 根据编号查询纪念日信息
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns>纪念日信息，如果不存在将返回null</returns>
		public Anniversary Select(int id)
		{
			string sql = @"SELECT * FROM [Anniversary] WHERE [Id]=" + id;
			DataRow dr = SqliteHelper.ExecuteDataRow(sql);
			return dr == null ? null : Mapping(dr);
		}

		/// <summary>
		/// 根据日期查询纪念日信息
		/// </summary>
		/// <param name="date">纪念日显示日期</param>
		/// <returns>纪念日信息，如果不存在将返回null</returns>
		public Anniversary Select(DateTime date)
		{
			// date() cuts the stored ShowUpDate down to its year-month-day part. That is compared
			// with the argument formatted the same way, so any time of day on either side is
			// ignored.
			string sql = @"SELECT * FROM [Anniversary] WHERE date([ShowUpDate])='" + date.ToString("yyyy-MM-dd") + "'";
			DataRow dr = SqliteHelper.ExecuteDataRow(sql);
			return dr == null ? null : Mapping(dr);
		}

		/// <summary>
		/// 查询所有纪念日信息
		/// </summary>
		/// <returns>纪念日信息集合</returns>
		public List<Anniversary> List()
		{
			List<Anniversary> anniversaries = new List<Anniversary>();
			string sql = "SELECT * FROM Anniversary";
			IDataReader sdr = SqliteHelper.ExecuteReader(sql);
			while (sdr.Read())
			{
				Anniversary anniversary = new Anniversary();
				anniversary.Id = Convert.ToInt32(sdr["Id"]);
				anniversary.Title = sdr["Title"].ToString();
				anniversary.CreateDate = Convert.ToDateTime(sdr["CreateDate"]);
				anniversary.ShowUpDate = Convert.ToDateTime(sdr["ShowUpDate"]);
				anniversaries.Add(anniversary);
			}
			// The reader is closed only after the loop has read every row.
			sdr.Close();
			return anniversaries;
		}

		/// <summary>
		/// 映射纪念日信息
		/// </summary>
		/// <param name="dr">数据集</param>
		/// <returns>纪念日信息</returns>
		private Anniversary Mapping(DataRow dr)
		{
			Anniversary anniversary = new Anniversary();

			anniversary.Id = Convert.ToInt32(dr["Id"]);
			anniversary.Title = dr["Title"].ToString();
			anniversary.CreateDate = Convert.ToDateTime(dr["CreateDate"]);
			anniversary.ShowUpDate = Convert.ToDateTime(dr["ShowUpDate"]);

			return anniversary;
		}
	}
}
