/*
 * Lets the user list, add, edit and delete anniversaries through AnniversaryDao in one dialog. The
 * list view is rebuilt from dao.List() at construction and after every save or delete. Each row
 * carries its Anniversary object in Tag, so selecting a row copies that object into the title box
 * and date picker, and Update or Delete act on that same object. Add saves a new Anniversary built
 * from the editors, while Update overwrites the selected object's fields before both go through
 * SaveOrUpdate.
 */
namespace XCalender.Component.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XCalender.DataAccess.Dao;
    using XCalender.DataAccess.Model;

    /// <summary>
    /// 纪念日管理器：列出、添加、修改、删除纪念日
    /// </summary>
    public class FrmAnniversaryMgr : Form
    {
        private ListView lvAnniversary;
        private ColumnHeader colTitle;
        private ColumnHeader colDate;
        private Label lblTitle;
        private TextBox txtTitle;
        private Label lblDate;
        private DateTimePicker dtpDate;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDelete;
        private AnniversaryDao dao = new AnniversaryDao();

        public FrmAnniversaryMgr()
        {
            this.InitializeComponent();
            this.LoadAnniversaries();
        }

        /// <summary>
        /// 加载纪念日列表
        /// </summary>
        private void LoadAnniversaries()
        {
            // Clearing first keeps rows from piling up, because this runs again after every
            // change.
            this.lvAnniversary.Items.Clear();
            foreach (Anniversary anniversary in this.dao.List())
            {
                // The cell order matches colTitle then colDate, and the date column shows only the
                // day, without the time.
                ListViewItem item = new ListViewItem(new string[] { anniversary.Title, anniversary.ShowUpDate.ToString("yyyy-MM-dd") });
                item.Tag = anniversary;
                this.lvAnniversary.Items.Add(item);
            }
        }

        /// <summary>
        /// The editors are filled only while a row is selected; deselecting leaves their last
        /// values in place.
        /// </summary>
        private void lvAnniversary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvAnniversary.SelectedItems.Count > 0)
            {
                Anniversary anniversary = (Anniversary)this.lvAnniversary.SelectedItems[0].Tag;
                this.txtTitle.Text = anniversary.Title;
                this.dtpDate.Value = anniversary.ShowUpDate;
            }
        }

        /// <summary>
        /// 保存纪念日：新的或列表中选定的
        /// </summary>
        private void Save(Anniversary anniversary)
        {
            anniversary.Title = this.txtTitle.Text;
            // .Date drops the time of day that the picker also carries, so only the calendar day
            // is stored.
            anniversary.ShowUpDate = this.dtpDate.Value.Date;
            this.dao.SaveOrUpdate(anniversary);
            this.LoadAnniversaries();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Id keeps its default of 0 here. The editors' current values, even if copied from a
            // selected row, become a new record.
            this.Save(new Anniversary());
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this.lvAnniversary.SelectedItems.Count > 0)
            {
                this.Save((Anniversary)this.lvAnniversary.SelectedItems[0].Tag);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvAnniversary.SelectedItems.Count > 0)
            {
                this.dao.Delete((Anniversary)this.lvAnniversary.SelectedItems[0].Tag);
                // Reloading removes the deleted row, and with it the Tag that still points at the
                // deleted object.
                this.LoadAnniversaries();
            }
        }

        private void InitializeComponent()
        {
            this.lvAnniversary = new ListView();
            this.colTitle = new ColumnHeader();
            this.colDate = new ColumnHeader();
            this.lblTitle = new Label();
            this.txtTitle = new TextBox();
            this.lblDate = new Label();
            this.dtpDate = new DateTimePicker();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnDelete = new Button();
            base.SuspendLayout();
            this.colTitle.Text = "纪念日";
            this.colTitle.Width = 200;
            this.colDate.Text = "日期";
            this.colDate.Width = 100;
            this.lvAnniversary.Columns.AddRange(new ColumnHeader[] { this.colTitle, this.colDate });
            this.lvAnniversary.FullRowSelect = true;
            this.lvAnniversary.HideSelection = false;
            this.lvAnniversary.Location = new Point(12, 12);
            this.lvAnniversary.MultiSelect = false;
            this.lvAnniversary.Name = "lvAnniversary";
            this.lvAnniversary.Size = new Size(320, 200);
            this.lvAnniversary.View = View.Details;
            this.lvAnniversary.SelectedIndexChanged += new EventHandler(this.lvAnniversary_SelectedIndexChanged);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(12, 227);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "标题：";
            this.txtTitle.Location = new Point(60, 224);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(272, 21);
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(12, 257);
            this.lblDate.Name = "lblDate";
            this.lblDate.Text = "日期：";
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Location = new Point(60, 254);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(120, 21);
            this.btnAdd.Location = new Point(95, 288);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 25);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnUpdate.Location = new Point(176, 288);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 25);
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnDelete.Location = new Point(257, 288);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 25);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            base.ClientSize = new Size(344, 325);
            base.Controls.Add(this.lvAnniversary);
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.txtTitle);
            base.Controls.Add(this.lblDate);
            base.Controls.Add(this.dtpDate);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.btnUpdate);
            base.Controls.Add(this.btnDelete);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmAnniversaryMgr";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "纪念日管理";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
