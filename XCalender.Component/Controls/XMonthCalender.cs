/*
 * A month-calendar control built on Pabo's MonthCalendar. InitializeComponent sets its fonts,
 * colours and date range. LoadDays then rebuilds the active month as one DateItem per day. For
 * each day it reads the configuration singleton to decide whether to add lunar or festival text,
 * anniversary or schedule images from the DAOs, and a highlight for today. GetMonthDays supplies
 * the day count using the Gregorian leap-year rule.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 万年历控件
    /// </summary>
    public class XMonthCalender : Pabo.Calendar.MonthCalendar
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 创建万年历控件
        /// </summary>
        public XMonthCalender()
        {
            InitializeComponent();
        }

        #region 子类方法

        /// <summary>
        /// 加载每个月的日期相关属性
        /// </summary>
        public void LoadDays()
        {
            // Clearing first means each call replaces the month's items instead of adding to
            // earlier ones.
            base.Dates.Clear();
            int year = base.ActiveMonth.Year; //当前月所属年份
            int month = base.ActiveMonth.Month;//当前月份
            int days = GetMonthDays(year,month);//获取当前所属月的天数

            //加载农历信息以及其它相关
            for (int i = 1; i <= days; i++)
            {
                //定义一个日期item
                Pabo.Calendar.DateItem item = new Pabo.Calendar.DateItem();
                //日期
                item.Date = new DateTime(year, month, i);
                //是否显示农历
                if (XCalender.Common.Config.Instance().Main.ShowLunar)
                {
                    //实例化农历的实体对象
                    XCalender.Common.ToolKit.Lunar lunar = new Common.ToolKit.Lunar(item.Date);
                    //取得当前日期对应的农历节假日
                    string festive = lunar.LunarFete(lunar.LunarMonth, lunar.LunarDay);
                    // A lunar festival takes priority; the festival for this solar month and day
                    // is used only when no lunar one is found.
                    festive = festive ?? lunar.Fete(month,i);

                    //假日
                    if (festive != null)
                    {
                        // A longer name keeps only its first five characters, so a seven-character
                        // name shows characters one to five.
                        if (festive.Length > 5)//如果假日的长度大于5那么取它的前五个字符
                            festive = festive.Substring(0, 5);

                        item.Text = festive;
                    }
                    else
                    {//不是假日的话那么显示农历的某一天
                        // Ordinary days fall back to the lunar day's text.
                        item.Text = lunar.LunarDayText;
                    }

                }
                
                //是否显示纪念日图片
                if (Common.Config.Instance().Main.ShowAnniversaryImage)
                {
                    // A new DAO is created and queried for each day, so a 31-day month makes 31
                    // lookups when this option is on.
                    XCalender.DataAccess.Dao.AnniversaryDao dao = new DataAccess.Dao.AnniversaryDao();
                    if (dao.Select(item.Date) != null)
                        item.ImageListIndex = 4;
                }
                //是否显示日程显示
                if (Common.Config.Instance().Main.ShowScheduleImage)
                {
                    // This check runs after the anniversary check, so a day with both keeps the
                    // schedule's image and loses index 4.
                    XCalender.DataAccess.Dao.ScheduleDao dao = new DataAccess.Dao.ScheduleDao();
                    XCalender.DataAccess.Model.Schedule model = dao.Select(item.Date);
                    // The schedule's Type value is used directly as the image-list index.
                    if (model != null)
                        item.ImageListIndex = (int)model.Type;
                }
                //是否当天
                if (item.Date == DateTime.Today)
                {
                    // Only the cell whose date equals today, at midnight, gets this gradient
                    // background.
                    item.BackColor1 = Color.FromArgb(157, 185, 230);
                    item.GradientMode = Pabo.Calendar.mcGradientMode.BackwardDiagonal;
                }
                base.AddDateInfo(item);
            }
        }
        /// <summary>
        /// 取得当月的天数
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        private int GetMonthDays(int year, int month)
        {
            //写成二维数组元素形式
            int[][] days = new int[][] {new int[]{31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31},
                                         new int[]{31,29, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31}};
            // The row is chosen by the leap rule: 2000 is divisible by 400, so it uses row 1; 1900
            // is divisible by 100 but not 400, so it uses row 0 and February has 28 days.
            int[] day = null;

            //闰年规律
            if (year % 400 == 0 || (year % 4 == 0 && year % 100 != 0))
            {
                day = days[1];
            }
            else
                day = days[0];

            // Month is 1-based, so February (2) reads index 1.
            return day[month - 1];

        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.SuspendLayout();
            //
            // MonthCalender
            //
            this.ActiveMonth.Month = 5;
            this.ActiveMonth.Year = 2011;
            this.BorderColor = Color.Transparent;
            this.BorderStyle = ButtonBorderStyle.None;
            this.Footer.Font = new Font("Microsoft Sans Serif", 8.25F,
                FontStyle.Bold);
            this.Header.Font = new Font("Microsoft Sans Serif", 8.25F,
                FontStyle.Bold);
            this.Header.TextColor = Color.White;
            this.MaxDate = new DateTime(2100, 12, 31);
            this.MinDate = new DateTime(2000, 2, 21, 19, 26, 22, 502);
            this.Month.BackgroundImage = null;
            this.Month.DateFont = new Font("微软雅黑", 15F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(134)));
            this.Month.TextFont = new Font("宋体", 7.5F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(134)));
            this.SelectionMode = Pabo.Calendar.mcSelectionMode.One;
            this.SelectTrailingDates = false;
            this.ShowFooter = false;
            this.ShowHeader = false;
            this.ShowToday = false;
            this.Weekdays.BackColor1 = System.Drawing.Color.FromArgb((int)(((byte)(52))), ((int)(((byte)(93))))
                , ((int)(((byte)(136)))));
            this.Weekdays.BorderColor = SystemColors.ActiveCaption;
            this.Weekdays.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.Weekdays.GradientMode = Pabo.Calendar.mcGradientMode.ForwardDiagonal;
            this.Weekdays.TextColor = SystemColors.InactiveCaptionText;
            this.Weeknumbers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);

            this.ResumeLayout(false);

        }
        #endregion
    }
}
