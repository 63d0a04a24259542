// Stand-in for the Crystal Reports engine and viewer, a renderer that no registry serves here:
// only the members that the program calls. There is no layout file, so a report always has five
// sections, a section has a text object under any name that is asked for, and the viewer shows
// a report plainly as text: its text objects, then the rows of each table of its data.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;
    using System.ComponentModel;

    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();

        public ReportDefinition ReportDefinition
        {
            get
            {
                return this.reportDefinition;
            }
        }

        internal object DataSource { get; private set; }

        public void Load(string filename)
        {
            // There is no layout file to read.
        }

        /// <summary>
        /// Only keeps the object; the Crystal engine loads the data into the report's tables, while
        /// here the viewer reads a DataSet's tables when ReportSource is set and ignores any other
        /// kind of source.
        /// </summary>
        public void SetDataSource(object dataSet)
        {
            this.DataSource = dataSet;
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly Section[] sections = new Section[] { new Section(), new Section(), new Section(), new Section(), new Section() };

        public Section[] Sections
        {
            get
            {
                return this.sections;
            }
        }
    }

    public class Section
    {
        private readonly ReportObjects reportObjects = new ReportObjects();

        public ReportObjects ReportObjects
        {
            get
            {
                return this.reportObjects;
            }
        }
    }

    public class ReportObjects
    {
        internal readonly List<TextObject> Items = new List<TextObject>();

        public TextObject this[string name]
        {
            get
            {
                TextObject textObject = this.Items.Find(item => item.Name == name);
                if (textObject == null)
                {
                    textObject = new TextObject { Name = name };
                    this.Items.Add(textObject);
                }
                return textObject;
            }
        }
    }

    public class TextObject
    {
        public string Name { get; internal set; }

        public string Text { get; set; }
    }
}

namespace CrystalDecisions.ReportSource
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }

        bool ShareDBLogonInfo { get; set; }

        TimeSpan CacheTimeOut { get; set; }

        ReportDocument CreateReport();

        string GetCustomizedCacheKey(RequestContext request);
    }

    public class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
    }
}

namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;

    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox textBox = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Multiline = true;
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = ScrollBars.Both;
            this.textBox.WordWrap = false;
            base.Controls.Add(this.textBox);
        }

        public int ActiveViewIndex { get; set; }

        /// <summary>
        /// Only stored; nothing here shows or hides a group tree as the Crystal viewer does.
        /// </summary>
        public bool DisplayGroupTree { get; set; }

        public object ReportSource
        {
            get
            {
                return this.reportSource;
            }
            // The text is built once per assignment, so text objects or data changed afterwards
            // appear only when ReportSource is set again; the Crystal viewer draws the report from
            // its layout instead.
            set
            {
                this.reportSource = value;
                StringBuilder text = new StringBuilder();
                ReportDocument report = value as ReportDocument;
                if (report != null)
                {
                    foreach (Section section in report.ReportDefinition.Sections)
                    {
                        foreach (TextObject textObject in section.ReportObjects.Items)
                        {
                            text.AppendLine(textObject.Text);
                        }
                    }
                    DataSet dataSet = report.DataSource as DataSet;
                    if (dataSet != null)
                    {
                        foreach (DataTable table in dataSet.Tables)
                        {
                            text.AppendLine();
                            text.AppendLine(table.TableName);
                            foreach (DataColumn column in table.Columns)
                            {
                                text.Append(column.ColumnName).Append('\t');
                            }
                            text.AppendLine();
                            foreach (DataRow row in table.Rows)
                            {
                                text.AppendLine(string.Join("\t", row.ItemArray));
                            }
                        }
                    }
                }
                this.textBox.Text = text.ToString();
            }
        }
    }
}
