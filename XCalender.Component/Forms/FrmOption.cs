/*
 * Shows the calendar and desktop-gadget switches from Config.Instance() as check boxes. The
 * constructor copies the current values in once the controls exist. OK writes every box back into
 * Config, calls Save, and closes with DialogResult.OK. Cancel closes without touching Config, so
 * the settings only change on OK. The four gadget sub-boxes are read and stored on their own,
 * apart from chkGadget; nothing here links them to it.
 */
namespace XCalender.Component.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XCalender.Common;

    /// <summary>
    /// 选项：确定时保存配置，取消时不变
    /// </summary>
    public class FrmOption : Form
    {
        private GroupBox grpMain;
        private CheckBox chkShowLunar;
        private CheckBox chkShowWeather;
        private CheckBox chkShowScheduleImage;
        private CheckBox chkShowAnniversaryImage;
        private GroupBox grpGadget;
        private CheckBox chkGadget;
        private CheckBox chkClock;
        private CheckBox chkCalender;
        private CheckBox chkSysInfo;
        private CheckBox chkWeather;
        private Button btnOK;
        private Button btnCancel;

        public FrmOption()
        {
            // This must come before the values are copied in, because the check boxes are created
            // here.
            this.InitializeComponent();
            Config config = Config.Instance();
            this.chkShowLunar.Checked = config.Main.ShowLunar;
            this.chkShowWeather.Checked = config.Main.ShowWeather;
            this.chkShowScheduleImage.Checked = config.Main.ShowScheduleImage;
            this.chkShowAnniversaryImage.Checked = config.Main.ShowAnniversaryImage;
            this.chkGadget.Checked = config.Gadget.Start;
            this.chkClock.Checked = config.Gadget.Clock.Start;
            this.chkCalender.Checked = config.Gadget.Calender.Start;
            this.chkSysInfo.Checked = config.Gadget.SysInfo.Start;
            this.chkWeather.Checked = config.Gadget.Weather.Start;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Config config = Config.Instance();
            // Every box is written back, changed or not, and only then does Save persist them.
            config.Main.ShowLunar = this.chkShowLunar.Checked;
            config.Main.ShowWeather = this.chkShowWeather.Checked;
            config.Main.ShowScheduleImage = this.chkShowScheduleImage.Checked;
            config.Main.ShowAnniversaryImage = this.chkShowAnniversaryImage.Checked;
            config.Gadget.Start = this.chkGadget.Checked;
            config.Gadget.Clock.Start = this.chkClock.Checked;
            config.Gadget.Calender.Start = this.chkCalender.Checked;
            config.Gadget.SysInfo.Start = this.chkSysInfo.Checked;
            config.Gadget.Weather.Start = this.chkWeather.Checked;
            config.Save();
            // Setting DialogResult before Close lets a caller of ShowDialog tell OK from Cancel.
            // Enter and Esc reach these handlers through AcceptButton and CancelButton.
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The check boxes are auto-sized and placed at (x, y) inside their group. The gadget
        /// sub-boxes use x = 30 against 15 for chkGadget, which indents them under it.
        /// </summary>
        private static void InitializeCheckBox(CheckBox checkBox, string name, string text, int x, int y)
        {
            checkBox.AutoSize = true;
            checkBox.Location = new Point(x, y);
            checkBox.Name = name;
            checkBox.Text = text;
        }

        private void InitializeComponent()
        {
            this.grpMain = new GroupBox();
            this.chkShowLunar = new CheckBox();
            this.chkShowWeather = new CheckBox();
            this.chkShowScheduleImage = new CheckBox();
            this.chkShowAnniversaryImage = new CheckBox();
            this.grpGadget = new GroupBox();
            this.chkGadget = new CheckBox();
            this.chkClock = new CheckBox();
            this.chkCalender = new CheckBox();
            this.chkSysInfo = new CheckBox();
            this.chkWeather = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.grpMain.SuspendLayout();
            this.grpGadget.SuspendLayout();
            base.SuspendLayout();
            InitializeCheckBox(this.chkShowLunar, "chkShowLunar", "显示农历和节日", 15, 22);
            InitializeCheckBox(this.chkShowWeather, "chkShowWeather", "状态栏显示天气", 15, 46);
            InitializeCheckBox(this.chkShowScheduleImage, "chkShowScheduleImage", "显示日程标记", 15, 70);
            InitializeCheckBox(this.chkShowAnniversaryImage, "chkShowAnniversaryImage", "显示纪念日标记", 15, 94);
            this.grpMain.Controls.Add(this.chkShowLunar);
            this.grpMain.Controls.Add(this.chkShowWeather);
            this.grpMain.Controls.Add(this.chkShowScheduleImage);
            this.grpMain.Controls.Add(this.chkShowAnniversaryImage);
            this.grpMain.Location = new Point(12, 12);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new Size(150, 150);
            this.grpMain.Text = "日历";
            InitializeCheckBox(this.chkGadget, "chkGadget", "启动桌面小部件", 15, 22);
            InitializeCheckBox(this.chkClock, "chkClock", "时钟", 30, 46);
            InitializeCheckBox(this.chkCalender, "chkCalender", "日历", 30, 70);
            InitializeCheckBox(this.chkSysInfo, "chkSysInfo", "系统信息", 30, 94);
            InitializeCheckBox(this.chkWeather, "chkWeather", "天气", 30, 118);
            this.grpGadget.Controls.Add(this.chkGadget);
            this.grpGadget.Controls.Add(this.chkClock);
            this.grpGadget.Controls.Add(this.chkCalender);
            this.grpGadget.Controls.Add(this.chkSysInfo);
            this.grpGadget.Controls.Add(this.chkWeather);
            this.grpGadget.Location = new Point(172, 12);
            this.grpGadget.Name = "grpGadget";
            this.grpGadget.Size = new Size(150, 150);
            this.grpGadget.Text = "桌面小部件";
            this.btnOK.Location = new Point(166, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(247, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(334, 209);
            base.Controls.Add(this.grpMain);
            base.Controls.Add(this.grpGadget);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmOption";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选项";
            this.grpMain.ResumeLayout(false);
            this.grpMain.PerformLayout();
            this.grpGadget.ResumeLayout(false);
            this.grpGadget.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
