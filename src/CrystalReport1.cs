/*
 * Ties the report to the embedded layout CrystalReport1.rpt and exposes the definition's second
 * section, at index 1, as Section2.
 */
namespace Clinic
{
    using CrystalDecisions.CrystalReports.Engine;
    using System.ComponentModel;

    public class CrystalReport1 : ReportClass
    {
        public CrystalReport1()
        {
        }

        public override string ResourceName
        {
            get
            {
                return "CrystalReport1.rpt";
            }
            // Assignments are ignored, so the name always stays CrystalReport1.rpt.
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }
    }
}
