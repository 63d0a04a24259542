/*
 * Looks up a household head by name as the user types, then shows that household's balance entries
 * since its latest Encash record in a Crystal report viewer. The TextChanged handler stores the
 * matched id and the cutoff time in fields and enables button1. button1_Click reads those fields,
 * so it only works after a successful lookup. Each handler opens its own connection and closes it
 * once its queries finish.
 */
namespace Clinic
{
    using BaseClass;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class Select_fare_by_housemaster : Form
    {
        private Button button1;
        private Button button2;
        /// <summary>
        /// Report shown by the viewer when the form opens; button1_Click replaces the viewer's
        /// source with a freshly loaded report.
        /// </summary>
        private CrystalReport1 CrystalReport11;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private IContainer components = null;
        /// <summary>
        /// Set only when the typed name matches a housemaster row. A later mismatch leaves it stale
        /// but disables button1.
        /// </summary>
        private int housemaster_id;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Time of the household's latest Encash row, or DateTime.MinValue when it has none.
        /// </summary>
        private DateTime last_encash_time;
        private MenuStrip menuStrip1;
        private TextBox textBox_select_fare_housemaster_name;
        private ToolStripMenuItem 退出ToolStripMenuItem;

        public Select_fare_by_housemaster()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OleDbConnection selectConnection = ConnClass.DataConn();
            selectConnection.Open();
            // OleDb binds "?" placeholders by position, not by the "@time" name, so one parameter
            // per query is enough. The ">=" keeps charges stamped at the same moment as the last
            // Encash.
            string strFind = "select suffer.name,balance.money,balance.time,balance.diognose from balance inner join suffer  on balance.suffer_id=suffer.id where balance.housemaster_id=" + this.housemaster_id + " and balance.time>=?";
            string strEncash = "select paid,owe from Encash where housemaster_id=";
            // Matches only Encash rows at exactly the cutoff, which is the latest one. With a
            // MinValue cutoff this normally returns nothing.
            strEncash = strEncash + this.housemaster_id + " and time=?";
            DataSet1 dataSet = new DataSet1();
            OleDbDataAdapter adapter = new OleDbDataAdapter(strFind, selectConnection);
            adapter.SelectCommand.Parameters.Add("@time", OleDbType.Date).Value = this.last_encash_time;
            // Each Fill names its target table, so the two result sets land side by side in the
            // one dataset handed to the report.
            adapter.Fill(dataSet, "balance_suffer_all");
            // Reuses the still-open connection; it is closed only after both fills.
            adapter = new OleDbDataAdapter(strEncash, selectConnection);
            adapter.SelectCommand.Parameters.Add("@time", OleDbType.Date).Value = this.last_encash_time;
            adapter.Fill(dataSet, "encash");
            selectConnection.Close();
            CrystalReport1 report = new CrystalReport1();
            // The .rpt file is read from the executable's folder at run time.
            report.Load(Path.Combine(Application.StartupPath, "crystalreport1.rpt"));
            ((CrystalDecisions.CrystalReports.Engine.TextObject) report.Section2.ReportObjects["text4"]).Text = CVariables.诊所名称 + "本年度药费清单";
            ((CrystalDecisions.CrystalReports.Engine.TextObject) report.Section2.ReportObjects["text13"]).Text = this.textBox_select_fare_housemaster_name.Text;
            // The header text objects are set before the data source and viewer are attached.
            report.SetDataSource(dataSet);
            this.crystalReportViewer1.ReportSource = report;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The box is now empty, so TextChanged skips its lookup; button1 stays off until a
            // name matches again.
            this.textBox_select_fare_housemaster_name.Text = "";
            this.button1.Enabled = false;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Select_fare_by_housemaster));
            this.menuStrip1 = new MenuStrip();
            this.退出ToolStripMenuItem = new ToolStripMenuItem();
            this.label1 = new Label();
            this.textBox_select_fare_housemaster_name = new TextBox();
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.CrystalReport11 = new CrystalReport1();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.menuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.退出ToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(0x347, 0x19);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new Size(0x2c, 0x15);
            this.退出ToolStripMenuItem.Text = "退出";
            this.退出ToolStripMenuItem.Click += new EventHandler(this.退出ToolStripMenuItem_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x1d, 0x2d);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x35, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "户主姓名";
            this.textBox_select_fare_housemaster_name.Location = new Point(0x61, 0x2a);
            this.textBox_select_fare_housemaster_name.Name = "textBox_select_fare_housemaster_name";
            this.textBox_select_fare_housemaster_name.Size = new Size(100, 0x15);
            this.textBox_select_fare_housemaster_name.TabIndex = 0;
            this.textBox_select_fare_housemaster_name.TextChanged += new EventHandler(this.textBox_select_fare_housemaster_name_TextChanged);
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(0xd5, 0x2e);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x7d, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "请填入正确的户主姓名";
            this.button1.Enabled = false;
            this.button1.Location = new Point(0x179, 0x29);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x4b, 0x17);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定提交";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(0x1db, 0x29);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x4b, 0x17);
            this.button2.TabIndex = 2;
            this.button2.Text = "重新填写";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.crystalReportViewer1.ActiveViewIndex = 0;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new Point(0, 70);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ReportSource = this.CrystalReport11;
            this.crystalReportViewer1.Size = new Size(0x347, 0x2a6);
            this.crystalReportViewer1.TabIndex = 14;
            base.AcceptButton = this.button1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x347, 0x2eb);
            base.Controls.Add(this.crystalReportViewer1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox_select_fare_housemaster_name);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.menuStrip1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip1;
            base.MaximizeBox = false;
            base.Name = "Select_fare_by_housemaster";
            this.Text = "按照户主查询费用";
            base.Load += new EventHandler(this.Select_fare_by_housemaster_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void Select_fare_by_housemaster_Load(object sender, EventArgs e)
        {
        }

        private void textBox_select_fare_housemaster_name_TextChanged(object sender, EventArgs e)
        {
            if (this.textBox_select_fare_housemaster_name.Text != "")
            {
                OleDbConnection selectConnection = ConnClass.DataConn();
                selectConnection.Open();
                OleDbCommand countCommand = new OleDbCommand("select count(*) from housemaster where name=?", selectConnection);
                countCommand.Parameters.AddWithValue("@name", this.textBox_select_fare_housemaster_name.Text);
                // Counting first keeps the id query from running for unknown names. With duplicate
                // names, the id comes from whichever row the provider returns first.
                if (Convert.ToInt32(countCommand.ExecuteScalar()) > 0)
                {
                    this.label2.Text = this.textBox_select_fare_housemaster_name.Text + "存在！";
                    OleDbDataAdapter da = new OleDbDataAdapter("select id from housemaster where name=?", selectConnection);
                    da.SelectCommand.Parameters.AddWithValue("@name", this.textBox_select_fare_housemaster_name.Text);
                    DataSet dataSet = new DataSet();
                    da.Fill(dataSet);
                    this.housemaster_id = Convert.ToInt32(dataSet.Tables[0].Rows[0][0].ToString());
                    this.button1.Enabled = true;
                    // A household without Encash rows gets DateTime.MinValue as cutoff, so the
                    // report lists all its charges.
                    if (Convert.ToInt32(new OleDbCommand("select count(*) from Encash where housemaster_id=" + this.housemaster_id, selectConnection).ExecuteScalar()) > 0)
                    {
                        // max(time) gives the newest Encash time. It goes through ToString and
                        // Convert.ToDateTime, so it round-trips via the current culture's date
                        // format.
                        OleDbDataAdapter lastEncashAdapter = new OleDbDataAdapter("select max(time) as da from Encash where housemaster_id=" + this.housemaster_id, selectConnection);
                        DataSet lastEncashSet = new DataSet();
                        lastEncashAdapter.Fill(lastEncashSet);
                        this.last_encash_time = Convert.ToDateTime(lastEncashSet.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        this.last_encash_time = DateTime.MinValue;
                        MessageBox.Show("这个户主还没有还过钱！");
                    }
                }
                else
                {
                    // Unknown names update the red label and disable submit, but leave the
                    // previous id and cutoff in place.
                    this.label2.Text = this.textBox_select_fare_housemaster_name.Text + " 不存在！";
                    this.button1.Enabled = false;
                }
                selectConnection.Close();
            }
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
