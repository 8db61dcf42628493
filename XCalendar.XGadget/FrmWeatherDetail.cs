/*
 * Shows a fixed dialog with a short weather forecast for one city. The constructor fetches the
 * data once through Spider.GetWeather, and any exception is turned into a message instead of a
 * crash. The Paint handler then draws either that message or one column per day, using the
 * weathers and message fields filled by the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XCalendar.XGadget
{
    /// <summary>
    /// 天气详细：最近三天的天气预报
    /// </summary>
    internal class FrmWeatherDetail : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 最近几天的天气
        /// </summary>
        private Weather[] weathers = new Weather[0];

        /// <summary>
        /// 查询失败时的提示信息
        /// </summary>
        private string message = null;

        /// <summary>
        /// The forecast is fetched synchronously, so the constructor does not return until
        /// Spider.GetWeather returns or throws.
        /// </summary>
        public FrmWeatherDetail(City city)
        {
            InitializeComponent();

            try
            {
                // This line sits inside the try, so a null city also ends up as the failure
                // message.
                this.Text = city.Name + " - 天气详细";
                weathers = Spider.GetWeather(city.Code, city.Name, 3);
            }
            catch (Exception ex)
            {
                // When the fetch fails, weathers keeps its empty array, and Paint shows only this
                // text.
                message = "查询失败!\n" + ex.Message;
            }
        }

        /// <summary>
        /// 绘制每天的日期、白天和晚上的天气、温度、风力
        /// </summary>
        private void FrmWeatherDetail_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Font font = new Font("微软雅黑", 9);
            // A failure message takes precedence over the forecast layout.
            if (message != null)
            {
                graphics.DrawString(message, font, Brushes.Black, this.ClientRectangle);
                return;
            }

            for (int i = 0; i < weathers.Length; i++)
            {
                Weather weather = weathers[i];
                // Each day gets a 150-pixel column. For example, i = 2 gives left = 310, so three
                // columns fit the 460-pixel client width.
                int left = 10 + i * 150;
                graphics.DrawString(weather.Date, new Font("微软雅黑", 10, FontStyle.Bold), Brushes.Black, left, 10);
                // When a day has no image, that slot is left blank, but the text is still drawn 52
                // pixels to the right.
                if (weather.ImageDay != null)
                {
                    graphics.DrawImage(weather.ImageDay, left, 35, 48, 48);
                }
                // The day block starts at y = 35 and the night block at y = 100, each holding
                // three lines: description, temperature and wind.
                graphics.DrawString("白天：" + weather.InfoDay + "\n" + weather.TempDay + "\n" + weather.WindDay, font, Brushes.Black, left + 52, 35);
                if (weather.ImageNight != null)
                {
                    graphics.DrawImage(weather.ImageNight, left, 100, 48, 48);
                }
                graphics.DrawString("晚上：" + weather.InfoNight + "\n" + weather.TempNight + "\n" + weather.WindNight, font, Brushes.Black, left + 52, 100);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "InitializeComponent"

        /// <summary>
        /// All drawing happens through the Paint handler wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //FrmWeatherDetail
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.BackColor = Color.White;
            this.ClientSize = new Size(460, 165);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWeatherDetail";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "天气详细";
            this.Paint += new PaintEventHandler(this.FrmWeatherDetail_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
