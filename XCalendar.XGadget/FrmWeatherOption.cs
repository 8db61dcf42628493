/*
 * Lets the user pick a province and then a city, and hands the chosen City to a callback supplied
 * by the caller. The constructor fills the province list, and selecting its first entry fires the
 * handler that loads that province's cities. The cities array and the city combo box are filled in
 * the same order, which is what lets btnOK_Click map the selected index back to a City.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XCalendar.XGadget
{
    /// <summary>
    /// 天气选项：选择省份和城市
    /// </summary>
    internal class FrmWeatherOption : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblProvince;
        private Label lblCity;
        private ComboBox cboProvince;
        private ComboBox cboCity;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 选定城市后的回调
        /// </summary>
        private FrmWeather.ChangeCityDelegate changeCity;

        /// <summary>
        /// 当前省份的城市
        /// </summary>
        private City[] cities = new City[0];

        public FrmWeatherOption(FrmWeather.ChangeCityDelegate changeCity)
        {
            // This must run first, because it creates the combo boxes and wires up
            // SelectedIndexChanged.
            InitializeComponent();
            this.changeCity = changeCity;

            foreach (Province province in City.ReadProvince())
            {
                cboProvince.Items.Add(new ListItem(province.ProvinceCode, province.Name));
            }
            // With no provinces, both lists stay empty, and OK closes the dialog without calling
            // the callback.
            if (cboProvince.Items.Count > 0)
            {
                // Moving from -1 to 0 raises SelectedIndexChanged, which fills the city list.
                cboProvince.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 省份改变时列出该省的城市
        /// </summary>
        private void cboProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old items are cleared so the combo box and cities stay index-aligned.
            cboCity.Items.Clear();
            // The Value of the selected ListItem is the province code that was stored when the
            // list was filled.
            cities = City.GetCityByProvinceCode(((ListItem)cboProvince.SelectedItem).Value);
            foreach (City city in cities)
            {
                cboCity.Items.Add(new ListItem(city.Code, city.Name));
            }
            if (cboCity.Items.Count > 0)
            {
                cboCity.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 确定：把选定的城市交给天气小部件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboCity.SelectedIndex >= 0)
            {
                // This index is valid for cities only because both were filled together in
                // cboProvince_SelectedIndexChanged.
                changeCity(cities[cboCity.SelectedIndex]);
            }
            // The result is OK even when no city was selected and the callback was skipped.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "InitializeComponent"

        private void InitializeComponent()
        {
            this.lblProvince = new Label();
            this.lblCity = new Label();
            this.cboProvince = new ComboBox();
            this.cboCity = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            //lblProvince
            this.lblProvince.AutoSize = true;
            this.lblProvince.Location = new Point(20, 23);
            this.lblProvince.Name = "lblProvince";
            this.lblProvince.Text = "省份：";

            //cboProvince
            this.cboProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProvince.Location = new Point(70, 20);
            this.cboProvince.Name = "cboProvince";
            this.cboProvince.Size = new Size(140, 20);
            this.cboProvince.TabIndex = 0;
            this.cboProvince.SelectedIndexChanged += new EventHandler(this.cboProvince_SelectedIndexChanged);

            //lblCity
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new Point(20, 58);
            this.lblCity.Name = "lblCity";
            this.lblCity.Text = "城市：";

            //cboCity
            this.cboCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCity.Location = new Point(70, 55);
            this.cboCity.Name = "cboCity";
            this.cboCity.Size = new Size(140, 20);
            this.cboCity.TabIndex = 1;

            //btnOK
            this.btnOK.Location = new Point(54, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            //btnCancel
            this.btnCancel.Location = new Point(135, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            //FrmWeatherOption
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(234, 136);
            this.Controls.Add(this.lblProvince);
            this.Controls.Add(this.cboProvince);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.cboCity);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWeatherOption";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "天气选项";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
