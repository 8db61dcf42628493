/*
 * Shows today's date with its weekday, the lunar year, month and day taken from Lunar, and a
 * weather line that is filled in later. The two date labels are set once, when the strip is
 * created. ShowWeather runs the query on a background thread and hands the finished text to the UI
 * thread with BeginInvoke, because a label may only be changed on the thread that owns it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using XCalender.Common.ToolKit;
using XCalendar.XGadget;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 主窗体状态栏：今天的日期、农历和天气
    /// </summary>
    public class XMainStatusStrip : StatusStrip
    {
        private ToolStripStatusLabel lblDate;
        private ToolStripStatusLabel lblLunar;
        private ToolStripStatusLabel lblWeather;

        public XMainStatusStrip()
        {
            InitializeComponent();

            DateTime today = DateTime.Today;
            Lunar lunar = new Lunar(today);
            // M and d print without leading zeros. The trailing space separates the date from the
            // weekday text.
            lblDate.Text = today.ToString("yyyy年M月d日 ") + lunar.SolarWeekText;
            lblLunar.Text = "农历" + lunar.LunarYearSexagenary + lunar.LunarYearAnimal + "年 " + lunar.LunarMonthText + "月" + lunar.LunarDayText;
        }

        /// <summary>
        /// 在后台查询天气，查到后显示
        /// </summary>
        public void ShowWeather()
        {
            lblWeather.Text = "正在查询天气信息...";
            Thread thread = new Thread(delegate()
            {
                string text;
                try
                {
                    text = QueryWeather();
                }
                catch (FileNotFoundException)
                {
                    // the query lives in XGadget.exe: without it the query fails
                    text = "天气信息查询失败";
                }
                // a window closed while the query ran takes no more calls
                if (!this.IsDisposed)
                {
                    // BeginInvoke queues the label update on the UI thread and returns without
                    // waiting for it.
                    this.BeginInvoke(new MethodInvoker(delegate { lblWeather.Text = text; }));
                }
            });
            // A background thread does not keep the process alive, so closing the app does not
            // wait for a slow query.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 查询天气，返回状态栏上的天气文字
        /// </summary>
        /// <returns>天气文字</returns>
        private static string QueryWeather()
        {
            City city;
            List<LifeTip> lstLifeTips;
            // A null weather gives the failure text. Otherwise the text joins city, day and night
            // conditions, both temperatures with their first two characters removed, and the day
            // wind.
            Weather weather = WeatherService.GetWeather(out city, out lstLifeTips);
            return weather == null
                ? "天气信息查询失败"
                : city.Name + "：" + weather.InfoDay + "转" + weather.InfoNight + " " + weather.TempDay.Substring(2) + "~" + weather.TempNight.Substring(2) + " " + weather.WindDay;
        }

        /// <summary>
        /// Only the weather label springs to fill the leftover width, which pushes its
        /// right-aligned text to the strip's right end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDate = new ToolStripStatusLabel();
            this.lblLunar = new ToolStripStatusLabel();
            this.lblWeather = new ToolStripStatusLabel();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.Name = "lblDate";
            // 
            // lblLunar
            // 
            this.lblLunar.Name = "lblLunar";
            // 
            // lblWeather
            // 
            this.lblWeather.Name = "lblWeather";
            this.lblWeather.Spring = true;
            this.lblWeather.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // XMainStatusStrip
            // 
            this.Items.AddRange(new ToolStripItem[] {
                this.lblDate,
                this.lblLunar,
                this.lblWeather});
            this.ResumeLayout(false);
        }
    }
}
