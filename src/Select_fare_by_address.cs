/*
 * Lets the user pick an address and see the households there with their latest Encash rows in a
 * Crystal Reports viewer. On load, the combo box is bound to the Address table. Each selection
 * change counts housemaster rows at that address. Only when the count is positive does it store
 * the address in select_address and enable the query button. The query button reads
 * select_address, not the combo box text, fills a typed dataset and hands it to the report. Each
 * handler opens and closes its own connection.
 */
namespace Clinic
{
    using Clinic.BaseClass;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class Select_fare_by_address : Form
    {
        /// <summary>
        /// Written only by the selection handler, and only for an address that has at least one
        /// housemaster. The query reads it, and it stays null until such an address has been
        /// chosen.
        /// </summary>
        private string select_address = null;
        private IContainer components = null;
        private ComboBox comboBox_address;
        private CrystalReport_address CrystalReport_address1;
        private CrystalReportViewer crystalReportViewer_address;
        private Button button_address_ok;
        private Button button_address_reset;
        private Label label1;
        private Label label_housemaster_amount;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 退出ToolStripMenuItem;

        public Select_fare_by_address()
        {
            this.InitializeComponent();
        }

        private void button_address_ok_Click(object sender, EventArgs e)
        {
            OleDbConnection selectConnection = ConnClass.DataConn();
            selectConnection.Open();
            string selectCommand = "select id,name,balance,house_code from housemaster where address=?";
            // The derived table holds each housemaster_id's latest Encash time. Each household's
            // Encash rows at its own latest time are returned.
            string encashSelectCommand = "select owe,time,housemaster_id,paid from (select housemaster_id as hid,max(time) as ti from Encash group by housemaster_id) a ,Encash b where a.hid = b.housemaster_id and a.ti = b.time";
            DataSet_selecet_fare_address dsaf = new DataSet_selecet_fare_address();
            OleDbDataAdapter adapter = new OleDbDataAdapter(selectCommand, selectConnection);
            // OleDb binds "?" placeholders by position, so the parameter name has no effect. The
            // coalesce sends an empty string in place of null.
            adapter.SelectCommand.Parameters.AddWithValue("@address", this.select_address ?? string.Empty);
            adapter.Fill(dsaf, "housemaster");
            // This second query is not filtered by address, so latest Encash rows for every
            // household are loaded into the "encash" table.
            adapter = new OleDbDataAdapter(encashSelectCommand, selectConnection);
            adapter.Fill(dsaf, "encash");
            selectConnection.Close();
            CrystalReport_address reportAddress = new CrystalReport_address();
            // The layout is read from the .rpt file in the application folder, so the file must be
            // present there at run time.
            reportAddress.Load(Path.Combine(Application.StartupPath, "crystalreport_address.rpt"));
            // The two Section2 text objects are set before SetDataSource, and the address heading
            // comes from the stored select_address.
            TextObject txtClinicName = (TextObject) reportAddress.Section2.ReportObjects["text8"];
            txtClinicName.Text = CVariables.诊所名称;
            TextObject txtAddress = (TextObject) reportAddress.Section2.ReportObjects["text14"];
            txtAddress.Text = this.select_address;
            reportAddress.SetDataSource(dsaf);
            this.crystalReportViewer_address.ReportSource = reportAddress;
        }

        private void button_address_reset_Click(object sender, EventArgs e)
        {
            // Only the displayed text changes. select_address and the button's enabled state are
            // left as they were.
            this.comboBox_address.Text = "请重新选择";
        }

        private void comboBox_address_SelectedIndexChanged(object sender, EventArgs e)
        {
            OleDbConnection selectConnection = ConnClass.DataConn();
            selectConnection.Open();
            string selectCommand = "select count(*) from housemaster where address=?";
            OleDbCommand selectCmd = new OleDbCommand(selectCommand, selectConnection);
            selectCmd.Parameters.AddWithValue("@address", this.comboBox_address.Text ?? string.Empty);
            // ExecuteScalar returns a boxed count, and Convert.ToInt32 turns it into an int. For
            // example, three households give a label ending "有 3 个户主！" and an enabled button. Zero
            // disables the button and leaves select_address untouched.
            int housemasterAmount = Convert.ToInt32(selectCmd.ExecuteScalar());
            if (housemasterAmount > 0)
            {
                this.label_housemaster_amount.Text = this.comboBox_address.Text + "有 " + housemasterAmount.ToString() + " 个户主！";
                this.select_address = this.comboBox_address.Text;
                this.button_address_ok.Enabled = true;
            }
            else
            {
                this.button_address_ok.Enabled = false;
                this.label_housemaster_amount.Text = this.comboBox_address.Text + "没有户主，请重新选择！";
            }
            selectConnection.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Select_fare_by_address));
            this.menuStrip1 = new MenuStrip();
            this.退出ToolStripMenuItem = new ToolStripMenuItem();
            this.label1 = new Label();
            this.comboBox_address = new ComboBox();
            this.label_housemaster_amount = new Label();
            this.button_address_ok = new Button();
            this.button_address_reset = new Button();
            this.crystalReportViewer_address = new CrystalReportViewer();
            this.CrystalReport_address1 = new CrystalReport_address();
            this.menuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.退出ToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(0x353, 0x19);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new Size(0x2c, 0x15);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new EventHandler(this.退出ToolStripMenuItem_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x53, 0x2c);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请选择地点";
            this.comboBox_address.FormattingEnabled = true;
            this.comboBox_address.Location = new Point(0xa2, 40);
            this.comboBox_address.Name = "comboBox_address";
            this.comboBox_address.Size = new Size(0x68, 20);
            this.comboBox_address.TabIndex = 2;
            this.comboBox_address.Text = "请选择";
            this.comboBox_address.SelectedIndexChanged += new EventHandler(this.comboBox_address_SelectedIndexChanged);
            this.label_housemaster_amount.AutoSize = true;
            this.label_housemaster_amount.ForeColor = Color.Red;
            this.label_housemaster_amount.Location = new Point(0x11d, 0x2c);
            this.label_housemaster_amount.Name = "label_housemaster_amount";
            this.label_housemaster_amount.Size = new Size(0x71, 12);
            this.label_housemaster_amount.TabIndex = 3;
            this.label_housemaster_amount.Text = "选择你要查询的地点";
            this.button_address_ok.Enabled = false;
            this.button_address_ok.Location = new Point(0x1ee, 0x27);
            this.button_address_ok.Name = "button_address_ok";
            this.button_address_ok.Size = new Size(0x4b, 0x17);
            this.button_address_ok.TabIndex = 4;
            this.button_address_ok.Text = "确定查询";
            this.button_address_ok.UseVisualStyleBackColor = true;
            this.button_address_ok.Click += new EventHandler(this.button_address_ok_Click);
            this.button_address_reset.Location = new Point(0x27d, 40);
            this.button_address_reset.Name = "button_address_reset";
            this.button_address_reset.Size = new Size(0x4b, 0x17);
            this.button_address_reset.TabIndex = 5;
            this.button_address_reset.Text = "重新填写";
            this.button_address_reset.UseVisualStyleBackColor = true;
            this.button_address_reset.Click += new EventHandler(this.button_address_reset_Click);
            this.crystalReportViewer_address.ActiveViewIndex = 0;
            this.crystalReportViewer_address.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer_address.DisplayGroupTree = false;
            this.crystalReportViewer_address.Location = new Point(0, 0x44);
            this.crystalReportViewer_address.Name = "crystalReportViewer_address";
            this.crystalReportViewer_address.ReportSource = this.CrystalReport_address1;
            this.crystalReportViewer_address.Size = new Size(0x353, 0x295);
            this.crystalReportViewer_address.TabIndex = 6;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x353, 0x2d7);
            base.Controls.Add(this.crystalReportViewer_address);
            base.Controls.Add(this.button_address_reset);
            base.Controls.Add(this.button_address_ok);
            base.Controls.Add(this.label_housemaster_amount);
            base.Controls.Add(this.comboBox_address);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.menuStrip1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip1;
            base.MaximizeBox = false;
            base.Name = "Select_fare_by_address";
            this.Text = "按照地址查询";
            base.Load += new EventHandler(this.Select_fare_by_address_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Select_fare_by_address_Load(object sender, EventArgs e)
        {
            OleDbConnection selectConnection = ConnClass.DataConn();
            selectConnection.Open();
            OleDbDataAdapter adapter = new OleDbDataAdapter("select address from Address", selectConnection);
            DataSet dsAddress = new DataSet();
            adapter.Fill(dsAddress);
            // DisplayMember is set before DataSource, so items show the "address" column as soon
            // as they are bound.
            this.comboBox_address.DisplayMember = "address";
            this.comboBox_address.DataSource = dsAddress.Tables[0];
            selectConnection.Close();
        }
    }
}
