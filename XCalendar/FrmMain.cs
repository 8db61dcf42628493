/*
 * The main calendar window builds a month grid, a schedule bar, a tool box, a tool strip and a
 * status strip, then wires its menus and tool strip buttons once it has loaded. The load handler
 * posts the menu wiring, the tool strip wiring and the first day load with BeginInvoke, so they
 * run in that order after the handler returns. The handler also sets the grid to today's month.
 * Month navigation changes the calendar's ActiveMonth and then queues LoadDays to redraw it, and
 * closing either manager dialog queues the same reload. The Config singleton is read on load and
 * saved when the window closes.
 */
using Pabo.Calendar;

namespace XCalendar
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using XCalender.Common;
    using XCalender.Common.ToolKit;
    using XCalender.Component.Controls;
    using XCalender.Component.Forms;
    using XCalender.DataAccess;
    using Function = XCalender.Common.Defines.Function;

    /// <summary>
    /// 主窗体，日历首页
    /// </summary>
    public class FrmMain : Form
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuBackupDataBase;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuStatusBar;
        private ToolStripMenuItem mnuToolBar;
        private ToolStripMenuItem mnuStyle;
        private ToolStripMenuItem mnuEmerald;
        private ToolStripMenuItem mnuCalmness;
        private ToolStripMenuItem mnuSetting;
        private ToolStripMenuItem mnuOption;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuFeedBack;
        private ToolStripMenuItem mnuTellMe;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuHome;
        private ToolStripMenuItem mnuUpdate;
        private ToolStripMenuItem mnuAbout;
        private Splitter splitter;
        /// <summary>
        /// The month grid fills the remaining client area, and its displayed month is driven only
        /// through ActiveMonth.Year and ActiveMonth.Month followed by LoadDays.
        /// </summary>
        private XMonthCalender monthCalender;
        private XToolStrip toolStrip;
        private XScheduleBar xScheduleBar;
        private XToolBox xToolBox;
        private XMainStatusStrip xMainStatusStrip;
        /// <summary>
        /// Holds the calendar's day icons. Each key name is bound to its position 0 to 4, so
        /// reordering the SetKeyName calls changes which index each key refers to.
        /// </summary>
        private ImageList imgMonthCalender;
        /// <summary>
        /// Switched by the two skin menu items through its Skin property.
        /// </summary>
        private SkinEngine skinEngine;

        public FrmMain()
        {
            InitializeComponent();

            // The skin engine is created after InitializeComponent, so this form's controls
            // already exist when it receives the form.
            skinEngine = new SkinEngine(this);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the image list, so disposing it releases that list.
            // It is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.menuStrip = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuBackupDataBase = new ToolStripMenuItem();
            this.mnuExit = new ToolStripMenuItem();
            this.mnuView = new ToolStripMenuItem();
            this.mnuStatusBar = new ToolStripMenuItem();
            this.mnuToolBar = new ToolStripMenuItem();
            this.mnuStyle = new ToolStripMenuItem();
            this.mnuEmerald = new ToolStripMenuItem();
            this.mnuCalmness = new ToolStripMenuItem();
            this.mnuSetting = new ToolStripMenuItem();
            this.mnuOption = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuFeedBack = new ToolStripMenuItem();
            this.mnuTellMe = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.mnuHome = new ToolStripMenuItem();
            this.mnuUpdate = new ToolStripMenuItem();
            this.mnuAbout = new ToolStripMenuItem();
            this.splitter = new Splitter();
            this.imgMonthCalender = new ImageList(this.components);
            this.xToolBox = new XToolBox();
            this.xScheduleBar = new XScheduleBar();
            this.toolStrip = new XToolStrip();
            this.monthCalender = new XMonthCalender();
            this.xMainStatusStrip = new XMainStatusStrip();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.mnuFile,
                this.mnuView,
                this.mnuSetting,
                this.mnuHelp});
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(634, 25);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuBackupDataBase,
                this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new Size(58, 21);
            this.mnuFile.Text = "文件(&F)";
            // 
            // mnuBackupDataBase
            // 
            this.mnuBackupDataBase.Name = "mnuBackupDataBase";
            this.mnuBackupDataBase.Size = new Size(136, 22);
            this.mnuBackupDataBase.Text = "备份数据库";
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new Size(136, 22);
            this.mnuExit.Text = "退出";
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuStatusBar,
                this.mnuToolBar,
                this.mnuStyle});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new Size(60, 21);
            this.mnuView.Text = "界面(&V)";
            // 
            // mnuStatusBar
            // 
            this.mnuStatusBar.Checked = true;
            this.mnuStatusBar.CheckOnClick = true;
            this.mnuStatusBar.CheckState = CheckState.Checked;
            this.mnuStatusBar.Name = "mnuStatusBar";
            this.mnuStatusBar.Size = new Size(112, 22);
            this.mnuStatusBar.Text = "状态栏";
            // 
            // mnuToolBar
            // 
            this.mnuToolBar.Checked = true;
            this.mnuToolBar.CheckOnClick = true;
            this.mnuToolBar.CheckState = CheckState.Checked;
            this.mnuToolBar.Name = "mnuToolBar";
            this.mnuToolBar.Size = new Size(112, 22);
            this.mnuToolBar.Text = "工具栏";
            // 
            // mnuStyle
            // 
            this.mnuStyle.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuEmerald,
                this.mnuCalmness});
            this.mnuStyle.Name = "mnuStyle";
            this.mnuStyle.Size = new Size(112, 22);
            this.mnuStyle.Text = "皮肤";
            // 
            // mnuEmerald
            // 
            this.mnuEmerald.Name = "mnuEmerald";
            this.mnuEmerald.Size = new Size(131, 22);
            this.mnuEmerald.Text = "Emerald";
            // 
            // mnuCalmness
            // 
            this.mnuCalmness.Name = "mnuCalmness";
            this.mnuCalmness.Size = new Size(131, 22);
            this.mnuCalmness.Text = "Calmness";
            // 
            // mnuSetting
            // 
            this.mnuSetting.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuOption});
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new Size(59, 21);
            this.mnuSetting.Text = "设置(&S)";
            // 
            // mnuOption
            // 
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new Size(100, 22);
            this.mnuOption.Text = "选项";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuFeedBack,
                this.mnuTellMe,
                this.toolStripMenuItem3,
                this.mnuHome,
                this.mnuUpdate,
                this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new Size(61, 21);
            this.mnuHelp.Text = "帮助(&H)";
            // 
            // mnuFeedBack
            // 
            this.mnuFeedBack.Name = "mnuFeedBack";
            this.mnuFeedBack.Size = new Size(100, 22);
            this.mnuFeedBack.Text = "反馈";
            // 
            // mnuTellMe
            // 
            this.mnuTellMe.Name = "mnuTellMe";
            this.mnuTellMe.Size = new Size(100, 22);
            this.mnuTellMe.Text = "联系";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(97, 6);
            // 
            // mnuHome
            // 
            this.mnuHome.Name = "mnuHome";
            this.mnuHome.Size = new Size(100, 22);
            this.mnuHome.Text = "主页";
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.Name = "mnuUpdate";
            this.mnuUpdate.Size = new Size(100, 22);
            this.mnuUpdate.Text = "更新";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new Size(100, 22);
            this.mnuAbout.Text = "关于";
            // 
            // splitter
            // 
            this.splitter.Location = new Point(0, 25);
            this.splitter.Name = "splitter";
            this.splitter.Size = new Size(135, 405);
            this.splitter.TabIndex = 26;
            this.splitter.TabStop = false;
            // 
            // imgMonthCalender
            // 
            this.imgMonthCalender.ImageStream = (ImageListStreamer)resources.GetObject("imgMonthCalender.ImageStream");
            this.imgMonthCalender.TransparentColor = Color.Transparent;
            this.imgMonthCalender.Images.SetKeyName(0, "r_official.png");
            this.imgMonthCalender.Images.SetKeyName(1, "r_privacy.png");
            this.imgMonthCalender.Images.SetKeyName(2, "r_appointment.png");
            this.imgMonthCalender.Images.SetKeyName(3, "r_other.png");
            this.imgMonthCalender.Images.SetKeyName(4, "r_anniversary.png");
            // 
            // xToolBox
            // 
            this.xToolBox.Location = new Point(0, 228);
            this.xToolBox.Margin = new Padding(3, 4, 3, 4);
            this.xToolBox.Name = "xToolBox";
            this.xToolBox.Size = new Size(130, 202);
            this.xToolBox.TabIndex = 31;
            // 
            // xScheduleBar
            // 
            this.xScheduleBar.Location = new Point(0, 25);
            this.xScheduleBar.Margin = new Padding(3, 4, 3, 4);
            this.xScheduleBar.Name = "xScheduleBar";
            this.xScheduleBar.Size = new Size(130, 200);
            this.xScheduleBar.TabIndex = 30;
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new Size(32, 32);
            this.toolStrip.Location = new Point(135, 25);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(499, 39);
            this.toolStrip.TabIndex = 29;
            this.toolStrip.Text = "工具栏";
            // 
            // monthCalender
            // 
            this.monthCalender.ActiveMonth.Month = 6;
            this.monthCalender.ActiveMonth.Year = 2011;
            this.monthCalender.BorderColor = Color.Transparent;
            this.monthCalender.BorderStyle = ButtonBorderStyle.None;
            this.monthCalender.Culture = new CultureInfo("zh-CN");
            this.monthCalender.Dock = DockStyle.Fill;
            this.monthCalender.Footer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.monthCalender.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.monthCalender.Header.TextColor = Color.White;
            this.monthCalender.ImageList = this.imgMonthCalender;
            this.monthCalender.Location = new Point(135, 64);
            this.monthCalender.MaxDate = new DateTime(2100, 12, 31);
            this.monthCalender.MinDate = new DateTime(2000, 2, 21, 19, 26, 22, 502);
            this.monthCalender.Month.BackgroundImage = null;
            this.monthCalender.Month.DateFont = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.monthCalender.Month.TextFont = new Font("宋体", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.monthCalender.Name = "monthCalender";
            this.monthCalender.SelectionMode = mcSelectionMode.One;
            this.monthCalender.SelectTrailingDates = false;
            this.monthCalender.ShowFooter = false;
            this.monthCalender.ShowHeader = false;
            this.monthCalender.ShowToday = false;
            this.monthCalender.Size = new Size(499, 366);
            this.monthCalender.TabIndex = 28;
            this.monthCalender.Weekdays.BackColor1 = SystemColors.Control;
            this.monthCalender.Weekdays.BorderColor = SystemColors.ActiveCaption;
            this.monthCalender.Weekdays.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.monthCalender.Weekdays.GradientMode = mcGradientMode.BackwardDiagonal;
            this.monthCalender.Weekdays.TextColor = SystemColors.InactiveCaptionText;
            this.monthCalender.Weeknumbers.Font = new Font("Microsoft Sans Serif", 8.25F);
            // 
            // xMainStatusStrip
            // 
            this.xMainStatusStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.xMainStatusStrip.Location = new Point(0, 430);
            this.xMainStatusStrip.Name = "xMainStatusStrip";
            this.xMainStatusStrip.Size = new Size(634, 22);
            this.xMainStatusStrip.TabIndex = 32;
            this.xMainStatusStrip.Text = "xMainStatusStrip";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(634, 452);
            this.Controls.Add(this.monthCalender);
            this.Controls.Add(this.xToolBox);
            this.Controls.Add(this.xScheduleBar);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.xMainStatusStrip);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "小小桌面日历";
            this.Load += new EventHandler(this.FrmMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 主窗体加载
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // BeginInvoke posts to this form's message queue, so these queued calls run after the
            // Load handler returns.
            BeginInvoke(new Function(this.InitMenu));
            BeginInvoke(new Function(this.InitToolStrip));
            // The grid opens on the current month, not on the month the designer saved.
            this.monthCalender.ActiveMonth.Year = DateTime.Today.Year;
            this.monthCalender.ActiveMonth.Month = DateTime.Today.Month;
            // This is posted after both ActiveMonth assignments, so the first load uses today's
            // month. It also runs after InitMenu and InitToolStrip, because posted calls execute
            // in order.
            BeginInvoke(new Function(this.monthCalender.LoadDays));

            if (Config.Instance().Main.ShowWeather)
            {
                // The weather display is turned on only when the configuration flag is set;
                // otherwise the status strip is left as designed.
                xMainStatusStrip.ShowWeather();
            }

            if (Config.Instance().Gadget.Start)
            {
                // XGadget.exe is looked for beside this executable, whatever the working directory.
                string gadgetPath = Path.Combine(Application.StartupPath, "XGadget.exe");
                // The existence check turns a missing gadget into a warning box instead of letting
                // Process.Start throw.
                if (File.Exists(gadgetPath))
                {
                    Process.Start(gadgetPath);
                }
                else
                {
                    MessageBox.Show("XGadget.exe丢失", "小小桌面日历-提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The shortcut path is the user's desktop folder plus a fixed file name.
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\小小桌面日历.lnk";

            ShortcutLink sl = new ShortcutLink(desktopPath, Application.ExecutablePath);

            // This runs on every load, and the shortcut points at the path of the running
            // executable.
            sl.Create();
        }

        /// <summary>
        /// 初始化菜单
        /// </summary>
        private void InitMenu()
        {
            // One delegate serves every menu item below. It picks its action by comparing sender
            // against each field by reference, so an item needs both a branch here and a
            // subscription at the end of this method.
            EventHandler clickEvent = delegate(Object sender, EventArgs e)
            {
                if (sender == mnuAbout)
                {
                    using (FrmAbout frmAbout = new FrmAbout())
                    {
                        frmAbout.ShowDialog();
                    }
                }
                else if (sender == mnuExit)
                {
                    Close();
                }
                else if (sender == mnuEmerald)
                {
                    skinEngine.Skin = FormStyle.Emerald;
                }
                else if (sender == mnuCalmness)
                {
                    skinEngine.Skin = FormStyle.Calmness;
                }
                else if (sender == mnuHome)
                {
                    Process.Start("http://www.desk-calendar.example");
                }
                else if (sender == mnuTellMe)
                {
                    Process.Start("mailto:feedback@desk-calendar.example");
                }
                else if (sender == mnuUpdate)
                {
                    Process.Start("http://www.desk-calendar.example/XCalendar");
                }
                else if (sender == mnuStatusBar)
                {
                    // CheckOnClick toggles Checked before Click is raised, so the visibility
                    // follows the state the user just chose.
                    xMainStatusStrip.Visible = mnuStatusBar.Checked;
                }
                else if (sender == mnuToolBar)
                {
                    toolStrip.Visible = mnuToolBar.Checked;
                }
                else if (sender == mnuOption)
                {
                    using (FrmOption frmOption = new FrmOption())
                    {
                        frmOption.ShowDialog();
                    }
                }
                else if (sender == mnuBackupDataBase)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "小小桌面日历-数据库备份";
                    sfd.Filter = "小小桌面日历数据库文件(*.db)|*.db";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // The overwrite flag lets the copy replace a file already at the
                            // chosen path. Any failure is reported with its message and is not
                            // rethrown.
                            File.Copy(Defines.DataBase, sfd.FileName, true);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("数据库备份失败：" + ex.Message, "小小桌面日历-提示信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // The dialog is disposed whether the user cancelled, the copy succeeded, or
                    // the copy failed.
                    sfd.Dispose();
                }
            };

            this.mnuAbout.Click += clickEvent;
            this.mnuExit.Click += clickEvent;
            this.mnuEmerald.Click += clickEvent;
            this.mnuCalmness.Click += clickEvent;
            this.mnuHome.Click += clickEvent;
            this.mnuTellMe.Click += clickEvent;
            this.mnuUpdate.Click += clickEvent;
            this.mnuToolBar.Click += clickEvent;
            this.mnuOption.Click += clickEvent;
            this.mnuStatusBar.Click += clickEvent;
            this.mnuBackupDataBase.Click += clickEvent;
        }

        /// <summary>
        /// 初始化ToolStrip
        /// </summary>
        private void InitToolStrip()
        {
            // These subscriptions happen once, from the call posted in the load handler. Buttons
            // clicked before that call runs do nothing.
            toolStrip.NextMonthClick += new EventHandler(toolStrip_NextMonthClick);
            toolStrip.PrevMonthClick += new EventHandler(toolStrip_PrevMonthClick);
            toolStrip.AnniversaryClick += new EventHandler(toolStrip_AnniversaryClick);
            toolStrip.ScheduleClick += new EventHandler(toolStrip_ScheduleClick);
        }

        /// <summary>
        /// 主页面关闭
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, including the one started by the exit menu item, so
            // configuration changes are saved.
            Config.Instance().Save();
        }

        /// <summary>
        /// 查看下个月
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void toolStrip_NextMonthClick(object sender, EventArgs e)
        {
            // Example: from month 12 of one year, the year increases by one and the month becomes
            // 1. Any other month simply increases by one.
            if (monthCalender.ActiveMonth.Month < 12)
            {
                monthCalender.ActiveMonth.Month += 1;
            }
            else
            {
                monthCalender.ActiveMonth.Year += 1;

                monthCalender.ActiveMonth.Month = 1;
            }

            // The reload is queued after ActiveMonth has changed, so it draws the new month.
            BeginInvoke(new Function(monthCalender.LoadDays));
        }

        /// <summary>
        /// 查看上个月
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void toolStrip_PrevMonthClick(object sender, EventArgs e)
        {
            // Example: from month 1, the year decreases by one and the month becomes 12.
            if (monthCalender.ActiveMonth.Month > 1)
            {
                monthCalender.ActiveMonth.Month -= 1;
            }
            else
            {
                monthCalender.ActiveMonth.Year -= 1;

                monthCalender.ActiveMonth.Month = 12;
            }

            BeginInvoke(new Function(monthCalender.LoadDays));
        }

        /// <summary>
        /// 打开纪念日管理器
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void toolStrip_AnniversaryClick(object sender, EventArgs e)
        {
            using (FrmAnniversaryMgr frmAnniversaryMgr = new FrmAnniversaryMgr())
            {
                // ShowDialog blocks until the manager closes, so the reload below sees any
                // anniversaries changed there.
                frmAnniversaryMgr.ShowDialog();
            }

            BeginInvoke(new Function(monthCalender.LoadDays));
        }

        /// <summary>
        /// 打开日程管理器
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void toolStrip_ScheduleClick(object sender, EventArgs e)
        {
            using (FrmScheduleMgr frmScheduleMgr = new FrmScheduleMgr())
            {
                frmScheduleMgr.ShowDialog();
            }

            // After schedules have been edited, both the day grid and the schedule bar are queued
            // for reload, in that order.
            BeginInvoke(new Function(monthCalender.LoadDays));

            BeginInvoke(new Function(xScheduleBar.InitializeSchedule));
        }
    }
}
