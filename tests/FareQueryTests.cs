/*
 * Drives the program's entry point and its two query windows against an SQLite file built from
 * db_Clinic.sql plus the Rows fixture, reading and clicking their private controls through Field.
 * Reports are checked as plain text: the viewer's first child control holds each text object's
 * text, then every table's column names and tab-separated rows. xUnit builds a new instance for
 * each test, so the constructor and Dispose give each test its own fresh copy of the data.
 */
namespace Clinic.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using CrystalDecisions.Windows.Forms;
    using Mono.Data.Sqlite;
    using Xunit;

    // Each test makes the database where ConnClass.DataConn() points, and removes it afterwards.
    public class FareQueryTests : IDisposable
    {
        /// <summary>
        /// Fixture with worked cases: 东村 has households 1 and 2, 南村 has 3 and 西村 none; household 1
        /// paid twice, 55 and then 30, household 2 paid once and household 3 never; household 1's
        /// charges fall before, exactly at and after its later payment.
        /// </summary>
        private const string Rows = @"
INSERT INTO Address VALUES ('东村'), ('西村');
INSERT INTO housemaster VALUES (1, 'zhang', 20, 'D001', '东村'), (2, 'li', 0, 'D002', '东村'), (3, 'zhao', 0, 'N001', '南村');
INSERT INTO Encash VALUES (1, '2026-01-05 09:00:00', 55, 0), (1, '2026-03-01 10:00:00', 30, 20), (2, '2026-01-05 09:00:00', 15, 0);
INSERT INTO suffer VALUES (1, '张小明'), (2, '张大明'), (3, '李四'), (4, '赵五');
INSERT INTO balance VALUES (1, 1, 12.5, '2026-02-20 11:00:00', '感冒'), (2, 1, 8, '2026-03-01 10:00:00', '咳嗽'),
  (1, 1, 6, '2026-04-02 15:00:00', '发烧'), (3, 2, 9, '2026-04-03 15:00:00', '头痛'), (4, 3, 7, '2026-02-10 10:00:00', '牙痛');";

        /// <summary>
        /// The .mdb name is kept although the file is SQLite, because OleDbConnection here hands
        /// the Data Source file straight to SQLite.
        /// </summary>
        private readonly string database = Path.Combine(Application.StartupPath, "db_Clinic.mdb");

        public FareQueryTests()
        {
            // The schema is read from the test's output folder, so db_Clinic.sql must be copied
            // there; schema and fixture then run as one command text.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db_Clinic.sql"));
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + this.database))
            {
                connection.Open();
                new SqliteCommand(schema + Rows, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Runs after every test, so the next constructor builds its data on a new file.
            File.Delete(this.database);
        }

        [Fact]
        public void StartOpensBothWindowsAndClosingTheAddressWindowEndsIt()
        {
            List<string> titles = new List<string>();
            EventHandler idle = null;
            // Fires once the loop started by Main is idle, so both windows are already shown;
            // Application.OpenForms lists them in the order Main showed them.
            idle = delegate
            {
                // Idle fires again and again, so unsubscribing first makes the handler run only
                // once.
                Application.Idle -= idle;
                foreach (Form form in Application.OpenForms)
                {
                    titles.Add(form.Text);
                }
                Field<ToolStripMenuItem>(Application.OpenForms["Select_fare_by_address"], "退出ToolStripMenuItem").PerformClick();
            };
            Application.Idle += idle;
            // Calls Main by reflection; it blocks until clicking exit ends the address window's
            // message loop.
            typeof(Class_String).Assembly.EntryPoint.Invoke(null, null);
            // The housemaster window outlives Application.Run, so it is closed here; left open, it
            // would still be in OpenForms and could be closed by another test's idle handler in
            // place of its own dialog.
            Application.OpenForms["Select_fare_by_housemaster"].Close();
            Assert.Equal(new[] { "按照户主查询费用", "按照地址查询" }, titles);
        }

        [Fact]
        public void ConnectionReadsTheDatabaseBesideTheExecutable()
        {
            // ConnClass and SelectIntData are not public, so both are reached by reflection, and
            // CreateInstance with true allows a non-public constructor.
            Type connClass = typeof(Class_String).Assembly.GetType("Clinic.BaseClass.ConnClass");
            MethodInfo selectIntData = connClass.GetMethod("SelectIntData", BindingFlags.NonPublic | BindingFlags.Instance);
            // Rows inserts two addresses; the result must be a boxed int 2, so a long would fail
            // the comparison.
            Assert.Equal(2, selectIntData.Invoke(Activator.CreateInstance(connClass, true), new object[] { "select count(*) from Address" }));
        }

        [Fact]
        public void AddressQueryShowsItsHouseholdsAndTheirLastPayments()
        {
            using (Select_fare_by_address form = new Select_fare_by_address())
            {
                form.Show();
                // On opening, the first address, 东村, is selected; zhang and li live there, zhao in
                // 南村.
                Assert.Equal("东村有 2 个户主！", Field<Label>(form, "label_housemaster_amount").Text);
                Field<Button>(form, "button_address_ok").PerformClick();
                // Controls[0] is the TextBox that CrystalReportViewer adds in its constructor.
                string report = Field<CrystalReportViewer>(form, "crystalReportViewer_address").Controls[0].Text;
                Assert.StartsWith("社区诊所" + Environment.NewLine + "东村" + Environment.NewLine, report);
                Assert.Contains("zhang", report);
                Assert.Contains("li", report);
                Assert.DoesNotContain("zhao", report);
                // Only each household's latest payment is listed: household 1 with 30, never its
                // earlier 55, and household 2 with 15.
                Assert.Contains("\t1\t30", report);
                Assert.Contains("\t2\t15", report);
                Assert.DoesNotContain("\t1\t55", report);
                Field<Button>(form, "button_address_reset").PerformClick();
                Assert.Equal("请重新选择", Field<ComboBox>(form, "comboBox_address").Text);
            }
        }

        [Fact]
        public void AddressWithoutHouseholdsDisablesTheQuery()
        {
            using (Select_fare_by_address form = new Select_fare_by_address())
            {
                form.Show();
                // Index 1 is 西村, which has no households, so the label says so and the query
                // button is disabled.
                Field<ComboBox>(form, "comboBox_address").SelectedIndex = 1;
                Assert.Equal("西村没有户主，请重新选择！", Field<Label>(form, "label_housemaster_amount").Text);
                Assert.False(Field<Button>(form, "button_address_ok").Enabled);
            }
        }

        [Fact]
        public void HousemasterQueryShowsTheChargesSinceTheLastPayment()
        {
            using (Select_fare_by_housemaster form = new Select_fare_by_housemaster())
            {
                form.Show();
                TextBox name = Field<TextBox>(form, "textBox_select_fare_housemaster_name");
                // Setting Text raises the box's change handling, which looks the name up and
                // writes the result to label2.
                name.Text = "zhang";
                Assert.Equal("zhang存在！", Field<Label>(form, "label2").Text);
                Field<Button>(form, "button1").PerformClick();
                string report = Field<CrystalReportViewer>(form, "crystalReportViewer1").Controls[0].Text;
                Assert.StartsWith("社区诊所本年度药费清单" + Environment.NewLine + "zhang" + Environment.NewLine, report);
                Assert.Contains("咳嗽", report);
                Assert.Contains("发烧", report);
                // 感冒 was charged before zhang's last payment and 头痛 belongs to household 2; 咳嗽,
                // charged at the very moment of that payment, is included, so the cutoff is
                // inclusive.
                Assert.DoesNotContain("感冒", report);
                Assert.DoesNotContain("头痛", report);
                // The columns of zhang's latest Encash row, 30 then 20, are adjacent in the
                // report.
                Assert.Contains("30\t20", report);
                Field<Button>(form, "button2").PerformClick();
                Assert.Equal("", name.Text);
            }
        }

        [Fact]
        public void HousemasterWhoNeverPaidGetsAllChargesAfterAnotherName()
        {
            using (Select_fare_by_housemaster form = new Select_fare_by_housemaster())
            {
                form.Show();
                TextBox name = Field<TextBox>(form, "textBox_select_fare_housemaster_name");
                name.Text = "zhang";
                EventHandler idle = null;
                // Closes the first window other than the form; only a Form appears in
                // Application.OpenForms, so this reaches a dialog shown with ShowDialog but not a
                // MessageBox, and it stays subscribed until such a window appears.
                idle = delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            Application.Idle -= idle;
                            open.Close();
                            return;
                        }
                    }
                };
                Application.Idle += idle;
                name.Text = "zhao";
                Field<Button>(form, "button1").PerformClick();
                // zhao never paid, so his only charge, 牙痛, must still be listed.
                Assert.Contains("牙痛", Field<CrystalReportViewer>(form, "crystalReportViewer1").Controls[0].Text);
            }
        }

        [Fact]
        public void UnknownHousemasterDisablesTheSubmit()
        {
            using (Select_fare_by_housemaster form = new Select_fare_by_housemaster())
            {
                form.Show();
                Field<TextBox>(form, "textBox_select_fare_housemaster_name").Text = "nobody";
                // The message has a space between the name and 不存在, unlike the found-name message.
                Assert.Equal("nobody 不存在！", Field<Label>(form, "label2").Text);
                Assert.False(Field<Button>(form, "button1").Enabled);
            }
        }

        /// <summary>
        /// Reads a private instance field by name; a renamed control makes GetField return null and
        /// the test throw, and a control of another type fails the cast.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T) form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
