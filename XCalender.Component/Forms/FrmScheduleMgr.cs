/*
 * Lets the user list, add, edit and delete schedules through ScheduleDao in one dialog. The list
 * view is refilled from dao.List() at construction and after every save or delete. Each row
 * carries its Schedule object in Tag; selecting a row copies that object into the editors, and
 * Update or Delete act on it. The schedule type is turned into an index into TypeNames and back,
 * and TypeNames also fills the combo box, so the enum values must match the array's positions 0 to
 * 3. The alarm is edited in separate date and time pickers that are joined on save.
 */
namespace XCalender.Component.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XCalender.DataAccess.Dao;
    using XCalender.DataAccess.Model;

    /// <summary>
    /// 日程管理器：列出、添加、修改、删除日程
    /// </summary>
    public class FrmScheduleMgr : Form
    {
        /// <summary>
        /// 日程类型的名称，按 ScheduleType 的值排列
        /// </summary>
        private static readonly string[] TypeNames = { "公务", "私事", "预约", "其他" };

        private ListView lvSchedule;
        private ColumnHeader colTitle;
        private ColumnHeader colType;
        private ColumnHeader colDate;
        private ColumnHeader colAlarm;
        private ColumnHeader colFinished;
        private Label lblTitle;
        private TextBox txtTitle;
        private Label lblContent;
        private TextBox txtContent;
        private Label lblType;
        private ComboBox cboType;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Label lblAlarm;
        private DateTimePicker dtpAlarmDate;
        private DateTimePicker dtpAlarmTime;
        private CheckBox chkFinished;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private ScheduleDao dao = new ScheduleDao();

        public FrmScheduleMgr()
        {
            this.InitializeComponent();
            // The items must be added before SelectedIndex is set to 0, because setting an index
            // on an empty ComboBox throws ArgumentOutOfRangeException.
            this.cboType.Items.AddRange(TypeNames);
            this.cboType.SelectedIndex = 0;
            this.LoadSchedules();
        }

        /// <summary>
        /// 加载日程列表
        /// </summary>
        private void LoadSchedules()
        {
            this.lvSchedule.Items.Clear();
            foreach (Schedule schedule in this.dao.List())
            {
                // The cells follow the header order: title, type name, date, alarm to the minute,
                // and finished as 是 or 否. A Type whose value is outside 0 to 3 throws
                // IndexOutOfRangeException here.
                ListViewItem item = new ListViewItem(new string[] {
                    schedule.Title,
                    TypeNames[(int)schedule.Type],
                    schedule.ShowUpDate.ToString("yyyy-MM-dd"),
                    schedule.AlarmTime.ToString("yyyy-MM-dd HH:mm"),
                    schedule.IsFinished ? "是" : "否"});
                item.Tag = schedule;
                this.lvSchedule.Items.Add(item);
            }
        }

        private void lvSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvSchedule.SelectedItems.Count > 0)
            {
                Schedule schedule = (Schedule)this.lvSchedule.SelectedItems[0].Tag;
                this.txtTitle.Text = schedule.Title;
                this.txtContent.Text = schedule.Content;
                // The index equals the enum value, so a Type of 2 selects the third name in
                // TypeNames.
                this.cboType.SelectedIndex = (int)schedule.Type;
                this.dtpDate.Value = schedule.ShowUpDate;
                // Both alarm pickers receive the full AlarmTime. One displays only the date and
                // the other only the time, and Save reads back .Date from the first and .TimeOfDay
                // from the second.
                this.dtpAlarmDate.Value = schedule.AlarmTime;
                this.dtpAlarmTime.Value = schedule.AlarmTime;
                this.chkFinished.Checked = schedule.IsFinished;
            }
        }

        /// <summary>
        /// 保存日程：新的或列表中选定的
        /// </summary>
        private void Save(Schedule schedule)
        {
            schedule.Title = this.txtTitle.Text;
            schedule.Content = this.txtContent.Text;
            // The cast relies on the same order as TypeNames. The DropDownList style and the
            // constructor's SelectedIndex = 0 keep the index from being -1.
            schedule.Type = (ScheduleType)this.cboType.SelectedIndex;
            schedule.ShowUpDate = this.dtpDate.Value.Date;
            // Joins the two pickers. For example, a date picker on day D at any hour plus a time
            // picker showing 08:30 gives day D at 08:30.
            schedule.AlarmTime = this.dtpAlarmDate.Value.Date + this.dtpAlarmTime.Value.TimeOfDay;
            // CreateDate and IsShown are not set here; they keep whatever the object already held.
            schedule.IsFinished = this.chkFinished.Checked;
            this.dao.SaveOrUpdate(schedule);
            this.LoadSchedules();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A new Schedule whose Id stays 0. The editors' current values, possibly still copied
            // from a selected row, become a new record.
            this.Save(new Schedule());
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this.lvSchedule.SelectedItems.Count > 0)
            {
                this.Save((Schedule)this.lvSchedule.SelectedItems[0].Tag);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvSchedule.SelectedItems.Count > 0)
            {
                this.dao.Delete((Schedule)this.lvSchedule.SelectedItems[0].Tag);
                // Reloading drops the deleted row and the Tag that still points at the deleted
                // object.
                this.LoadSchedules();
            }
        }

        private void InitializeComponent()
        {
            this.lvSchedule = new ListView();
            this.colTitle = new ColumnHeader();
            this.colType = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.colAlarm = new ColumnHeader();
            this.colFinished = new ColumnHeader();
            this.lblTitle = new Label();
            this.txtTitle = new TextBox();
            this.lblContent = new Label();
            this.txtContent = new TextBox();
            this.lblType = new Label();
            this.cboType = new ComboBox();
            this.lblDate = new Label();
            this.dtpDate = new DateTimePicker();
            this.lblAlarm = new Label();
            this.dtpAlarmDate = new DateTimePicker();
            this.dtpAlarmTime = new DateTimePicker();
            this.chkFinished = new CheckBox();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnDelete = new Button();
            base.SuspendLayout();
            this.colTitle.Text = "标题";
            this.colTitle.Width = 120;
            this.colType.Text = "类型";
            this.colType.Width = 50;
            this.colDate.Text = "日期";
            this.colDate.Width = 85;
            this.colAlarm.Text = "提醒时间";
            this.colAlarm.Width = 115;
            this.colFinished.Text = "完成";
            this.colFinished.Width = 40;
            this.lvSchedule.Columns.AddRange(new ColumnHeader[] { this.colTitle, this.colType, this.colDate, this.colAlarm, this.colFinished });
            this.lvSchedule.FullRowSelect = true;
            this.lvSchedule.HideSelection = false;
            this.lvSchedule.Location = new Point(12, 12);
            this.lvSchedule.MultiSelect = false;
            this.lvSchedule.Name = "lvSchedule";
            this.lvSchedule.Size = new Size(430, 180);
            this.lvSchedule.View = View.Details;
            this.lvSchedule.SelectedIndexChanged += new EventHandler(this.lvSchedule_SelectedIndexChanged);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(12, 207);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "标题：";
            this.txtTitle.Location = new Point(60, 204);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(200, 21);
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(275, 207);
            this.lblType.Name = "lblType";
            this.lblType.Text = "类型：";
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Location = new Point(322, 204);
            this.cboType.Name = "cboType";
            this.cboType.Size = new Size(120, 20);
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new Point(12, 237);
            this.lblContent.Name = "lblContent";
            this.lblContent.Text = "内容：";
            this.txtContent.Location = new Point(60, 234);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new Size(382, 60);
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(12, 307);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "日期：";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Location = new Point(60, 304);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(110, 21);
            this.lblAlarm.AutoSize = true;
            this.lblAlarm.Location = new Point(185, 307);
            this.lblAlarm.Name = "lblAlarm";
            this.lblAlarm.Text = "提醒：";
            this.dtpAlarmDate.Format = DateTimePickerFormat.Short;
            this.dtpAlarmDate.Location = new Point(232, 304);
            this.dtpAlarmDate.Name = "dtpAlarmDate";
            this.dtpAlarmDate.Size = new Size(110, 21);
            this.dtpAlarmTime.Format = DateTimePickerFormat.Time;
            this.dtpAlarmTime.Location = new Point(347, 304);
            this.dtpAlarmTime.Name = "dtpAlarmTime";
            this.dtpAlarmTime.ShowUpDown = true;
            this.dtpAlarmTime.Size = new Size(95, 21);
            this.chkFinished.AutoSize = true;
            this.chkFinished.Location = new Point(60, 340);
            this.chkFinished.Name = "chkFinished";
            this.chkFinished.Text = "已完成";
            this.btnAdd.Location = new Point(205, 336);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 25);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnUpdate.Location = new Point(286, 336);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 25);
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnDelete.Location = new Point(367, 336);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 25);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            base.ClientSize = new Size(454, 373);
            base.Controls.Add(this.lvSchedule);
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.txtTitle);
            base.Controls.Add(this.lblType);
            base.Controls.Add(this.cboType);
            base.Controls.Add(this.lblContent);
            base.Controls.Add(this.txtContent);
            base.Controls.Add(this.lblDate);
            base.Controls.Add(this.dtpDate);
            base.Controls.Add(this.lblAlarm);
            base.Controls.Add(this.dtpAlarmDate);
            base.Controls.Add(this.dtpAlarmTime);
            base.Controls.Add(this.chkFinished);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.btnUpdate);
            base.Controls.Add(this.btnDelete);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmScheduleMgr";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日程管理";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
