/*
 * Shows six buttons in a two-column grid under a title, and each button starts a system tool.
 * InitializeButton stores each tool's command line in the button's Tag and wires every button to
 * the same three handlers. The click handler splits the Tag into program and arguments. The hover
 * handlers swap images by a resource name derived from the button's name.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using XCalender.Component.Properties;

namespace XCalender.Component.Controls
{
    /// <summary>
    /// 工具箱：常用的系统工具
    /// </summary>
    public class XToolBox : UserControl
    {
        private Label lblTitle;
        private Button btnComputer;
        private Button btnControl;
        private Button btnDefrag;
        private Button btnIE;
        private Button btnTask;
        private Button btnUpdate;

        public XToolBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 启动按钮对应的系统工具（Tag 为命令行）
        /// </summary>
        private void btnTool_Click(object sender, EventArgs e)
        {
            // Splits at the first space only. "explorer.exe ::{...}" gives the program
            // explorer.exe with the rest as one argument string, while "control.exe" has no space
            // and gets empty arguments.
            string[] command = ((string)((Button)sender).Tag).Split(new char[] { ' ' }, 2);
            Process.Start(command[0], command.Length > 1 ? command[1] : "");
        }

        /// <summary>
        /// 鼠标移入时换成高亮图片
        /// </summary>
        private void btnTool_MouseEnter(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // The hover image is the resource named "_" plus the button name without its "btn"
            // prefix, so btnIE loads "_IE". A missing resource gives null, which leaves the button
            // with no image.
            button.Image = (Bitmap)Resources.ResourceManager.GetObject("_" + button.Name.Substring(3));
        }

        /// <summary>
        /// 鼠标移出时恢复图片
        /// </summary>
        private void btnTool_MouseLeave(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Loads "IE" for btnIE, the same image InitializeButton set at the start.
            button.Image = (Bitmap)Resources.ResourceManager.GetObject(button.Name.Substring(3));
        }

        /// <summary>
        /// 初始化一个工具按钮
        /// </summary>
        private void InitializeButton(Button button, string name, string text, string command, Bitmap image, int index)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Image = image;
            // index % 2 picks the column and index / 2 the row, below the 22-pixel title. Index 3
            // lands at (65, 82) and index 4 at (0, 142). The third row ends at 202, the control's
            // height.
            button.Location = new Point(index % 2 * 65, 22 + index / 2 * 60);
            button.Name = name;
            button.Size = new Size(65, 60);
            button.Tag = command;
            button.Text = text;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Click += new EventHandler(this.btnTool_Click);
            button.MouseEnter += new EventHandler(this.btnTool_MouseEnter);
            button.MouseLeave += new EventHandler(this.btnTool_MouseLeave);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnComputer = new Button();
            this.btnControl = new Button();
            this.btnDefrag = new Button();
            this.btnIE = new Button();
            this.btnTask = new Button();
            this.btnUpdate = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(130, 22);
            this.lblTitle.Text = "工具箱";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttons
            // 
            InitializeButton(this.btnComputer, "btnComputer", "我的电脑", "explorer.exe ::{20D04FE0-3AEA-1069-A2D8-08002B30309D}", Resources.Computer, 0);
            InitializeButton(this.btnControl, "btnControl", "控制面板", "control.exe", Resources.Control, 1);
            InitializeButton(this.btnDefrag, "btnDefrag", "磁盘整理", "dfrgui.exe", Resources.Defrag, 2);
            InitializeButton(this.btnIE, "btnIE", "浏览器", "iexplore.exe", Resources.IE, 3);
            InitializeButton(this.btnTask, "btnTask", "任务管理", "taskmgr.exe", Resources.Task, 4);
            InitializeButton(this.btnUpdate, "btnUpdate", "系统更新", "wuapp.exe", Resources.Update, 5);
            // 
            // XToolBox
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnComputer);
            this.Controls.Add(this.btnControl);
            this.Controls.Add(this.btnDefrag);
            this.Controls.Add(this.btnIE);
            this.Controls.Add(this.btnTask);
            this.Controls.Add(this.btnUpdate);
            this.Name = "XToolBox";
            this.Size = new Size(130, 202);
            this.ResumeLayout(false);
        }
    }
}
