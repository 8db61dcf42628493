/*
 * A desktop weather gadget that draws its whole face into a bitmap and shows it as a layered
 * window. At construction it reads position, alpha and city from Config. Construction, the alpha
 * setter, the Option and Refresh menu items and the timer all repeat the same sequence: DrawInfo
 * paints a waiting message, SetBits shows it, and DrawWeather then runs on a new thread.
 * DrawWeather picks a city, fetches the weather and life tips, paints the result with Draw, and
 * hands tooltip and SetBits calls back to the UI thread through BeginInvoke. The fields city,
 * cityWeather and lstLifeTips are written by those worker threads and also read or replaced from
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Text;
using XCalender.Common;
using XCalender.Common.ToolKit;

namespace XCalendar.XGadget
{
    /// <summary>
    /// The alpha field and the SetBits method used below are not declared in this class, so they
    /// come from FrmGadget.
    /// </summary>
    internal class FrmWeather : FrmGadget
    {
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuOption;
        private ToolStripMenuItem mnuDetail;
        private ToolStripMenuItem mnuAlpha;
        private ToolStripMenuItem mnuAlpha50;
        private ToolStripMenuItem mnuAlpha60;
        private ToolStripMenuItem mnuAlpha80;
        private ToolStripMenuItem mnuAlpha100;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuClose;
        private System.Windows.Forms.Timer timer;
        private ToolStripMenuItem mnuRefresh;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolTip toolTip;

        /// <summary>
        /// Stays null until Config holds both a city name and a code, until DrawWeather resolves
        /// one, or until ChangeCity sets one.
        /// </summary>
        private City city;
        /// <summary>
        /// Filled by Spider.GetWeather on a worker thread, and read by Draw on that same thread.
        /// </summary>
        private Weather cityWeather;
        private List<LifeTip> lstLifeTips;

        public City City
        {
            get { return city; }
        }

        public FrmWeather()
        {
            // InitializeComponent must run first, because it sets ClientSize to 180x132, and
            // ReadConfig's fallback position uses Width.
            InitializeComponent();

            ///读配置
            ReadConfig();

            ///更新界面
            DrawInfo("正在查询天气信息...");
            SetBits();

            ///异步查询天气信息
            Thread thread = new Thread(DrawWeather);
            // As a background thread, this first query does not keep the process alive once the
            // forms close.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 读配置
        /// </summary>
        private void ReadConfig()
        {
            this.Left = Config.Gadget.Weather.LX;
            this.Top = Config.Gadget.Weather.LY;

            // A zero in either coordinate counts as unset. For a 180-pixel-wide form on a
            // 1920-pixel virtual screen, Left becomes 1920 - 180 - 20 = 1720, and Top becomes 400.
            if (this.Left == 0 || this.Top == 0)
            {
                Rectangle rectangle = SystemInformation.VirtualScreen;
                this.Left = rectangle.Width - this.Width - 20;
                this.Top = 400;
            }

            this.alpha = Config.Gadget.Weather.Alpha;

            // Empty strings still pass this check; DrawWeather's IsNullOrEmpty test then treats
            // such a city as unresolved.
            if (Config.Gadget.Weather.City != null && Config.Gadget.Weather.CityCode != null)
            {
                city = new City();
                city.Name = Config.Gadget.Weather.City;
                city.Code = Config.Gadget.Weather.CityCode;
            }
        }

        /// <summary>
        /// 分层窗口样式
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adding WS_EX_LAYERED makes the window layered, so its image can be composited
                // with alpha instead of painted normally.
                cp.ExStyle |= Win32.WS_EX_LAYERED;
                return cp;
            }
        }

        /// <summary>
        /// 透明度
        /// </summary>
        public int Alpha
        {
            get { return alpha; }
            set
            {
                // Besides storing the value, every set repaints the waiting message and starts a
                // fresh weather query.
                alpha = value;

                ///更新界面
                DrawInfo("正在查询天气信息...");
                SetBits();

                ///异步查询天气信息
                new Thread(DrawWeather).Start();
            }
        }

        /// <summary>
        /// 绘图：提示信息
        /// </summary>
        /// <param name="msg">提示信息</param>
        public void DrawInfo(string msg)
        {
            //初始化背景
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            // The image is only built here; it reaches the screen once SetBits is called, which
            // every caller in this class does afterwards. The message is centred in the BLACK
            // resource's own rectangle, not the form's.
            Graphics graphics = Graphics.FromImage(this.BackgroundImage);

            //画背景
            Bitmap LayerBlack = Properties.Resources.BLACK;
            graphics.DrawImage(LayerBlack, 0, 0, LayerBlack.Width, LayerBlack.Height);

            //画提示信息
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graphics.DrawString(msg, new Font("微软雅黑", 10), new SolidBrush(Color.White), new Rectangle(0, 0, LayerBlack.Width, LayerBlack.Height), format);

            GC.Collect();
        }

        /// <summary>
        /// 画天气预报
        /// </summary>
        public void DrawWeather()
        {
            try
            {
                // The city is chosen in this order: the configured city, then the city Spider
                // reports as local, then a fixed code and name. Any exception along the way goes
                // to the catch below.
                if (city == null || String.IsNullOrEmpty(city.Code) || String.IsNullOrEmpty(city.Name))
                {
                    string cityName = Spider.GetLocalCity();
                    if (cityName != null)
                    {
                        city = City.GetCityByName(cityName);
                        cityWeather = Spider.GetWeather(city.Code, city.Name, out lstLifeTips);
                    }
                    else
                    {
                        //北京
                        cityWeather = Spider.GetWeather("54511", "北京", out lstLifeTips);
                    }
                }
                else
                {
                    //指定城市
                    cityWeather = Spider.GetWeather(city.Code, city.Name, out lstLifeTips);
                }

                // A null list turns the tooltip off directly. Otherwise each tip's string form is
                // joined with CRLF after every entry, so two tips become "a\r\nb\r\n", and the
                // text is applied on the UI thread.
                if (lstLifeTips == null)
                {
                    //关闭提示
                    toolTip.Active = false;
                }
                else
                {
                    //提示内容
                    string tips = "";
                    foreach (LifeTip tip in lstLifeTips)
                    {
                        tips += tip + "\r\n";
                    }

                    //设置提示
                    SetToolTipsDelegate setToolTipsDelegate = new SetToolTipsDelegate(SetToolTips);
                    // BeginInvoke queues SetToolTips for the UI thread and returns without waiting
                    // for it.
                    this.BeginInvoke(setToolTipsDelegate, new object[] {tips, true});
                }

                ///绘图
                Draw();
            }
            catch
            {
                ///设置提示
                SetToolTipsDelegate setToolTipsDelegate = new SetToolTipsDelegate(SetToolTips);
                // On any failure the tooltip text is cleared and the tooltip turned off. A form
                // closed while the query ran takes no more calls.
                if (!this.IsDisposed)
                {
                    this.BeginInvoke(setToolTipsDelegate, new object[] {null, false});
                }

                ///离线解决方案
                DrawInfo("查询失败!\n请检查网络连接...");
            }
            finally
            {
                ///设置前景图层
                SetBitsDelegate setBitsDelegate = new SetBitsDelegate(SetBits);
                // This step runs on success and on failure alike, so either the forecast or the
                // failure message is pushed to the screen, unless the form has already been
                // disposed.
                if (!this.IsDisposed)
                {
                    this.BeginInvoke(setBitsDelegate);
                }
            }

            GC.Collect();
        }

        /// <summary>
        /// 绘图
        /// </summary>
        private void Draw()
        {
            //初始化背景
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            Graphics graphics = Graphics.FromImage(this.BackgroundImage);

            //画背景
            Bitmap LayerBlack = Properties.Resources.BLACK;
            graphics.DrawImage(LayerBlack, 0, 0, LayerBlack.Width, LayerBlack.Height);

            //画工具按钮背景
            Bitmap LayerBlack_p = Properties.Resources.BLACK_p;
            // The button backdrop sits 35 pixels left of the background's right edge and 15 pixels
            // down.
            graphics.DrawImage(LayerBlack_p, LayerBlack.Width - 35, 15, LayerBlack_p.Width, LayerBlack_p.Height);

            //天气图标
            graphics.ScaleTransform(0.9f, 0.9f);
            // The icons are drawn under the 0.9 scale set just above, so the day icon's (15,15)
            // lands at (13.5,13.5), the night icon's (15,70) lands at (13.5,63), and both shrink
            // by 10%. ResetTransform then restores full scale for the text.
            Bitmap ImageDay = cityWeather.ImageDay;
            if (ImageDay != null)
            {
                graphics.DrawImage(ImageDay, 15, 15, ImageDay.Width, ImageDay.Height);
            }

            Bitmap ImageNight = cityWeather.ImageNight;
            if (ImageNight != null)
            {
                graphics.DrawImage(ImageNight, 15, 70, ImageNight.Width, ImageNight.Height);
            }
            graphics.ResetTransform();

            //天气信息
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            string cityName = city.Name;
            graphics.DrawString(cityName, new Font("微软雅黑", 12), new SolidBrush(Color.White), new Rectangle(50, 20, 132, 20), format);
            graphics.DrawString(cityWeather.Date, new Font("微软雅黑", 9), new SolidBrush(Color.White), new Rectangle(55, 42, 132, 20), format);

            // Substring(2) drops the first two characters of each temperature string; a string
            // shorter than two characters throws, and that lands in DrawWeather's catch.
            string tempTitle = cityWeather.TempDay.Substring(2) + " ~ " + cityWeather.TempNight.Substring(2);
            graphics.DrawString(tempTitle, new Font("微软雅黑", 14), new SolidBrush(Color.White), new Rectangle(55, 65, 132, 20), format);

            string weatherDay;
            // Only a daytime text of exactly one space selects the longer label; every other value
            // gets the plain one.
            if (cityWeather.InfoDay == " ")
            {
                weatherDay = "白天(明天)：" + cityWeather.InfoDay;
            }
            else
            {
                weatherDay = "白天：" + cityWeather.InfoDay;
            }

            string weatherNight = "晚上：" + cityWeather.InfoNight;

            // These two lines pass no StringFormat, so the text is top-left aligned in its
            // rectangle rather than centred.
            graphics.DrawString(weatherDay, new Font("微软雅黑", 9), new SolidBrush(Color.Bisque), new Rectangle(80, 88, 132, 20));
            graphics.DrawString(weatherNight, new Font("微软雅黑", 9), new SolidBrush(Color.Bisque), new Rectangle(80, 106, 132, 20));

            GC.Collect();
        }

        /// <summary>
        /// 选项
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void mnuOption_Click(object sender, EventArgs e)
        {
            // The dialog receives ChangeCity so it can set the city. Once the modal dialog closes,
            // the gadget re-queries whether or not the city changed.
            ChangeCityDelegate changeCityDelegate = new ChangeCityDelegate(ChangeCity);

            FrmWeatherOption frm = new FrmWeatherOption(changeCityDelegate);
            frm.ShowDialog();

            ///更新界面
            DrawInfo("正在查询天气信息...");
            SetBits();

            ///异步查询天气信息
            new Thread(DrawWeather).Start();
        }

        internal delegate void ChangeCityDelegate(City city);

        private void ChangeCity(City city)
        {
            // Both the field and Config are updated, so the next DrawWeather and the next start
            // both use this city.
            this.city = city;

            //保存城市配置
            Config.Gadget.Weather.City = city.Name;
            Config.Gadget.Weather.CityCode = city.Code;
        }

        /// <summary>
        /// 详细
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void mnuDetail_Click(object sender, EventArgs e)
        {
            // This passes the current city, which is still null if none has been configured or
            // resolved yet.
            FrmWeatherDetail frm = new FrmWeatherDetail(city);
            frm.ShowDialog();
        }

        /// <summary>
        /// 透明度
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void mnuAlpha_Click(object sender, EventArgs e)
        {
            // Each item's Tag holds a byte value as text; for example, the 60% item's "153" gives
            // 153/255 = 60%. The Alpha setter repaints and re-queries before the value is saved to
            // Config.
            this.Alpha = byte.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            Config.Gadget.Weather.Alpha = alpha;
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            ///更新界面
            DrawInfo("正在查询天气信息...");
            SetBits();

            ///异步查询天气信息
            new Thread(DrawWeather).Start();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 定时刷新
        /// </summary>
        /// <param name="sender">发送消息的对象</param>
        /// <param name="e">事件参数</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            ///更新界面
            DrawInfo("正在查询天气信息...");
            // The timer interval is 600000 ms, so this runs every 10 minutes.
            SetBits();

            ///异步查询天气信息
            new Thread(DrawWeather).Start();
        }

        private void FrmWeather_MouseUp(object sender, MouseEventArgs e)
        {
            // The position is saved on every mouse-up over the form, so ReadConfig restores it on
            // the next start.
            Config.Gadget.Weather.LX = this.Left;
            Config.Gadget.Weather.LY = this.Top;
        }

        private delegate void SetBitsDelegate();

        private delegate void SetToolTipsDelegate(string tips, bool active);

        /// <summary>
        /// Reached through BeginInvoke, so it touches the ToolTip on the UI thread; a null tips
        /// string clears the text.
        /// </summary>
        private void SetToolTips(string tips, bool active)
        {
            this.toolTip.SetToolTip(this, tips);
            this.toolTip.Active = active;
        }

        #region "dispose"

        /// <summary>
        /// The components container owns the context menu, the timer and the tooltip, so disposing
        /// it also stops the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "InitializeComponent"

        /// <summary>
        /// Builds the context menu, an enabled 10-minute timer, a balloon tooltip that stays up for
        /// 10 seconds, and a 180x132 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.mnuRefresh = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.mnuOption = new ToolStripMenuItem();
            this.mnuDetail = new ToolStripMenuItem();
            this.mnuAlpha = new ToolStripMenuItem();
            this.mnuAlpha50 = new ToolStripMenuItem();
            this.mnuAlpha60 = new ToolStripMenuItem();
            this.mnuAlpha80 = new ToolStripMenuItem();
            this.mnuAlpha100 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuClose = new ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new ToolTip(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();

            //contextMenuStrip
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.mnuRefresh,
                this.toolStripMenuItem2,
                this.mnuOption,
                this.mnuDetail,
                this.mnuAlpha,
                this.toolStripMenuItem1,
                this.mnuClose});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(153, 148);

            //mnuRefresh
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Size = new Size(152, 22);
            this.mnuRefresh.Text = "刷新";
            this.mnuRefresh.Click += new EventHandler(this.mnuRefresh_Click);

            //toolStripMenuItem2
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(149, 6);

            //mnuOption
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new Size(152, 22);
            this.mnuOption.Text = "选项";
            this.mnuOption.Click += new EventHandler(this.mnuOption_Click);

            //mnuDetail
            this.mnuDetail.Name = "mnuDetail";
            this.mnuDetail.Size = new Size(152, 22);
            this.mnuDetail.Text = "详细";
            this.mnuDetail.Click += new EventHandler(this.mnuDetail_Click);

            //mnuAlpha
            this.mnuAlpha.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuAlpha50,
                this.mnuAlpha60,
                this.mnuAlpha80,
                this.mnuAlpha100});
            this.mnuAlpha.Name = "mnuAlpha";
            this.mnuAlpha.Size = new Size(152, 22);
            this.mnuAlpha.Text = "透明度";

            //mnuAlpha50
            this.mnuAlpha50.Name = "mnuAlpha50";
            this.mnuAlpha50.Size = new Size(108, 22);
            this.mnuAlpha50.Tag = "127";
            this.mnuAlpha50.Text = "50%";
            this.mnuAlpha50.Click += new EventHandler(this.mnuAlpha_Click);

            //mnuAlpha60
            this.mnuAlpha60.Name = "mnuAlpha60";
            this.mnuAlpha60.Size = new Size(108, 22);
            this.mnuAlpha60.Tag = "153";
            this.mnuAlpha60.Text = "60%";
            this.mnuAlpha60.Click += new EventHandler(this.mnuAlpha_Click);

            //mnuAlpha80
            this.mnuAlpha80.Name = "mnuAlpha80";
            this.mnuAlpha80.Size = new Size(108, 22);
            this.mnuAlpha80.Tag = "204";
            this.mnuAlpha80.Text = "80%";
            this.mnuAlpha80.Click += new EventHandler(this.mnuAlpha_Click);

            //mnuAlpha100
            this.mnuAlpha100.Name = "mnuAlpha100";
            this.mnuAlpha100.Size = new Size(108, 22);
            this.mnuAlpha100.Tag = "255";
            this.mnuAlpha100.Text = "100%";
            this.mnuAlpha100.Click += new EventHandler(this.mnuAlpha_Click);

            //toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(149, 6);

            //mnuClose
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new Size(152, 22);
            this.mnuClose.Text = "关闭";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);

            //timer
            this.timer.Enabled = true;
            this.timer.Interval = 600000;
            this.timer.Tick += new EventHandler(this.timer_Tick);

            //toolTip
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;

            //FrmWeather
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(180, 132);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "FrmWeather";
            this.MouseUp += new MouseEventHandler(this.FrmWeather_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
