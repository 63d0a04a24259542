/*
 * Typed wrapper, based on ReportClass, for the embedded report layout
 * CrystalReport_medicine_detail.rpt. ResourceName tells the base class which embedded layout to
 * load, and its setter ignores assignments, so the name stays fixed. Section1 through Section5
 * return the first five sections of the loaded report definition by position, and they are hidden
 * from the designer's property grid and from serialization.
 */
namespace Clinic
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class CrystalReport_medicine_detail : ReportClass
    {
        public CrystalReport_medicine_detail()
        {
        }

        public override string ResourceName
        {
            get
            {
                // This string must match the name of the .rpt resource in the assembly, because
                // the base class uses it to find and load the layout.
                return "CrystalReport_medicine_detail.rpt";
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Each property number is one higher than the zero-based index, so Section1 reads
                // Sections[0] and Section3 reads Sections[2].
                return base.ReportDefinition.Sections[0];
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

        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [System.ComponentModel.Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                // Section5 is the last accessor here; any later sections are reached only through
                // ReportDefinition.Sections.
                return base.ReportDefinition.Sections[4];
            }
        }
    }
}
