using System;

namespace XCalender.DataAccess.Model
{
    /// <summary>
    /// 日程
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// 编号
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public ScheduleType Type { get; set; }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 显示日期
        /// </summary>
        public DateTime ShowUpDate { get; set; }
        /// <summary>
        /// 提醒时间
        /// </summary>
        public DateTime AlarmTime { get; set; }
        /// <summary>
        /// 是否完成
        /// </summary>
        public bool IsFinished { get; set; }
        /// <summary>
        /// 是否已提醒
        /// </summary>
        public bool IsShown { get; set; }
    }
}
