/*
 * Draws an analog desktop clock as a layered window by compositing a dial, three hand images, a
 * center dot and an optional highlight layer into a fresh background bitmap. The constructor reads
 * saved position, opacity and skin from Config, loads that skin's images with SetStyle, then draws
 * once; a one-second timer redraws after that. SetStyle must run before Draw, because Draw sizes
 * its bitmap from the form and reads the image fields that SetStyle fills. Menu choices change
 * skin or opacity and write them back to Config.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using XCalender.Common;
using XCalender.Common.Configuration;
using XCalender.Common.ToolKit;
using XCalendar.XGadget.Properties;

namespace XCalendar.XGadget
{
    internal partial class FrmClock : FrmGadget
    {
        /// <summary>
        /// Vertical and horizontal shift of the hand pivot from the dial center; only the Novelty
        /// skin sets them to nonzero values.
        /// </summary>
        private int hoffset;
        private int woffset;
        private Image imgDial;
        private Image imgHour;
        private Image imgMinute;
        private Image imgSecond;
        private Image imgDot;
        private Image imgHighlights;
        private ClockStyle style;
        public FrmClock()
        {
            this.InitializeComponent();
            this.ReadConfig();
            this.SetStyle();
            this.Draw();
        }
        #region 配置和外观
        private void ReadConfig()
        {
            this.Left = Config.Gadget.Clock.LX;
            this.Top = Config.Gadget.Clock.LY;
            // Either coordinate being zero counts as no saved position, so the clock goes 50
            // pixels in from the right of the virtual screen and 40 down; Width is still the
            // designer size here because SetStyle has not resized the form yet.
            if (this.Left == 0 || this.Top == 0)
            {
                var rect = SystemInformation.VirtualScreen;
                this.Left = rect.Width - this.Width - 50;
                this.Top = 40;
            }
            this.alpha = Config.Gadget.Clock.Alpha;
            // If the saved skin cannot be read, Novelty is used and stored, so the next start
            // reads a valid value.
            try
            {
                this.style = Config.Gadget.Clock.Style;
            }
            catch
            {
                this.style = ClockStyle.Novelty;
                Config.Gadget.Clock.Style = this.style;
            }
        }
        public int Alpha
        {
            get { return this.alpha; }
            set
            {
                this.alpha = value;
                this.Draw();
            }
        }
        public ClockStyle Style
        {
            get { return this.style; }
            // Only reloads images and resizes; the new skin appears on the next Draw, which the
            // timer triggers within a second.
            set
            {
                this.style = value;
                this.SetStyle();
            }
        }

        public void SetStyle()
        {
            // Reset first so switching away from Novelty drops its shifted pivot.
            this.hoffset = this.woffset = 0;
            switch (this.style)
            {
                case ClockStyle.System:
                    this.imgDial = new Bitmap(Resources.system);
                    this.imgHour = new Bitmap(Resources.system_h);
                    this.imgMinute = new Bitmap(Resources.system_m);
                    this.imgSecond = new Bitmap(Resources.system_s);
                    this.imgDot = new Bitmap(Resources.system_dot);
                    this.imgHighlights = new Bitmap(Resources.system_highlights);
                    break;
                case ClockStyle.Trad:
                    this.imgDial = new Bitmap(Resources.trad);
                    this.imgHour = new Bitmap(Resources.trad_h);
                    this.imgMinute = new Bitmap(Resources.trad_m);
                    this.imgSecond = new Bitmap(Resources.trad_s);
                    this.imgDot = new Bitmap(Resources.trad_dot);
                    this.imgHighlights = new Bitmap(Resources.trad_highlights);
                    break;
                case ClockStyle.Modern:
                    this.imgDial = new Bitmap(Resources.modern);
                    this.imgHour = new Bitmap(Resources.modern_h);
                    this.imgMinute = new Bitmap(Resources.modern_m);
                    this.imgSecond = new Bitmap(Resources.modern_s);
                    this.imgDot = new Bitmap(Resources.modern_dot);
                    this.imgHighlights = new Bitmap(Resources.modern_highlights);
                    break;
                case ClockStyle.Flower:
                    this.imgDial = new Bitmap(Resources.flower);
                    this.imgHour = new Bitmap(Resources.flower_h);
                    this.imgMinute = new Bitmap(Resources.flower_m);
                    this.imgSecond = new Bitmap(Resources.flower_s);
                    this.imgDot = new Bitmap(Resources.flower_dot);
                    this.imgHighlights = new Bitmap(Resources.flower_highlights);
                    break;
                case ClockStyle.Novelty:
                    this.woffset = -2;
                    this.hoffset = 20;
                    this.imgDial = new Bitmap(Resources.novelty_b);
                    this.imgHour = new Bitmap(Resources.novelty_h);
                    this.imgMinute = new Bitmap(Resources.novelty_m);
                    this.imgSecond = new Bitmap(Resources.novelty_s);
                    this.imgDot = new Bitmap(Resources.novelty_dot);
                    this.imgHighlights = null;
                    break;
            }
            // The form takes the dial's size, which Draw then uses for its bitmap and its center.
            this.Size = new Size(this.imgDial.Width, this.imgDial.Height);
        }

        public void Draw()
        {
            var hour = DateTime.Now.Hour;
            var minute = DateTime.Now.Minute;
            var second = DateTime.Now.Second;
            // The old background is disposed only after the new one is assigned, so the form never
            // holds a disposed image.
            var old = this.BackgroundImage;
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            if (old != null)
            {
                old.Dispose();
            }
            var graphics = Graphics.FromImage(this.BackgroundImage);
            graphics.DrawImage(this.imgDial, 0, 0, this.imgDial.Width, this.imgDial.Height);
            // Each hand is drawn centered on this origin, so a hand image must have its pivot at
            // its own center.
            graphics.TranslateTransform(this.Width / 2f + this.woffset, this.Height / 2f + this.hoffset);
            // The hour hand turns 30 degrees per hour plus a share for the minutes; at 15:30 that
            // is 450 + 15 = 465 degrees, the same as 105. Each rotation is undone before the next
            // so angles do not add up.
            graphics.RotateTransform(30f * hour + 30f * (minute / 60f));
            graphics.DrawImage(this.imgHour, -this.imgHour.Width / 2, -this.imgHour.Height / 2, this.imgHour.Width, this.imgHour.Height);
            graphics.RotateTransform(-30f * hour - 30f * (minute / 60f));
            // Six degrees per minute, so minute 15 gives 90; the seconds add nothing here, so this
            // hand moves once a minute.
            graphics.RotateTransform(360f * (minute / 60f));
            graphics.DrawImage(this.imgMinute, -this.imgMinute.Width / 2, -this.imgMinute.Height / 2, this.imgMinute.Width, this.imgMinute.Height);
            graphics.RotateTransform(-360f * (minute / 60f));
            // Also six degrees per second, so second 45 gives 270.
            graphics.RotateTransform(second * 360f / 60f);
            graphics.DrawImage(this.imgSecond, -this.imgSecond.Width / 2, -this.imgSecond.Height / 2, this.imgSecond.Width, this.imgSecond.Height);
            graphics.RotateTransform(-second * 360f / 60f);
            // Drawn with no rotation left, on top of the hands.
            graphics.DrawImage(this.imgDot, -this.imgDot.Width / 2, -this.imgDot.Height / 2, this.imgDot.Width, this.imgDot.Height);
            // Only the Novelty skin has nonzero offsets, and it has no highlight layer, so the
            // origin is back at the top-left whenever imgHighlights is drawn.
            graphics.TranslateTransform(-this.Width / 2f, -this.Height / 2f);
            if (this.imgHighlights != null)
            {
                // Stretched to the dial's size over everything drawn before.
                graphics.DrawImage(this.imgHighlights, 0, 0, this.imgDial.Width, this.imgDial.Height);
            }
            graphics.Dispose();
            // The composed bitmap goes to SetBits, and a full garbage collection follows every
            // redraw.
            SetBits();
            System.GC.Collect();
        }
        #endregion

        #region 菜单代码
        private void timer_Tick(object sender, EventArgs e)
        {
            this.Draw();
        }

        private void mnuStyle_Click(object sender, EventArgs e)
        {
            // The item's Text is parsed as a ClockStyle name, so each skin item's text must match
            // an enum member exactly.
            this.Style = (ClockStyle)Enum.Parse(typeof(ClockStyle), ((ToolStripMenuItem)sender).Text);
            Config.Gadget.Clock.Style = this.style;
        }

        private void mnuAlpha_Click(object sender, EventArgs e)
        {
            // Opacity comes from the item's Tag, not its text: "204" for 80% is 0.8 × 255, and
            // byte.Parse keeps values in 0–255.
            this.Alpha = byte.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            Config.Gadget.Clock.Alpha = this.alpha;
        }
        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Adds the WS_EX_LAYERED extended style, so the window is created as a layered
                // window.
                cp.ExStyle |= Win32.WS_EX_LAYERED;
                return cp;
            }
        }

        private void FrmClock_MouseUp(object sender, MouseEventArgs e)
        {
            // Saved on every mouse release over the form, whether or not the window moved.
            Config.Gadget.Clock.LX = this.Left;
            Config.Gadget.Clock.LY = this.Top;
        }
    }
}
