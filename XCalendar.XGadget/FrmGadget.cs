/*
 * Provides a base for desktop gadgets: a borderless form kept off the taskbar that the user drags
 * with the left mouse button. SetBits copies BackgroundImage, scaled to the form size, onto the
 * screen through UpdateLayeredWindow and applies the alpha field as a constant opacity on top of
 * the image's own per-pixel alpha. The three mouse overrides share mouseDown and oldPoint, so
 * dragging works only while a left-button press is in progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XCalender.Common;
using XCalender.Common.ToolKit;

namespace XCalendar.XGadget
{
    /// <summary>
    /// 桌面小部件的基类：无边框、不在任务栏显示的分层窗口，可用鼠标左键拖动
    /// </summary>
    internal class FrmGadget : Form
    {
        /// <summary>
        /// 透明度（0-255）
        /// </summary>
        protected int alpha = 255;

        /// <summary>
        /// 鼠标左键是否按下
        /// </summary>
        private bool mouseDown = false;

        /// <summary>
        /// 鼠标按下时的位置
        /// </summary>
        private Point oldPoint = new Point(0, 0);

        /// <summary>
        /// 应用程序配置
        /// </summary>
        protected Config Config
        {
            // Each read calls Config.Instance() again rather than keeping its own copy.
            get { return Config.Instance(); }
        }

        /// <summary>
        /// 创建小部件
        /// </summary>
        public FrmGadget()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            // Manual placement makes the form keep whatever Location is assigned to it instead of
            // a system-chosen position.
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// 把背景图推送到分层窗口，透明度为 alpha
        /// </summary>
        public void SetBits()
        {
            if (this.BackgroundImage != null)
            {
                // The image is scaled to the current Width and Height so that it matches the
                // bitMapSize passed to UpdateLayeredWindow.
                Bitmap image = new Bitmap(this.BackgroundImage, this.Width, this.Height);
                IntPtr oldBits = IntPtr.Zero;
                IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr memDC = Win32.CreateCompatibleDC(screenDC);
                try
                {
                    Win32.Point topLoc = new Win32.Point(this.Left, this.Top);
                    Win32.Size bitMapSize = new Win32.Size(this.Width, this.Height);
                    Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                    Win32.Point srcLoc = new Win32.Point(0, 0);
                    // A transparent black background is used so that the GDI bitmap keeps the
                    // image's alpha channel.
                    hBitmap = image.GetHbitmap(Color.FromArgb(0));
                    // The bitmap that memDC held before is kept so it can be selected back before
                    // hBitmap is deleted.
                    oldBits = Win32.SelectObject(memDC, hBitmap);
                    blend.BlendOp = 0;
                    // The cast to byte means alpha must stay within 0–255 for the opacity to mean
                    // what it says.
                    blend.SourceConstantAlpha = (byte)this.alpha;
                    blend.AlphaFormat = 1;
                    blend.BlendFlags = 0;
                    Win32.UpdateLayeredWindow(this.Handle, screenDC, ref topLoc, ref bitMapSize, memDC, ref srcLoc, 0, ref blend, 2);
                }
                finally
                {
                    // Cleanup runs even if UpdateLayeredWindow throws: the original bitmap is
                    // restored, then the GDI bitmap, the screen DC, the memory DC and the scaled
                    // image are released.
                    if (hBitmap != IntPtr.Zero)
                    {
                        Win32.SelectObject(memDC, oldBits);
                        Win32.DeleteObject(hBitmap);
                    }
                    Win32.ReleaseDC(IntPtr.Zero, screenDC);
                    Win32.DeleteDC(memDC);
                    image.Dispose();
                }
                // Where the system paints BackgroundImage itself (Mono), the finished image is shown by a repaint
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This is the press point in client coordinates, which stays fixed for the whole
                // drag.
                this.oldPoint = e.Location;
                this.mouseDown = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                // The form moves by the cursor's offset from the press point, which puts the
                // cursor back on that point. For example, a press at (20,10) followed by a move to
                // (25,12) shifts the form by (5,2).
                this.Left += e.X - this.oldPoint.X;
                this.Top += e.Y - this.oldPoint.Y;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Any button release ends the drag, not just a release of the left button.
            this.mouseDown = false;
            base.OnMouseUp(e);
        }
    }
}
