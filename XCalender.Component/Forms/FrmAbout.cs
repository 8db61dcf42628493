/*
 * Small fixed dialog showing the program name and the assembly version. Its OK button closes it,
 * and Enter does the same through AcceptButton.
 */
namespace XCalender.Component.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 关于
    /// </summary>
    public class FrmAbout : Form
    {
        private Label lblName;
        private Label lblVersion;
        private Button btnOK;

        public FrmAbout()
        {
            this.InitializeComponent();
            // Read from the assembly at run time, so the text always follows its version
            // attribute.
            this.lblVersion.Text = "版本 " + typeof(FrmAbout).Assembly.GetName().Version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            base.SuspendLayout();
            this.lblName.Font = new Font("微软雅黑", 14f, FontStyle.Bold);
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(236, 30);
            this.lblName.Text = "小小桌面日历";
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblVersion.Location = new Point(12, 50);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(236, 20);
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOK.Location = new Point(92, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.AcceptButton = this.btnOK;
            base.ClientSize = new Size(260, 120);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmAbout";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于小小桌面日历";
            base.ResumeLayout(false);
        }
    }
}
