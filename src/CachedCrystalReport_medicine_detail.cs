/*
 * Crystal Reports caching component that gives out CrystalReport_medicine_detail reports through
 * ICachedReport. CreateReport builds a new report on each call and copies this component's Site
 * onto it. The other members return fixed caching settings: the report can be cached, database
 * logon is not shared, and the timeout is the library default. The setters are empty, so any value
 * assigned to these properties is dropped.
 */
namespace Clinic
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_medicine_detail : Component, ICachedReport
    {
        public CachedCrystalReport_medicine_detail()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            CrystalReport_medicine_detail report_medicine_detail = new CrystalReport_medicine_detail();
            // Copying Site places the new report in the same container as this component.
            report_medicine_detail.Site = base.Site;
            return report_medicine_detail;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The request is not read, so no custom cache key is built from it.
            return null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // The timeout comes from the library constant and cannot be changed through this
                // property.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
