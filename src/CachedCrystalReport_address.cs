/*
 * Makes the address report available to Crystal Reports' caching layer. CreateReport builds a
 * fresh report bound to this component's site, and the properties report fixed cache settings
 * whose setters discard any assigned value.
 */
namespace Clinic
{
    using System;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedCrystalReport_address : Component, ICachedReport
    {
        public CachedCrystalReport_address()
        {
        }

        /// <summary>
        /// Returns a new instance on every call instead of reusing one; copying Site places the
        /// report in the same designer container as this component.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            CrystalReport_address report_address = new CrystalReport_address();
            report_address.Site = this.Site;
            return report_address;
        }

        /// <summary>
        /// Returns null for every request, so no request-specific key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }

        /// <summary>
        /// Always true; the empty setter means assigning false has no effect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        /// <summary>
        /// Always false, and assignments are ignored.
        /// </summary>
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

        /// <summary>
        /// Always the library's default timeout, whatever is assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
    }
}
