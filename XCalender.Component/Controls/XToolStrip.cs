/*
 * Holds four private toolbar buttons and re-raises each click as a public event, with this strip
 * as the sender. A form can then handle month paging, anniversaries and schedules without touching
 * the buttons. Each handler checks for null first, because an event with no subscribers is null
 * and invoking it would throw.
 */
using System;
using System.Windows.Forms;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 主窗体工具栏：上个月、下个月、纪念日、日程
    /// </summary>
    public class XToolStrip : ToolStrip
    {
        private ToolStripButton btnPrevMonth;
        private ToolStripButton btnNextMonth;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnAnniversary;
        private ToolStripButton btnSchedule;

        /// <summary>
        /// 上个月
        /// </summary>
        public event EventHandler PrevMonthClick;
        /// <summary>
        /// 下个月
        /// </summary>
        public event EventHandler NextMonthClick;
        /// <summary>
        /// 纪念日管理
        /// </summary>
        public event EventHandler AnniversaryClick;
        /// <summary>
        /// 日程管理
        /// </summary>
        public event EventHandler ScheduleClick;

        public XToolStrip()
        {
            InitializeComponent();
        }

        private void btnPrevMonth_Click(object sender, EventArgs e)
        {
            // The button's EventArgs is passed on unchanged, and only the sender is replaced with
            // the strip.
            if (PrevMonthClick != null) PrevMonthClick(this, e);
        }

        private void btnNextMonth_Click(object sender, EventArgs e)
        {
            if (NextMonthClick != null) NextMonthClick(this, e);
        }

        private void btnAnniversary_Click(object sender, EventArgs e)
        {
            if (AnniversaryClick != null) AnniversaryClick(this, e);
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            if (ScheduleClick != null) ScheduleClick(this, e);
        }

        private void InitializeComponent()
        {
            this.btnPrevMonth = new ToolStripButton();
            this.btnNextMonth = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnAnniversary = new ToolStripButton();
            this.btnSchedule = new ToolStripButton();
            this.SuspendLayout();
            // 
            // btnPrevMonth
            // 
            this.btnPrevMonth.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnPrevMonth.Name = "btnPrevMonth";
            this.btnPrevMonth.Text = "上个月";
            this.btnPrevMonth.Click += new EventHandler(this.btnPrevMonth_Click);
            // 
            // btnNextMonth
            // 
            this.btnNextMonth.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnNextMonth.Name = "btnNextMonth";
            this.btnNextMonth.Text = "下个月";
            this.btnNextMonth.Click += new EventHandler(this.btnNextMonth_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnAnniversary
            // 
            this.btnAnniversary.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnAnniversary.Name = "btnAnniversary";
            this.btnAnniversary.Text = "纪念日管理";
            this.btnAnniversary.Click += new EventHandler(this.btnAnniversary_Click);
            // 
            // btnSchedule
            // 
            this.btnSchedule.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Text = "日程管理";
            this.btnSchedule.Click += new EventHandler(this.btnSchedule_Click);
            // 
            // XToolStrip
            // 
            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Items.AddRange(new ToolStripItem[] {
                this.btnPrevMonth,
                this.btnNextMonth,
                this.toolStripSeparator1,
                this.btnAnniversary,
                this.btnSchedule});
            this.ResumeLayout(false);
        }
    }
}
