/*
 * Lists every schedule from ScheduleDao with a finished or unfinished icon, and checks all
 * schedules once a second to pop up reminder notes. Each list item's Tag holds the schedule Id,
 * which the double-click handler passes to FrmNotepad. The timer is enabled in
 * InitializeComponent, so reminders start as soon as the control exists. The list itself is
 * rebuilt only when InitializeSchedule is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XCalender.Component.Forms;
using XCalender.Component.Properties;
using XCalender.DataAccess.Dao;
using XCalender.DataAccess.Model;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 日程栏：列出日程，并在提醒时间到时弹出便笺
    /// </summary>
    public class XScheduleBar : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private ListView lvSchedule;
        private ImageList imgSchedule;
        private Timer timer;

        public XScheduleBar()
        {
            InitializeComponent();
            InitializeSchedule();
        }

        /// <summary>
        /// 重新加载日程列表
        /// </summary>
        public void InitializeSchedule()
        {
            lvSchedule.Items.Clear();
            foreach (Schedule schedule in new ScheduleDao().List())
            {
                // Image index 0 is the Finished icon and 1 is UnFinished, matching the order in
                // which InitializeComponent adds them to imgSchedule.
                ListViewItem item = new ListViewItem(schedule.Title, schedule.IsFinished ? 0 : 1);
                item.Tag = schedule.Id;
                lvSchedule.Items.Add(item);
            }
        }

        /// <summary>
        /// 双击日程打开它的便笺
        /// </summary>
        private void lvSchedule_DoubleClick(object sender, EventArgs e)
        {
            if (lvSchedule.SelectedItems.Count > 0)
            {
                // The Tag was stored as a boxed int, so this unboxing cast matches it.
                new FrmNotepad((int)lvSchedule.SelectedItems[0].Tag).Show();
            }
        }

        /// <summary>
        /// 提醒：未完成、提醒时间已到且未提醒过的日程在屏幕右下角弹出便笺，每个只提醒一次
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            ScheduleDao dao = new ScheduleDao();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int count = 0;
            foreach (Schedule schedule in dao.List())
            {
                // A schedule is due once its alarm time has passed, including alarms that passed
                // before the app started. Its IsShown flag is saved right after its note opens, so
                // later ticks skip it.
                if (!schedule.IsFinished && !schedule.IsShown && schedule.AlarmTime <= DateTime.Now)
                {
                    count++;
                    // Notes line up leftwards from the working area's right edge in 140-pixel
                    // steps, 131 pixels above its bottom. With Right = 1920, the first two due
                    // schedules open at x 1780 and 1640. count restarts each tick, so notes from a
                    // later tick reuse the same spots.
                    FrmNotepad notepad = new FrmNotepad(schedule.Id, area.Right - 140 * count, area.Bottom - 131);
                    // Manual makes Windows keep the form's own Location instead of choosing one.
                    notepad.StartPosition = FormStartPosition.Manual;
                    notepad.Show();

                    schedule.IsShown = true;
                    dao.Update(schedule);
                }
            }
        }

        /// <summary>
        /// Disposing components also disposes the timer and the image list, which were created with
        /// it as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new Label();
            this.lvSchedule = new ListView();
            this.imgSchedule = new ImageList(this.components);
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(130, 22);
            this.lblTitle.Text = "我的日程";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // imgSchedule
            // 
            this.imgSchedule.ColorDepth = ColorDepth.Depth32Bit;
            this.imgSchedule.ImageSize = new Size(16, 16);
            this.imgSchedule.Images.Add(Resources.Finished);
            this.imgSchedule.Images.Add(Resources.UnFinished);
            // 
            // lvSchedule
            // 
            this.lvSchedule.BorderStyle = BorderStyle.None;
            this.lvSchedule.Dock = DockStyle.Fill;
            this.lvSchedule.MultiSelect = false;
            this.lvSchedule.Name = "lvSchedule";
            this.lvSchedule.SmallImageList = this.imgSchedule;
            this.lvSchedule.View = View.List;
            this.lvSchedule.DoubleClick += new EventHandler(this.lvSchedule_DoubleClick);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // XScheduleBar
            // 
            this.Controls.Add(this.lvSchedule);
            this.Controls.Add(this.lblTitle);
            this.Name = "XScheduleBar";
            this.Size = new Size(130, 200);
            this.ResumeLayout(false);
        }
    }
}
