/*
 * Defines the address report as a strongly typed Crystal Reports class. It loads its layout from
 * an embedded report resource and exposes the first five sections by position.
 */
namespace Clinic
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using System.ComponentModel;

    public class CrystalReport_address : ReportClass
    {
        public CrystalReport_address()
        {
        }

        /// <summary>
        /// Fixed name of the embedded .rpt layout; the setter ignores assigned values.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "CrystalReport_address.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Each SectionN returns the section at index N-1 of the report definition, so Section3
        /// reads Sections[2]. A layout with fewer sections makes the matching getter fail.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        /// <summary>
        /// This is the last section exposed by name; any section after the fifth is reachable only
        /// through ReportDefinition.Sections.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
