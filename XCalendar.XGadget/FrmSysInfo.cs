/*
 * Shows a small skinned gadget window with physical memory use and per-processor load, redrawn
 * once a second. The constructor restores position, alpha and skin from Config and paints a
 * centered placeholder message. It then starts a background thread that counts processors, reads
 * the processor data width over WMI, creates one performance counter per processor and allocates
 * the per-core arrays before setting IsInfoInited. The timer, the skin menu and the alpha menu all
 * call Draw, which returns until that flag is set; after that it samples memory and counters,
 * rebuilds fonts and layout, paints a fresh background bitmap and queues SetBits on the form's
 * thread. Skin, alpha and position changes are written back to Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Security;
using System.Management;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using XCalender.Common;
using XCalender.Common.ToolKit;
using XCalendar.XGadget.Properties;

namespace XCalendar.XGadget
{
    /// <summary>
    /// Gadget form whose whole face is one bitmap rebuilt on each refresh; the numeric fields hold
    /// the latest sample, and the string, rectangle, font and brush fields hold what Draw paints
    /// from it.
    /// </summary>
    internal class FrmSysInfo : FrmGadget
    {
        /// <summary>
        /// Declared as double so that ulong byte counts divided by these give fractional results
        /// instead of integer division.
        /// </summary>
        private const double MB = 1024 * 1024;
        private const double KB = 1024;
        private const string Ram = "Ram";
        private const string Core = "Core";

        /// <summary>
        /// Reused for every memory sample; getCurInfo replaces it with a fresh structure each time.
        /// </summary>
        private Win32.MEMORY_INFO MemInfo;
        private ulong totMem;
        /// <summary>
        /// Bytes in use, computed as total physical memory minus available physical memory.
        /// </summary>
        private ulong curMem;
        private ulong availMem;
        /// <summary>
        /// Memory load percentage from GlobalMemoryStatusEx, used both as text and to scale the
        /// memory bar.
        /// </summary>
        private uint percMem;
     
        
        private Rectangle totMemRect;
        private Rectangle curMemRect;
        private Rectangle RamRect;
        private Rectangle percMemRect;

        private string strtotMem;
        private string strcurMem;
        private string strPercMem;

        private Font totMemFont;
        private Font curMemFont;
        private Font RamFont;
        private Font percMemFont;

        private SolidBrush totMemBrush;
        private SolidBrush curMemBrush;
        private SolidBrush RamBrush;
        private SolidBrush percMemBrush;
        private Win32.CPU_INFO CpuInfo;
        private ManagementObjectSearcher MySearcher;
        private PerformanceCounter[] counters;
        /// <summary>
        /// Processor count from GetSystemInfo; the counter array and every per-core array have this
        /// length, and all per-core loops run up to it.
        /// </summary>
        private uint cpuNum;
        /// <summary>
        /// Processor data width from WMI; when several processors are returned, the last one read
        /// wins.
        /// </summary>
        private uint cpuWidth;
        /// <summary>
        /// Per-core load, truncated to whole percent.
        /// </summary>
        private int[] percCpu;
        private string[] percCpuStr;
         
        private Rectangle[] percCpuRect;
        private Rectangle[] CoreRect; 

        private Font[] percCpuFont;
        private Font[] CoreFont;

        private SolidBrush[] percCpuBrush;
        private SolidBrush[] CoreBrush;

        private string cpuNumStr;
        private string cpuWidthStr;

        private Rectangle cpuInfoRect;
        private Font cpuInfoFont;
        private SolidBrush cpuInfoBrush;

        /// <summary>
        /// Skin bitmap chosen by SetStyle; its dimensions set the form size on every paint.
        /// </summary>
        private Bitmap imgBackGround;

        /// <summary>
        /// Written once by the initialisation thread and read by Draw and Dispose on the form's
        /// thread; while false, the counters and per-core arrays may still be null.
        /// </summary>
        bool IsInfoInited = false;
        SysInfoStyle style;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuStyle;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleBlack;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleMo;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleBlue;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleGreen;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha100;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha80;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha60;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha50;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleSystem;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

        public FrmSysInfo()
        {
            InitializeComponent();
            ReadConfig();

            // Paints the skin with a centered message at once, since Draw paints nothing until the
            // background thread finishes; it also gives Draw a BackgroundImage to dispose on its
            // first run.
            DrawInfo("正在初始化...");

            // The processor query, the WMI query and counter creation run off the UI thread;
            // IsBackground lets the process exit even if this thread is still running.
            Thread thread = new Thread(new ThreadStart(InitSysInfo));
            thread.IsBackground = true;
            thread.Start();   
        }



        private void ReadConfig()
        {
            this.Left = Config.Gadget.SysInfo.LX;
            this.Top = Config.Gadget.SysInfo.LY;
            // A zero X or Y counts as no saved position, and the gadget goes near the lower right
            // of the virtual screen: with a 1920×1080 screen and a 135×70 form it lands at 1755,
            // 810.
            if (this.Left == 0 || this.Top == 0)
            {
                Rectangle rect = SystemInformation.VirtualScreen;
                this.Left = rect.Width - this.Width - 30;
                this.Top = rect.Height - this.Height - 200;
            }


            alpha = Config.Gadget.SysInfo.Alpha;

            // If reading the saved skin throws, Black is used and stored back to Config.
            try
            {
                this.style = Config.Gadget.SysInfo.Style;
            }
            catch
            {
                this.style = SysInfoStyle.Black;
                Config.Gadget.SysInfo.Style = style;

            }
        }
        /// <summary>
        /// Adds WS_EX_LAYERED to whatever extended styles the base form requests when the window
        /// handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= Win32.WS_EX_LAYERED;
                return cp;
            }
        }
        /// <summary>
        /// Setting the skin redraws at once, though Draw does nothing until initialisation has
        /// finished.
        /// </summary>
        public SysInfoStyle Style
        {
            get { return style; }
            set
            {
                style = value;

                Draw();
            }
        }

        /// <summary>
        /// Runs on the form's thread at each timer interval; ticks before initialisation completes
        /// are ignored.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (IsInfoInited)
            {
                Draw();
            }

        }

        /// <summary>
        /// Maps the skin to a resource bitmap; any value outside the five named members falls back
        /// to Black.
        /// </summary>
        private void SetStyle()
        {
            switch (style)
            {
                case SysInfoStyle.Black:
                        imgBackGround = Resources.M_black;break;
                case SysInfoStyle.Mo:
                        imgBackGround = Resources.M_mo;break;
                case SysInfoStyle.Blue:
                        imgBackGround = Resources.M_blue;break;
                case SysInfoStyle.Green:
                        imgBackGround = Resources.M_green;break;
                case SysInfoStyle.System:
                    imgBackGround = Resources.M_system; break;
                default:
                    imgBackGround = Resources.M_black; 
                            break;
            }
        }

        /// <summary>
        /// Paints only the skin and a centered message, which works before any per-core data
        /// exists; unlike Draw, it calls SetBits directly rather than through BeginInvoke.
        /// </summary>
        private void DrawInfo(string msg)
        {

            SetStyle();

            this.Size = new Size(imgBackGround.Width,imgBackGround.Height);
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            //获取当前窗口的画面区域
            Graphics g = Graphics.FromImage(this.BackgroundImage);

            g.DrawImage(imgBackGround, 0, 0, imgBackGround.Width, imgBackGround.Height);


            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            g.DrawString(msg, new Font("微软雅黑", 10), new SolidBrush(Color.White), new Rectangle(0, 0, imgBackGround.Width, imgBackGround.Height), format);

             
            SetBits();
            GC.Collect();

        }

        private void Draw()
        {
            // A skin or alpha picked during the background initialisation shows at the first tick
            // after it; until then the per-core arrays and counters do not exist.
            if (!IsInfoInited)
            {
                return;
            }
            InitDrawInfo();
            SetStyle();

            this.Size = new Size(imgBackGround.Width,imgBackGround.Height);
            // The new bitmap is attached before the old one is disposed, so the form never holds a
            // disposed image; this relies on DrawInfo having set a BackgroundImage first.
            Image oldImage = this.BackgroundImage;
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            oldImage.Dispose();
            //获取当前窗口的画面区域
            Graphics g = Graphics.FromImage(this.BackgroundImage);


            g.DrawImage(imgBackGround, 0, 0, imgBackGround.Width, imgBackGround.Height);

            Bitmap bkstep = Resources.step;
            // The step image is drawn at full width, then the mem image is drawn one pixel to its
            // right at a width scaled by the load.
            g.DrawImage(bkstep, 66, 24, bkstep.Width, bkstep.Height);

            Bitmap bkbar = Resources.mem;
            // Bar fill width in whole pixels uses integer maths that truncates: a 60 px bar at 45%
            // load gives 27 px.
            int barLen = (int)(bkbar.Width * percMem / 100);
            g.DrawImage(bkbar, 67, 24, barLen, bkbar.Height);


            // Per-core bars sit 12 px apart starting at y=36, so with 4 cores the last bar is at
            // y=72.
            for (int i = 0; i < cpuNum; ++i)
            {
                bkbar = Resources.cpu;
                g.DrawImage(bkstep, 66, 36 + i * 12, bkstep.Width, bkstep.Height);

                // Integer maths again: a 60 px bar at 99% gives 59 px, and only 100% fills it.
                barLen = bkbar.Width * percCpu[i] / 100;
                g.DrawImage(bkbar, 67, 36 + 12 * i, barLen, bkbar.Height);
            }

            StringFormat rightFormat = new StringFormat();
            StringFormat leftFormat = new StringFormat();

            leftFormat.Alignment = StringAlignment.Near;
            leftFormat.LineAlignment = StringAlignment.Center;

            rightFormat.Alignment = StringAlignment.Far;
            rightFormat.LineAlignment = StringAlignment.Center;


            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Shows the processor count and data width; 4 and 64 give "4×64 /".
            g.DrawString(cpuNumStr + "×" + cpuWidthStr+" /", cpuInfoFont, cpuInfoBrush, cpuInfoRect, leftFormat);

            g.DrawString(strcurMem, curMemFont, curMemBrush, curMemRect, leftFormat);
            g.DrawString(strtotMem, totMemFont, totMemBrush, totMemRect, leftFormat);
            g.DrawString(Ram, RamFont, RamBrush, RamRect, leftFormat);
            g.DrawString(strPercMem, percMemFont, percMemBrush, percMemRect, rightFormat);

            for (int i = 0; i < cpuNum; ++i)
            {
                // Labels are numbered from 1, so core index 0 shows as Core1.
                g.DrawString(Core + (i + 1), CoreFont[i], CoreBrush[i], CoreRect[i], leftFormat);
                g.DrawString(percCpuStr[i], percCpuFont[i], percCpuBrush[i], percCpuRect[i], rightFormat);

            }

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.Dispose();

            // BeginInvoke posts SetBits to the form's message queue, so it runs after Draw returns
            // rather than inside it.
            SetBitsDelegate setbits = new SetBitsDelegate(SetBits);
            this.BeginInvoke(setbits);
            // The skin and bar images are loaded anew on every refresh, and this forced collection
            // reclaims the earlier ones.
            GC.Collect();
        }

        /// <summary>
        /// Fonts, brushes and rectangles are recreated on every refresh, the previous ones
        /// released. Their pixel offsets match the skin layout, and core text rows are 13 px apart
        /// starting at y=34.
        /// </summary>
        private void InitDrawInfo()
        {
            // Samples memory and counters first, so the strings drawn below match this refresh.
            UpdateCurrentMemInfo();

            // cpuInfoFont is null only before the first call, so nothing is disposed then;
            // afterwards these three objects are all the fonts and brushes in use, because every
            // other text field aliases them.
            if (cpuInfoFont != null)
            {
                cpuInfoBrush.Dispose();
                cpuInfoFont.Dispose();
                percMemFont.Dispose();
            }

            cpuInfoBrush = new SolidBrush(Color.White);
            cpuInfoFont = new Font("微软雅黑", 7.5f);
            cpuInfoRect = new Rectangle(12, 7, 60, 10);

            curMemBrush = cpuInfoBrush;
            curMemFont = cpuInfoFont;
            curMemRect = new Rectangle(46, 7, 60, 10);

            totMemBrush = cpuInfoBrush;
            totMemFont = cpuInfoFont;
            totMemRect = new Rectangle(94, 7, 30, 10);

            RamBrush = cpuInfoBrush;
            RamFont = cpuInfoFont;
            RamRect = new Rectangle(10, 21, 40, 10);

            percMemBrush = cpuInfoBrush;
            // The percentages use a slightly smaller font, shared by the memory value and every
            // core value.
            percMemFont = new Font("微软雅黑", 7.0f);
            percMemRect = new Rectangle(37, 22, 30, 10);

            for (int i = 0; i < cpuNum; ++i)
            {
                CoreBrush[i] = cpuInfoBrush;
                CoreFont[i] = cpuInfoFont;
                CoreRect[i] = new Rectangle(10, 34 + i * 13, 40, 10);

                percCpuBrush[i] = cpuInfoBrush;
                percCpuFont[i] = percMemFont;
                percCpuRect[i] = new Rectangle(37, 34 + i * 13, 30, 10);

            }
        }
        private void UpdateCurrentMemInfo()
        {
            getCurInfo();

            // Totals under 1000 MB are shown in MB and larger ones in GB, rounded to one decimal:
            // 17,179,869,184 bytes is 16384 MB, which becomes "16GB".
            if (totMem / MB < 1000)
            {
                strtotMem = Math.Round(totMem / MB, 1).ToString() + "MB";
            }
            else
            {
                strtotMem = Math.Round(totMem / MB / KB, 1).ToString() + "GB";
            }

            // Used memory is rounded to whole MB and ends with a slash, so it reads as used /
            // total beside strtotMem.
            strcurMem = Math.Round(curMem / MB).ToString() + "MB /";
            strPercMem = percMem.ToString() + "%";

            for (int i = 0; i < cpuNum; ++i)
            {
                percCpuStr[i] = percCpu[i] + "%";
            }

        }

        private void getCurInfo()
        {
            MemInfo = new Win32.MEMORY_INFO();
            // GlobalMemoryStatusEx requires dwLength to be set to the structure size before the
            // call.
            MemInfo.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.MEMORY_INFO));
            Win32.GlobalMemoryStatusEx(ref MemInfo);

            totMem = MemInfo.ullTotalPhys;
            curMem = MemInfo.ullTotalPhys - MemInfo.ullAvailPhys;
            availMem = MemInfo.ullAvailPhys;
            percMem = MemInfo.dwMemoryLoad;

            for (int i = 0; i < cpuNum; ++i)
            {
                // NextValue on a rate counter returns 0 on its first call, so each core reads 0%
                // at the first refresh; the cast truncates, so 37.8 becomes 37.
                percCpu[i] = (int)counters[i].NextValue();
            }
        }

        /// <summary>
        /// Runs on the background thread started by the constructor.
        /// </summary>
        private void InitSysInfo()
        {
            CpuInfo = new Win32.CPU_INFO();
            Win32.GetSystemInfo(ref CpuInfo);
            cpuNum = CpuInfo.dwNumberOfProcessors;
            cpuNumStr = cpuNum.ToString();


            // Each processor object overwrites cpuWidth; if none is returned, cpuWidthStr stays
            // null and the header shows nothing after the ×.
            MySearcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
            foreach (ManagementObject mo in MySearcher.Get())
            {
                cpuWidth =uint.Parse(mo["DataWidth"].ToString());
                cpuWidthStr = cpuWidth.ToString();
            }

            counters = new PerformanceCounter[cpuNum];
            percCpu = new int[cpuNum];

            for (int i = 0; i < cpuNum; ++i)
            {
                // Instance names are the processor indexes as text ("0", "1" and so on), up to the
                // GetSystemInfo count.
                counters[i] = new PerformanceCounter("Processor", "% Processor Time", i.ToString());
            }

            percCpu = new int[cpuNum];
            percCpuStr = new string[cpuNum];
            percCpuBrush = new SolidBrush[cpuNum];
            percCpuFont = new Font[cpuNum];
            percCpuRect = new Rectangle[cpuNum];

            CoreBrush = new SolidBrush[cpuNum];
            CoreFont = new Font[cpuNum];
            CoreRect = new Rectangle[cpuNum];
            // Set only after every per-core array is allocated. Draw checks this flag, so setting
            // it earlier would let Draw index null arrays.
            IsInfoInited = true;
        }

        public int Alpha
        {
            get { return alpha; }
            set
            {
                alpha = value;
                  
                    Draw();
            }
        }

        private void mnuAlpha_Click(object sender, EventArgs e)
        {

            // The value comes from the clicked item's Tag, not its percent Text; an item whose Tag
            // is missing or not numeric throws here.
            this.Alpha = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            Config.Gadget.SysInfo.Alpha = alpha;
        }

        private void mnuStyle_Click(object sender, EventArgs e)
        {
            // Enum.Parse takes the item's Text, so each skin menu text must exactly match a
            // SysInfoStyle member name, such as "Mo"; Style is set first, which redraws, and then
            // it is saved.
            Style = (SysInfoStyle)Enum.Parse(typeof(SysInfoStyle), (((ToolStripMenuItem)sender).Text));
            Config.Gadget.SysInfo.Style = style;

        }



        private void FrmSysInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // Saves the position on each mouse release; ReadConfig restores it at the next start.
            Config.Gadget.SysInfo.LX = this.Left;
            Config.Gadget.SysInfo.LY = this.Top;
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The counters and searcher exist only after initialisation; checking the flag avoids
            // enumerating a null array if the form closes before the background thread finishes.
            if (disposing && IsInfoInited)
            {
                foreach (PerformanceCounter counter in counters)
                {
                    counter.Dispose();
                }
                MySearcher.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleMo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleBlack = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleGreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha60 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha80 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyle,
            this.mnuAlpha,
            this.toolStripMenuItem1,
            this.mnuClose});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 98);
            // 
            // mnuStyle
            // 
            this.mnuStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyleMo,
            this.mnuStyleBlack,
            this.mnuStyleBlue,
            this.mnuStyleGreen,
            this.mnuStyleSystem});
            this.mnuStyle.Name = "mnuStyle";
            this.mnuStyle.Size = new System.Drawing.Size(152, 22);
            this.mnuStyle.Text = "皮肤";
            // 
            // mnuStyleMo
            // 
            this.mnuStyleMo.Name = "mnuStyleMo";
            this.mnuStyleMo.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleMo.Text = "Mo";
            this.mnuStyleMo.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleBlack
            // 
            this.mnuStyleBlack.Name = "mnuStyleBlack";
            this.mnuStyleBlack.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleBlack.Text = "Black";
            this.mnuStyleBlack.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleBlue
            // 
            this.mnuStyleBlue.Name = "mnuStyleBlue";
            this.mnuStyleBlue.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleBlue.Text = "Blue";
            this.mnuStyleBlue.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleGreen
            // 
            this.mnuStyleGreen.Name = "mnuStyleGreen";
            this.mnuStyleGreen.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleGreen.Text = "Green";
            this.mnuStyleGreen.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleSystem
            // 
            this.mnuStyleSystem.Name = "mnuStyleSystem";
            this.mnuStyleSystem.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleSystem.Text = "System";
            this.mnuStyleSystem.Click += new System.EventHandler(this.mnuStyle_Click);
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
            this.mnuAlpha50.Tag = "122";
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
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(152, 22);
            this.mnuClose.Text = "关闭";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FrmSysInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(135, 70);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "FrmSysInfo";
            this.Text = "FrmMemory";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmSysInfo_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Matches the parameterless SetBits so Draw can queue it with BeginInvoke.
        /// </summary>
        private delegate void SetBitsDelegate();
    }
}
