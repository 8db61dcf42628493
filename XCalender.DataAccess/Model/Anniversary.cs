using System;

namespace XCalender.DataAccess.Model
{
    /// <summary>
    /// 纪念日
    /// </summary>
    public class Anniversary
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
        /// 创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 显示日期
        /// </summary>
        public DateTime ShowUpDate { get; set; }
    }
}
