namespace XCalender.DataAccess.Model
{
    /// <summary>
    /// The stored Type column holds these integer values, so reordering or renumbering members
    /// changes what existing rows mean.
    /// </summary>
    public enum ScheduleType
    {
        /// <summary>
        /// 公务
        /// </summary>
        Official = 0,
        /// <summary>
        /// 私事
        /// </summary>
        Privacy,
        /// <summary>
        /// 预约
        /// </summary>
        Appointment,
        /// <summary>
        /// 其他
        /// </summary>
        Other
    }
}
