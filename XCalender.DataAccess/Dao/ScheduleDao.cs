/*
 * Reads and writes rows of the Schedule table in SQLite through the SqliteHelper inherited from
 * BaseDao, and converts between those rows and Schedule objects. Save inserts a row and copies the
 * generated row id into the object, and SaveOrUpdate uses that Id to choose between inserting and
 * updating. Single-row lookups go through ExecuteDataRow and Mapping, while List reads a data
 * reader with its own copy of the same column conversions. Unlike the Anniversary table, the dates
 * here are passed to SQLite as DateTime values rather than formatted text, so their time of day is
 * kept.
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
	/// 日记数据访问对象 
	/// </summary>
	public class ScheduleDao : BaseDao
	{
		/// <summary>
		/// 无参构造函数，会从配置文件中读取连接字符串
		/// </summary>
		public ScheduleDao() : base()
		{

		}

		/// <summary>
		/// 有参构造函数
		/// </summary>
		/// <param name="connStr">连接字符串</param>
		public ScheduleDao(string connStr) : base(connStr)
		{
		}

		/// <summary>
		/// 保存日记信息
		/// </summary>
		/// <param name="schedule">日记信息</param>
		public void Save(Schedule schedule)
		{
			// CreateDate is overwritten with the current time on every insert, before the
			// parameters are filled, so the stored value is this moment and not anything the
			// caller set.
			schedule.CreateDate = DateTime.Now;

			// The appended last_insert_rowid() query returns the id of the row this INSERT
			// created, and ExecuteScalar hands that single value back.
			string sql = @"INSERT INTO [Schedule]([Title],[Content],[Type],[CreateDate],[ShowUpDate],[AlarmTime],[IsFinished],[IsShown]) VALUES(@Title,@Content,@Type,@CreateDate,@ShowUpDate,@AlarmTime,@IsFinished,@IsShown);select last_insert_rowid();";
			SQLiteParameter[] parameters =
                {
                    new SQLiteParameter("Title"),
                    new SQLiteParameter("Content"),
                    new SQLiteParameter("Type"),
                    new SQLiteParameter("CreateDate"),
                    new SQLiteParameter("ShowUpDate"),
                    new SQLiteParameter("AlarmTime"),
                    new SQLiteParameter("IsFinished"),
                    new SQLiteParameter("IsShown")
                };
			// Each array index must line up with the parameter created at the same position above;
			// reordering one list without the other binds values to the wrong columns.
			parameters[0].Value = schedule.Title;
			parameters[1].Value = schedule.Content;
			// The enum value is passed as is. Mapping later reads the column with Convert.ToInt32,
			// so the column must hold the numeric value of ScheduleType, for example 2 for
			// Appointment.
			parameters[2].Value = schedule.Type;
			parameters[3].Value = schedule.CreateDate;
			parameters[4].Value = schedule.ShowUpDate;
			parameters[5].Value = schedule.AlarmTime;
			parameters[6].Value = schedule.IsFinished;
			parameters[7].Value = schedule.IsShown;

			object result = SqliteHelper.ExecuteScalar(sql, parameters);
			// Once the object has this non-zero Id, a later SaveOrUpdate call on it runs Update.
			schedule.Id = Convert.ToInt32(result);
		}

		/// <summary>
		/// 更新日记信息
		/// </summary>
		/// <param name="schedule">日记信息</param>
		public void Update(Schedule schedule)
		{
			string sql = @"UPDATE [Schedule] SET [Title]=@Title,[Content]=@Content,[Type]=@Type,[CreateDate]=@CreateDate,[ShowUpDate]=@ShowUpDate,[AlarmTime]=@AlarmTime,[IsFinished]=@IsFinished,[IsShown]=@IsShown WHERE [Id]=@Id";
			SQLiteParameter[] parameters =
                {
                    new SQLiteParameter("Title"),
                    new SQLiteParameter("Content"),
                    new SQLiteParameter("Type"),
                    new SQLiteParameter("CreateDate"),
                    new SQLiteParameter("ShowUpDate"),
                    new SQLiteParameter("AlarmTime"),
                    new SQLiteParameter("IsFinished"),
                    new SQLiteParameter("IsShown"),
                    new SQLiteParameter("Id")
                };

			parameters[0].Value = schedule.Title;
			parameters[1].Value = schedule.Content;
			parameters[2].Value = schedule.Type;
			// CreateDate is written back unchanged from the object, so an object built by hand
			// with a default CreateDate would replace the stored creation time.
			parameters[3].Value = schedule.CreateDate;
			parameters[4].Value = schedule.ShowUpDate;
			parameters[5].Value = schedule.AlarmTime;
			parameters[6].Value = schedule.IsFinished;
			parameters[7].Value = schedule.IsShown;
			parameters[8].Value = schedule.Id;

			SqliteHelper.ExecuteNonQuery(sql, parameters);
		}

		/// <summary>
		/// 保存或更新日记信息。若id=0，则是保存；否之则是更新
		/// </summary>
		/// <param name="schedule">日记信息</param>
		public void SaveOrUpdate(Schedule schedule)
		{
			// Only an Id of 0 counts as unsaved; any other Id is sent to Update, even if no row
			// has that Id.
			if (schedule.Id == 0)
			{
				Save(schedule);
			}
			else
			{
				Update(schedule);
			}
		}

		/// <summary>
		/// 根据编号删除日记信息
		/// </summary>
		/// <param name="id">编号</param>
		public void Delete(int id)
		{
			string sql = "DELETE FROM [Schedule] WHERE [Id]=" + id;
			SqliteHelper.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// 根据日记对象删除
		/// </summary>
		/// <param name="schedule">日记对象</param>
		public void Delete(Schedule schedule)
		{
			string sql = "DELETE FROM [Schedule] WHERE [Id]=" + schedule.Id;
			SqliteHelper.ExecuteNonQuery(sql);
		}

		/// <summary>
		/// 根据编号查询日记信息
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns>日记信息，如果不存在将返回null</returns>
		public Schedule Select(int id)
		{
			string sql = "SELECT * FROM [Schedule] WHERE [Id]=" + id;
			DataRow dr = SqliteHelper.ExecuteDataRow(sql);
			return dr == null ? null : Mapping(dr);
		}


		/// <summary>
		/// 根据日期查询日记信息
		/// </summary>
		/// <param name="date">日记显示日期</param>
		/// <returns>日记信息，如果不存在将返回null</returns>
		public Schedule Select(DateTime date)
		{
			// Matching uses SQLite's date() on ShowUpDate, so it depends on that column holding a
			// value date() can parse; the time of day is dropped on both sides of the comparison.
			string sql = @"SELECT * FROM [Schedule] WHERE date([ShowUpDate])='" + date.ToString("yyyy-MM-dd") + "'";
			DataRow dr = SqliteHelper.ExecuteDataRow(sql);
			return dr == null ? null : Mapping(dr);
		}

		/// <summary>
		/// 查询所有日记信息
		/// </summary>
		/// <returns>日记信息集合</returns>
		public List<Schedule> List()
		{
			List<Schedule> schedules = new List<Schedule>();
			string sql = "SELECT * FROM [Schedule]";
			IDataReader sdr = SqliteHelper.ExecuteReader(sql);
			while (sdr.Read())
			{
				Schedule schedule = new Schedule();
				schedule.Id = Convert.ToInt32(sdr["Id"]);
				schedule.Title = sdr["Title"].ToString();
				schedule.Content = sdr["Content"].ToString();
				// The integer is cast to ScheduleType without a range check, so a stored number
				// outside 0 to 3 still yields an enum value that none of the named members match.
				schedule.Type = (ScheduleType)Convert.ToInt32(sdr["Type"]);
				schedule.CreateDate = Convert.ToDateTime(sdr["CreateDate"]);
				schedule.ShowUpDate = Convert.ToDateTime(sdr["ShowUpDate"]);
				schedule.AlarmTime = Convert.ToDateTime(sdr["AlarmTime"]);
				schedule.IsFinished = Convert.ToBoolean(sdr["IsFinished"]);
				schedule.IsShown = Convert.ToBoolean(sdr["IsShown"]);
				schedules.Add(schedule);
			}
			// The reader is closed here, after the loop has consumed every row.
			sdr.Close();
			return schedules;
		}

		/// <summary>
		/// 映射日记信息
		/// </summary>
		/// <param name="dr">数据集</param>
		/// <returns>日记信息</returns>
		private Schedule Mapping(DataRow dr)
		{
			Schedule schedule = new Schedule();

			schedule.Id = Convert.ToInt32(dr["Id"]);
			schedule.Title = dr["Title"].ToString();
			schedule.Content = dr["Content"].ToString();
			// This mapping must stay column-for-column the same as the loop in List, which repeats
			// these conversions against a data reader.
			schedule.Type = (ScheduleType)Convert.ToInt32(dr["Type"]);
			schedule.CreateDate = Convert.ToDateTime(dr["CreateDate"]);
			schedule.ShowUpDate = Convert.ToDateTime(dr["ShowUpDate"]);
			schedule.AlarmTime = Convert.ToDateTime(dr["AlarmTime"]);
			schedule.IsFinished = Convert.ToBoolean(dr["IsFinished"]);
			schedule.IsShown = Convert.ToBoolean(dr["IsShown"]);

			return schedule;
		}
	}
}
