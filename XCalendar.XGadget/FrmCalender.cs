/*
 * Desktop calendar gadget that paints a skin bitmap with the Gregorian year and month, a large day
 * number, the weekday and a lunar-calendar line, then hands the result to SetBits. The constructor
 * builds the controls, reads the saved position, alpha and style from Config, and only then calls
 * Draw. Draw picks the skin, resizes the form to it, swaps in a fresh BackgroundImage and calls
 * InitDrawInfo, which rebuilds the date strings and the per-style fonts, brushes and rectangles
 * before the text is drawn. The Style and Alpha setters, the minute timer and the context-menu
 * handlers change curDate, style or alpha and then redraw; menu choices and mouse-up positions are
 * written back to Config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XCalender.Common;
using XCalender.Common.Configuration;
using XCalendar.XGadget.Properties;
using XCalender.Common.ToolKit;

namespace XCalendar.XGadget
{
    /// <summary>
    /// 桌面日历小控件 
    /// </summary>
    internal class FrmCalender : FrmGadget
    {
        /// <summary>
        /// 创建 FrmCalender Form 的新实例
        /// </summary>
        public FrmCalender()
        {            
            //Form设置
            InitializeComponent();
            //初始化
            ReadConfig();
            //绘制
            Draw();
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        private void ReadConfig()
        {
            // A zero in either saved coordinate counts as unset. The form is then placed near the
            // right edge of the virtual screen using the width from InitializeComponent, because
            // Draw has not yet resized it to the skin. For example, a 1920 px wide screen and a
            // 170 px form give Left = 1720.
            Left = Config.Gadget.Calender.LX;
            Top = Config.Gadget.Calender.LY;
            if (Left == 0 || Top == 0)
            {
                //初始化为右上角
                Rectangle rect = SystemInformation.VirtualScreen;
                Left = rect.Width - Width - 30;
                Top = 200;
            }

            // alpha and style must be set here because the constructor calls Draw right after
            // ReadConfig.
            alpha = Config.Gadget.Calender.Alpha;

            // The fallback is also written to Config, so the next start reads a valid style
            // instead of failing again.
            try
            {
                style = Config.Gadget.Calender.Style;
            }
            catch
            {
                //如果配置文件里修改枚举的值，重置为默认的样式
                Config.Gadget.Calender.Style = style = CalenderStyle.Brooch;
            }
        }

        /// <summary>
        /// 使用分层窗口样式
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // WinForms reads CreateParams when the window handle is created. That makes the
                // layered extended style part of the window from the start.
                CreateParams ecp = base.CreateParams;  //取得基类的参数    
                ecp.ExStyle |= Win32.WS_EX_LAYERED;
                return ecp;                            //返回修改后的参数     
            }
        }

        /// <summary>
        /// 当前的风格
        /// </summary>
        public CalenderStyle Style
        {
            get { return style; }
            set
            {
                // The setter redraws immediately, so mnuStyle_Click only has to assign and
                // persist.
                style = value;
                Draw();
            }
        }

        /// <summary>
        /// 当前的透明度
        /// </summary>
        public int Alpha
        {
            get { return alpha; }
            set
            {
                // The value is stored as given and the form is redrawn. mnuAlpha_Click supplies
                // 127, 153, 204 or 255.
                alpha = value;
                Draw();
            }
        }

        /// <summary>
        /// 绘制小部件
        /// </summary>
        private void Draw()
        {
            Bitmap sourceBmp = null;
            switch (style)
            {
                case CalenderStyle.BlackBg:
                    sourceBmp = Resources.BlackBg;
                    break;
                case CalenderStyle.Brooch:
                    sourceBmp = Resources.Brooch;
                    break;
                case CalenderStyle.CardSon:
                    sourceBmp = Resources.CardSon;
                    break;
                case CalenderStyle.OldPaper:
                    sourceBmp = Resources.OldPaper;
                    break;
                // Any value outside the four listed styles falls back to the OldPaper skin.
                default:
                    sourceBmp = Resources.OldPaper;
                    break;
            }

            // The form must take the skin's size before the new bitmap is created and before
            // InitDrawInfo runs. Both the bitmap and every layout rectangle are computed from
            // Width and Height.
            Size = new System.Drawing.Size(sourceBmp.Width , sourceBmp.Height );
            // The old image is disposed only after the replacement is assigned, so the form never
            // points at a disposed bitmap.
            Image oldImage = BackgroundImage;
            BackgroundImage = new Bitmap(Width, Height);//创建新图像
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            Graphics gra = Graphics.FromImage(BackgroundImage);

            gra.DrawImage(sourceBmp, 0, 0, sourceBmp.Width, sourceBmp.Height);

            InitDrawInfo();

            //字体排列格式
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;            
            gra.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            gra.DrawString(strYearMonth, monthFont, monthBrush, monthRect, format);
            gra.DrawString(strDayOfWeek, weekFont, weekBrush, weekRect, format);            
            gra.DrawString(strCnYearInfo, yearFont, yearBrush, yearRect, format);
            gra.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            gra.DrawString(strDay, dayFont, dayBrush, dayRect, format);
            gra.Dispose();
            sourceBmp.Dispose();

            //显示
            SetBits();
            // Each draw allocates new fonts and brushes; the forced collection reclaims the
            // previous ones.
            GC.Collect();
        }

        /// <summary>
        /// 初始化相关信息（字体、文本内容等）
        /// </summary>
        private void InitDrawInfo()
        {            
            //更新日期信息
            UpdateCurrentDateInfo();

            // Each style creates new fonts and one or two brushes. The month and week text share
            // the year brush, and weekFont reuses monthFont. Rectangle takes x, y, width and
            // height, and with the centered StringFormat each string sits in the middle of its
            // rectangle.
            switch (style)
            {
                case CalenderStyle.BlackBg:
                    yearBrush = new SolidBrush(Color.White);
                    yearFont = new Font("微软雅黑", 7.5f);
                    yearRect = new Rectangle(0, Height - 62, Width, Height - 52);
                    monthBrush = yearBrush;
                    monthFont = new Font("微软雅黑", 9);
                    monthRect = new Rectangle(0, 15, Width, 30);
                    dayBrush = yearBrush;
                    dayFont = new Font("微软雅黑", 46);
                    dayRect = new Rectangle(0, 35, Width, Height - 72);
                    weekBrush = yearBrush;
                    weekFont = monthFont;
                    weekRect = new Rectangle(0, Height - 72, Width, Height - 62);
                    break;
                case CalenderStyle.Brooch:                    
                    yearBrush = new SolidBrush(Color.Black);
                    yearFont = new Font("微软雅黑", 7.5f);
                    yearRect = new Rectangle(0, Height - 77, Width - 10, Height - 67);
                    monthBrush = yearBrush;
                    monthFont = new Font("微软雅黑", 9);
                    monthRect = new Rectangle(0, 15, Width, 30);
                    dayBrush = new SolidBrush(Color.Red);
                    dayFont = new Font("微软雅黑", 54);
                    dayRect = new Rectangle(0, 32, Width - 10, Height - 72);
                    weekBrush = yearBrush;
                    weekFont = monthFont;
                    weekRect = new Rectangle(0, Height - 87, Width - 10, Height - 77);
                    break;
                case CalenderStyle.CardSon:
                    yearBrush = new SolidBrush(Color.Black);
                    yearFont = new Font("微软雅黑", 7.5f);
                    yearRect = new Rectangle(0, Height - 75, Width - 10, Height - 65);
                    monthBrush = yearBrush;
                    monthFont = new Font("微软雅黑", 9);
                    monthRect = new Rectangle(0, 30, Width - 10, 45);
                    dayBrush = new SolidBrush(Color.DarkRed);
                    dayFont = new Font("微软雅黑", 44);
                    dayRect = new Rectangle(0, 45, Width - 10, Height - 72);
                    weekBrush = yearBrush;
                    weekFont = monthFont;
                    weekRect = new Rectangle(0, Height - 85, Width - 10, Height - 75);
                    break;
                case CalenderStyle.OldPaper:
                    yearBrush = new SolidBrush(Color.Black);
                    yearFont = new Font("微软雅黑", 7.5f);
                    yearRect = new Rectangle(0, Height - 68, Width, Height - 58);
                    monthBrush = yearBrush;
                    monthFont = new Font("微软雅黑", 9);
                    monthRect = new Rectangle(0, 12, Width - 24, 30);
                    dayBrush = new SolidBrush(Color.SeaGreen);
                    dayFont = new Font("微软雅黑", 46);
                    dayRect = new Rectangle(0, 35, Width, Height - 78);
                    weekBrush = yearBrush;
                    weekFont = monthFont;
                    weekRect = new Rectangle(0, Height - 78, Width, Height - 68);
                    // This runs after UpdateCurrentDateInfo has rebuilt strYearMonth, so it never
                    // compounds across draws. Removing the two characters starting at the first
                    // space drops both spaces after 年, and the year and month run together.
                    strYearMonth = strYearMonth.Substring(0, strYearMonth.IndexOf(" ")) +
                        strYearMonth.Substring(strYearMonth.IndexOf(" ") + 2);
                    break;
            }
        }

        /// <summary>
        /// 更新当前日期信息
        /// </summary>
        private void UpdateCurrentDateInfo()
        {
            //当前年月
            strYearMonth = curDate.Year.ToString() + "年  " + curDate.Month.ToString() + "月";

            //当前日期
            strDay = curDate.Day.ToString();

            //当前星期
            strDayOfWeek = GetDayOfWeekString(curDate);

            //农历                    
            Lunar lunar = new Lunar(curDate);
            // The lunar line is built in this order: sexagenary year, zodiac animal, "年" plus two
            // spaces, month text plus "月", then the day text.
            string cnYrInfo = lunar.LunarYearSexagenary;
            cnYrInfo += lunar.LunarYearAnimal + "年  ";//年         
            cnYrInfo += lunar.LunarMonthText + "月";//月
            cnYrInfo += lunar.LunarDayText;//日
            strCnYearInfo = cnYrInfo;
        }

        /// <summary>
        /// 获取当前星期
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private string GetDayOfWeekString(DateTime date)
        {
            string week;
            // DayOfWeek numbers Sunday as 0 and Saturday as 6, so the final else branch covers
            // Sunday. Every returned string ends with a space.
            int weekDay = (int)date.DayOfWeek;
            if (weekDay == 1)
            {
                week = "星期一 ";
            }
            else if (weekDay == 2)
            {
                week = "星期二 ";
            }
            else if (weekDay == 3)
            {
                week = "星期三 ";
            }
            else if (weekDay == 4)
            {
                week = "星期四 ";
            }
            else if (weekDay == 5)
            {
                week = "星期五 ";
            }
            else if (weekDay == 6)
            {
                week = "星期六 ";
            }
            else
            {
                week = "星期日 ";
            }
            return week;
        }

        /// <summary>
        /// 定时更新日期信息
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer ticks every 60000 ms. A redraw happens only when curDate differs from
            // today, so a date reached through the menu is replaced by today on the next tick.
            if (curDate != DateTime.Today)
            {
                curDate = DateTime.Today;

                //更新日期信息
                UpdateCurrentDateInfo();

                //重绘
                Draw();
            }
        }

        #region 菜单事件
        private void mnuStyle_Click(object sender, EventArgs e)
        {
            // Enum.Parse uses the menu item's Text. The texts BlackBg, Brooch, CardSon and
            // OldPaper must therefore match the enum names exactly, or Parse throws.
            Style = (CalenderStyle)Enum.Parse(typeof(CalenderStyle),((ToolStripMenuItem)sender).Text);
            Config.Gadget.Calender.Style = style;
        }

        private void mnuToday_Click(object sender, EventArgs e)
        {
            // DateTime.Now keeps the time of day, so curDate no longer equals DateTime.Today. The
            // next timer tick replaces it with the midnight value and redraws.
            curDate = DateTime.Now;
            Draw();
        }

        private void mnuYesterday_Click(object sender, EventArgs e)
        {
            // Day navigation only shifts curDate. The timer returns the display to today within a
            // minute.
            curDate = curDate.AddDays(-1);
            Draw();
        }

        private void mnuTomorrow_Click(object sender, EventArgs e)
        {
            curDate = curDate.AddDays(1);
            Draw();
        }

        private void mnuPrevMonth_Click(object sender, EventArgs e)
        {
            // AddMonths clamps to the target month's length, so stepping back from the 31st of
            // March lands on the last day of February.
            curDate = curDate.AddMonths(-1);
            Draw();
        }

        private void mnuNextMonth_Click(object sender, EventArgs e)
        {
            curDate = curDate.AddMonths(1);
            Draw();
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuAlpha_Click(object sender, EventArgs e)
        {
            // The tags are the byte values for 50%, 60%, 80% and 100% of 255, with 127.5 truncated
            // to 127. byte.Parse keeps any tag within 0–255, and the chosen value is persisted.
            Alpha = byte.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            Config.Gadget.Calender.Alpha = Alpha;
        }
        #endregion

        /// <summary>
        /// 保存窗口位置
        /// </summary>
        private void FrmCalender_MouseUp(object sender, MouseEventArgs e)
        {
            // The position is saved after every mouse release over the form, so the saved value is
            // whatever Left and Top are at that moment.
            Config.Gadget.Calender.LX = Left;
            Config.Gadget.Calender.LY = Top;
        }

        /// <summary>
        /// This container owns the timer and the context menu, and Dispose releases them through
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuStyle;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuToday;
        private System.Windows.Forms.ToolStripMenuItem mnuYesterday;
        private System.Windows.Forms.ToolStripMenuItem mnuTomorrow;
        private System.Windows.Forms.ToolStripMenuItem mnuPrevMonth;
        private System.Windows.Forms.ToolStripMenuItem mnuNextMonth;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleBlackBg;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleBrooch;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleCardSon;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleOldPaper;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha50;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha80;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha100;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha60;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ClientSize 170×180 only matters until the first Draw resizes the form to the skin
        /// bitmap. The timer starts enabled, so ticks begin as soon as the message loop runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleBlackBg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleBrooch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleCardSon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleOldPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha60 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha80 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuYesterday = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTomorrow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrevMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNextMonth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 60000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyle,
            this.mnuAlpha,
            this.toolStripMenuItem1,
            this.mnuToday,
            this.mnuYesterday,
            this.mnuTomorrow,
            this.mnuPrevMonth,
            this.mnuNextMonth,
            this.toolStripMenuItem2,
            this.mnuClose});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 214);
            // 
            // mnuStyle
            // 
            this.mnuStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyleBlackBg,
            this.mnuStyleBrooch,
            this.mnuStyleCardSon,
            this.mnuStyleOldPaper});
            this.mnuStyle.Name = "mnuStyle";
            this.mnuStyle.Size = new System.Drawing.Size(152, 22);
            this.mnuStyle.Text = "皮肤";
            // 
            // mnuStyleBlackBg
            // 
            this.mnuStyleBlackBg.Name = "mnuStyleBlackBg";
            this.mnuStyleBlackBg.Size = new System.Drawing.Size(131, 22);
            this.mnuStyleBlackBg.Text = "BlackBg";
            this.mnuStyleBlackBg.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleBrooch
            // 
            this.mnuStyleBrooch.Name = "mnuStyleBrooch";
            this.mnuStyleBrooch.Size = new System.Drawing.Size(131, 22);
            this.mnuStyleBrooch.Text = "Brooch";
            this.mnuStyleBrooch.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleCardSon
            // 
            this.mnuStyleCardSon.Name = "mnuStyleCardSon";
            this.mnuStyleCardSon.Size = new System.Drawing.Size(131, 22);
            this.mnuStyleCardSon.Text = "CardSon";
            this.mnuStyleCardSon.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleOldPaper
            // 
            this.mnuStyleOldPaper.Name = "mnuStyleOldPaper";
            this.mnuStyleOldPaper.Size = new System.Drawing.Size(131, 22);
            this.mnuStyleOldPaper.Text = "OldPaper";
            this.mnuStyleOldPaper.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuAlpha
            // 
            this.mnuAlpha.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlpha50,
            this.mnuAlpha60,
            this.mnuAlpha80,
            this.mnuAlpha100});
            this.mnuAlpha.Name = "mnuAlpha";
            this.mnuAlpha.Size = new System.Drawing.Size(152, 22);
            this.mnuAlpha.Text = "透明度";
            // 
            // mnuAlpha50
            // 
            this.mnuAlpha50.Name = "mnuAlpha50";
            this.mnuAlpha50.Size = new System.Drawing.Size(108, 22);
            this.mnuAlpha50.Tag = "127";
            this.mnuAlpha50.Text = "50%";
            this.mnuAlpha50.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha60
            // 
            this.mnuAlpha60.Name = "mnuAlpha60";
            this.mnuAlpha60.Size = new System.Drawing.Size(108, 22);
            this.mnuAlpha60.Tag = "153";
            this.mnuAlpha60.Text = "60%";
            this.mnuAlpha60.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha80
            // 
            this.mnuAlpha80.Name = "mnuAlpha80";
            this.mnuAlpha80.Size = new System.Drawing.Size(108, 22);
            this.mnuAlpha80.Tag = "204";
            this.mnuAlpha80.Text = "80%";
            this.mnuAlpha80.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha100
            // 
            this.mnuAlpha100.Name = "mnuAlpha100";
            this.mnuAlpha100.Size = new System.Drawing.Size(108, 22);
            this.mnuAlpha100.Tag = "255";
            this.mnuAlpha100.Text = "100%";
            this.mnuAlpha100.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuToday
            // 
            this.mnuToday.Name = "mnuToday";
            this.mnuToday.Size = new System.Drawing.Size(152, 22);
            this.mnuToday.Text = "今天";
            this.mnuToday.Click += new System.EventHandler(this.mnuToday_Click);
            // 
            // mnuYesterday
            // 
            this.mnuYesterday.Name = "mnuYesterday";
            this.mnuYesterday.Size = new System.Drawing.Size(152, 22);
            this.mnuYesterday.Text = "昨天";
            this.mnuYesterday.Click += new System.EventHandler(this.mnuYesterday_Click);
            // 
            // mnuTomorrow
            // 
            this.mnuTomorrow.Name = "mnuTomorrow";
            this.mnuTomorrow.Size = new System.Drawing.Size(152, 22);
            this.mnuTomorrow.Text = "明天";
            this.mnuTomorrow.Click += new System.EventHandler(this.mnuTomorrow_Click);
            // 
            // mnuPrevMonth
            // 
            this.mnuPrevMonth.Name = "mnuPrevMonth";
            this.mnuPrevMonth.Size = new System.Drawing.Size(152, 22);
            this.mnuPrevMonth.Text = "上一个月";
            this.mnuPrevMonth.Click += new System.EventHandler(this.mnuPrevMonth_Click);
            // 
            // mnuNextMonth
            // 
            this.mnuNextMonth.Name = "mnuNextMonth";
            this.mnuNextMonth.Size = new System.Drawing.Size(152, 22);
            this.mnuNextMonth.Text = "下一个月";
            this.mnuNextMonth.Click += new System.EventHandler(this.mnuNextMonth_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(152, 22);
            this.mnuClose.Text = "关闭";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // FrmCalender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(170, 180);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "FrmCalender";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmCalender_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Draw相关            
        /// <summary>
        /// The field initializer runs before the constructor body, so ReadConfig and the first Draw
        /// already see today's date with the time stripped.
        /// </summary>
        DateTime curDate = DateTime.Now.Date;//当前日期
        Rectangle yearRect;//农历日期绘制区域
        Rectangle monthRect;//月绘制区域
        Rectangle dayRect;//日绘制区域
        Rectangle weekRect;//星期绘制区域
       
        string strYearMonth;//公历字符串        
        string strDay;//日
        string strDayOfWeek;//星期
        string strCnYearInfo;//农历字符串

        /// <summary>
        /// These are replaced on every InitDrawInfo call and several of them alias one another.
        /// Code must not dispose one without checking which others share it.
        /// </summary>
        Font yearFont;//农历字体
        Font monthFont;//月字体
        Font dayFont;//日字体
        Font weekFont;//星期字体
        SolidBrush yearBrush;//农历字体画刷
        SolidBrush monthBrush;//月字体画刷
        SolidBrush dayBrush;//日字体画刷
        SolidBrush weekBrush;//星期字体画刷
        /// <summary>
        /// This holds the enum's default value until ReadConfig assigns the stored or fallback
        /// style.
        /// </summary>
        CalenderStyle style;
        #endregion        
    }
}
