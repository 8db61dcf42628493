namespace XCalendar.XGadget
{
    partial class FrmClock
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleTrad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleFlower = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleNovelty = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStyleModern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha50 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha60 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha80 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlpha100 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyle,
            this.mnuAlpha,
            this.toolStripMenuItem1,
            this.mnuClose});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(153, 98);
            // 
            // mnuStyle
            // 
            this.mnuStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuStyleTrad,
            this.mnuStyleFlower,
            this.mnuStyleSystem,
            this.mnuStyleNovelty,
            this.mnuStyleModern});
            this.mnuStyle.Name = "mnuStyle";
            this.mnuStyle.Size = new System.Drawing.Size(152, 22);
            this.mnuStyle.Text = "皮肤";
            // 
            // mnuStyleTrad
            // 
            this.mnuStyleTrad.Name = "mnuStyleTrad";
            this.mnuStyleTrad.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleTrad.Text = "Trad";
            this.mnuStyleTrad.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleFlower
            // 
            this.mnuStyleFlower.Name = "mnuStyleFlower";
            this.mnuStyleFlower.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleFlower.Text = "Flower";
            this.mnuStyleFlower.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleSystem
            // 
            this.mnuStyleSystem.Name = "mnuStyleSystem";
            this.mnuStyleSystem.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleSystem.Text = "System";
            this.mnuStyleSystem.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleNovelty
            // 
            this.mnuStyleNovelty.Name = "mnuStyleNovelty";
            this.mnuStyleNovelty.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleNovelty.Text = "Novelty";
            this.mnuStyleNovelty.Click += new System.EventHandler(this.mnuStyle_Click);
            // 
            // mnuStyleModern
            // 
            this.mnuStyleModern.Name = "mnuStyleModern";
            this.mnuStyleModern.Size = new System.Drawing.Size(152, 22);
            this.mnuStyleModern.Text = "Modern";
            this.mnuStyleModern.Click += new System.EventHandler(this.mnuStyle_Click);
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
            this.mnuAlpha50.Size = new System.Drawing.Size(152, 22);
            this.mnuAlpha50.Tag = "127";
            this.mnuAlpha50.Text = "50%";
            this.mnuAlpha50.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha60
            // 
            this.mnuAlpha60.Name = "mnuAlpha60";
            this.mnuAlpha60.Size = new System.Drawing.Size(152, 22);
            this.mnuAlpha60.Tag = "153";
            this.mnuAlpha60.Text = "60%";
            this.mnuAlpha60.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha80
            // 
            this.mnuAlpha80.Name = "mnuAlpha80";
            this.mnuAlpha80.Size = new System.Drawing.Size(152, 22);
            this.mnuAlpha80.Tag = "204";
            this.mnuAlpha80.Text = "80%";
            this.mnuAlpha80.Click += new System.EventHandler(this.mnuAlpha_Click);
            // 
            // mnuAlpha100
            // 
            this.mnuAlpha100.Name = "mnuAlpha100";
            this.mnuAlpha100.Size = new System.Drawing.Size(152, 22);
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
            // FrmClock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(145, 180);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "FrmClock";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FrmClock_MouseUp);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuStyle;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleFlower;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleModern;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleSystem;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleTrad;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha50;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha60;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha80;
        private System.Windows.Forms.ToolStripMenuItem mnuAlpha100;
        private System.Windows.Forms.ToolStripMenuItem mnuStyleNovelty;
    }
}
