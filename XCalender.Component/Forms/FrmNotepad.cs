/*
 * Shows one schedule entry as a borderless, semi-transparent note that pages through its content
 * 35 characters at a time, with its creation date, two arrows, a close button and mouse dragging.
 * The id constructors load the entry through ScheduleDao and set Text to the first page. Every
 * Text or Alpha assignment calls Draw. Draw paints everything into BackgroundImage, and SetBits
 * pushes that bitmap to the layered window with UpdateLayeredWindow. The fields ly, ry and cy are
 * vertical offsets into 16-pixel sprite strips (0 normal, 0x10 hovered, 0x20 for an arrow with no
 * page in that direction), and both the click and hover handlers read them.
 */
namespace XCalender.Component.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using XCalender.Common.ToolKit;
    using XCalender.Component.Properties;
    using XCalender.DataAccess.Dao;
    using XCalender.DataAccess.Model;

    internal class FrmNotepad : Form
    {
        /// <summary>
        /// Constant opacity passed to UpdateLayeredWindow as SourceConstantAlpha: 0xf5 is 245 of
        /// 255.
        /// </summary>
        private byte alpha = 0xf5;
        private int cy = 0;
        private IContainer components = null;
        private string createdate = "";
        /// <summary>
        /// Starts at 0x20 because the note opens on page 1, so there is no earlier page.
        /// </summary>
        private int ly = 0x20;
        private bool mouseDown = false;
        private Point oldPoint = new Point(0, 0);
        private int page = 1;
        /// <summary>
        /// Characters per page; Text is always a slice of Content of at most this length.
        /// </summary>
        private int pagesize = 0x23;
        /// <summary>
        /// Stays at 0x20 unless a constructor finds more than one page of content.
        /// </summary>
        private int ry = 0x20;
        private Schedule schedule = null;

        /// <summary>
        /// No schedule is loaded here, but ly and ry keep their 0x20 start values, so both arrow
        /// click handlers return before touching the null schedule.
        /// </summary>
        public FrmNotepad()
        {
            this.InitializeComponent();
            // This overrides the ClientSize set in InitializeComponent; Draw and SetBits size
            // their bitmaps from it.
            base.Size = new Size(130, 0x79);
            this.Draw();
        }

        public FrmNotepad(int id)
            : this(id, 0, 0)
        {
        }

        /// <summary>
        /// ry is set before Text because the Text setter redraws at once. Example: 80 characters of
        /// content is more than 35, so ry becomes 0 and Text is characters 0–34.
        /// </summary>
        public FrmNotepad(int id, int x, int y)
        {
            this.InitializeComponent();
            base.Size = new Size(130, 0x79);
            base.Location = new Point(x, y);
            if (this.schedule == null)
            {
                this.schedule = new ScheduleDao().Select(id);
            }
            this.createdate = this.schedule.CreateDate.ToString("yyyy-MM-dd");
            if (this.schedule.Content.Length > this.pagesize)
            {
                this.ry = 0;
                this.Text = this.schedule.Content.Substring(0, this.pagesize);
            }
            else
            {
                this.ry = 0x20;
                this.Text = this.schedule.Content;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            this.cy = 0x10;
            this.Draw();
            this.Cursor = Cursors.Hand;
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            this.cy = 0;
            this.Draw();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Steps back one page and recomputes the slice from the page number. When page 1 is
        /// reached, the left arrow returns to its no-page state. The right arrow is set to 0
        /// because a later page now always exists.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.ly != 0x20)
            {
                this.page--;
                if (this.page == 1)
                {
                    this.ly = 0x20;
                    this.Cursor = Cursors.Default;
                }
                this.ry = 0;
                // Length is the smaller of pagesize and what remains. Example: with 80 characters
                // on page 3, the start is 70, 10 characters remain, so the length is 10.
                this.Text = this.schedule.Content.Substring((this.page - 1) * this.pagesize, (this.pagesize < (this.schedule.Content.Length - ((this.page - 1) * this.pagesize))) ? this.pagesize : (this.schedule.Content.Length - ((this.page - 1) * this.pagesize)));
            }
        }

        /// <summary>
        /// Hover only affects an active arrow (0); an arrow at 0x20 keeps its look and cursor.
        /// </summary>
        private void btnLeft_MouseEnter(object sender, EventArgs e)
        {
            if (this.ly == 0)
            {
                this.ly = 0x10;
                this.Draw();
                this.Cursor = Cursors.Hand;
            }
        }

        private void btnLeft_MouseLeave(object sender, EventArgs e)
        {
            if (this.ly == 0x10)
            {
                this.ly = 0;
                this.Draw();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Example with 80 characters: moving to page 2 gives 2*35=70 &lt; 80, so the arrow stays
        /// active. Moving to page 3 gives 105 &gt;= 80, so ry becomes 0x20 and the hand cursor is
        /// dropped.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            if (this.ry != 0x20)
            {
                this.page++;
                if ((this.page * this.pagesize) >= this.schedule.Content.Length)
                {
                    this.ry = 0x20;
                    this.Cursor = Cursors.Default;
                }
                this.ly = 0;
                this.Text = this.schedule.Content.Substring((this.page - 1) * this.pagesize, (this.pagesize < (this.schedule.Content.Length - ((this.page - 1) * this.pagesize))) ? this.pagesize : (this.schedule.Content.Length - ((this.page - 1) * this.pagesize)));
            }
        }

        private void btnRight_MouseEnter(object sender, EventArgs e)
        {
            if (this.ry == 0)
            {
                this.ry = 0x10;
                this.Draw();
                this.Cursor = Cursors.Hand;
            }
        }

        private void btnRight_MouseLeave(object sender, EventArgs e)
        {
            if (this.ry == 0x10)
            {
                this.ry = 0;
                this.Draw();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The new bitmap replaces BackgroundImage before the old one is disposed, so the form
        /// never holds a disposed image. The background, the centered text, the date and the three
        /// sprites are drawn in that order, and later items paint over earlier ones.
        /// </summary>
        public void Draw()
        {
            Image oldImage = this.BackgroundImage;
            this.BackgroundImage = new Bitmap(base.Width, base.Height);
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            // Bitmap(int, int) creates a 32bpp ARGB image, which is the format SetBits checks for.
            Graphics graphics = Graphics.FromImage(this.BackgroundImage);
            Bitmap backgound = Resources.backgound;
            graphics.DrawImage(backgound, 0, 0, backgound.Width, backgound.Height);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            graphics.DrawString(this.Text, new Font("宋体", 10f), new SolidBrush(Color.Gray), new Rectangle(5, 15, 0x69, 0x4e), format);
            graphics.DrawString(this.createdate, new Font("宋体", 9f), new SolidBrush(Color.Gray), new Rectangle(5, 0x5c, 0x48, 20), format);
            Bitmap left = Resources.left;
            // The source rectangle takes the 16x16 cell at row ly of the sprite strip, so one
            // image holds every state.
            graphics.DrawImage(left, new Rectangle(0x58, 90, 0x10, 0x10), new Rectangle(0, this.ly, 0x10, 0x10), GraphicsUnit.Pixel);
            Bitmap right = Resources.right;
            graphics.DrawImage(right, new Rectangle(0x69, 90, 0x10, 0x10), new Rectangle(0, this.ry, 0x10, 0x10), GraphicsUnit.Pixel);
            Bitmap close = Resources.close;
            graphics.DrawImage(close, new Rectangle(0x69, 5, 0x10, 0x10), new Rectangle(0, this.cy, 0x10, 0x10), GraphicsUnit.Pixel);
            graphics.Dispose();
            format.Dispose();
            this.SetBits(this.alpha);
        }

        /// <summary>
        /// oldPoint is in client coordinates. Because the form moves with the cursor, the same
        /// client point stays under it, so each move compares against this one point.
        /// </summary>
        private void FrmNotepad_MouseDown(object sender, MouseEventArgs e)
        {
            this.oldPoint = e.Location;
            this.mouseDown = true;
        }

        private void FrmNotepad_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                base.Left += e.X - this.oldPoint.X;
                base.Top += e.Y - this.oldPoint.Y;
            }
        }

        private void FrmNotepad_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        private void InitializeComponent()
        {
            this.btnLeft = new Button();
            this.btnRight = new Button();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.btnLeft.Location = new Point(0x58, 0x55);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(0x10, 0x10);
            this.btnLeft.TabIndex = 0;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.MouseLeave += new EventHandler(this.btnLeft_MouseLeave);
            this.btnLeft.Click += new EventHandler(this.btnLeft_Click);
            this.btnLeft.MouseEnter += new EventHandler(this.btnLeft_MouseEnter);
            this.btnRight.Location = new Point(0x69, 0x55);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(0x10, 0x10);
            this.btnRight.TabIndex = 1;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.MouseLeave += new EventHandler(this.btnRight_MouseLeave);
            this.btnRight.Click += new EventHandler(this.btnRight_Click);
            this.btnRight.MouseEnter += new EventHandler(this.btnRight_MouseEnter);
            this.btnClose.Location = new Point(100, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x10, 0x10);
            this.btnClose.TabIndex = 2;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.MouseLeave += new EventHandler(this.btnClose_MouseLeave);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new EventHandler(this.btnClose_MouseEnter);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x9e, 150);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnRight);
            base.Controls.Add(this.btnLeft);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmNotepad";
            this.Text = "FrmNotepad";
            base.MouseUp += new MouseEventHandler(this.FrmNotepad_MouseUp);
            base.MouseDown += new MouseEventHandler(this.FrmNotepad_MouseDown);
            base.MouseMove += new MouseEventHandler(this.FrmNotepad_MouseMove);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Styles are applied when the handle exists, before the base handler runs.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            this.InitializeStyles();
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeStyles()
        {
            base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            base.UpdateStyles();
        }

        /// <summary>
        /// Makes a scaled copy of BackgroundImage at form size and rejects it unless it is 32-bit
        /// with alpha. It then selects the copy's HBITMAP into a memory DC compatible with the
        /// screen and calls UpdateLayeredWindow. This sets position, size and pixels in one call,
        /// using per-pixel alpha (AlphaFormat 1) combined with the constant alpha (flag 2,
        /// ULW_ALPHA).
        /// </summary>
        public void SetBits(byte alpha)
        {
            if (this.BackgroundImage != null)
            {
                Bitmap image = new Bitmap(this.BackgroundImage, base.Width, base.Height);
                if (!Image.IsCanonicalPixelFormat(image.PixelFormat) || !Image.IsAlphaPixelFormat(image.PixelFormat))
                {
                    throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
                }
                IntPtr oldBits = IntPtr.Zero;
                IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr memDC = Win32.CreateCompatibleDC(screenDC);
                try
                {
                    Win32.Point point = new Win32.Point(base.Left, base.Top);
                    Win32.Size size = new Win32.Size(base.Width, base.Height);
                    Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
                    Win32.Point pprSrc = new Win32.Point(0, 0);
                    // A fully transparent background color keeps the bitmap's own alpha in the
                    // HBITMAP.
                    hBitmap = image.GetHbitmap(Color.FromArgb(0));
                    oldBits = Win32.SelectObject(memDC, hBitmap);
                    blend.BlendOp = 0;
                    blend.SourceConstantAlpha = alpha;
                    blend.AlphaFormat = 1;
                    blend.BlendFlags = 0;
                    Win32.UpdateLayeredWindow(base.Handle, screenDC, ref point, ref size, memDC, ref pprSrc, 0, ref blend, 2);
                }
                finally
                {
                    // The previous bitmap is selected back before DeleteObject, because GDI does
                    // not delete a bitmap that is still selected into a DC.
                    if (hBitmap != IntPtr.Zero)
                    {
                        Win32.SelectObject(memDC, oldBits);
                        Win32.DeleteObject(hBitmap);
                    }
                    Win32.ReleaseDC(IntPtr.Zero, screenDC);
                    Win32.DeleteDC(memDC);
                    image.Dispose();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // WS_EX_LAYERED is what UpdateLayeredWindow in SetBits needs.
                createParams.ExStyle |= Win32.WS_EX_LAYERED;
                return createParams;
            }
        }

        /// <summary>
        /// The setter redraws so that a change in opacity takes effect at once.
        /// </summary>
        public byte Alpha
        {
            get
            {
                return this.alpha;
            }
            set
            {
                this.alpha = value;
                this.Draw();
            }
        }

        /// <summary>
        /// Every assignment redraws, including the one in InitializeComponent, so the paging
        /// handlers only need to set Text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Draw();
            }
        }
        
        
        /// <summary>
        /// These buttons receive clicks and hover events. Draw paints their sprites near the same
        /// spots.
        /// </summary>
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnClose;
    }
}
