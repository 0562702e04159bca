/*
 * Join row holding the value one report uses for one report option. ReportId and ReportOptionId
 * back the Report and ReportOption navigations, and Value is text whatever the option's field type
 * is.
 */
using FendeVan.Core.Infrastructure.AttributeMapping;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// ORM class for the ReportReportOption entity
    /// </summary>
    public class ReportReportOption
    {
        [DataMap("ReportReportOptionId")]
        public int ReportReportOptionId { get; set; }
        
        [DataMap("ReportId")]
        public int ReportId { get; set; }

        [DataMap("ReportOptionId")]
        public int ReportOptionId { get; set; }

        [DataMap("Value")]
        public string Value { get; set; }

        // Navigation properties
        public virtual Report Report { get; set; }

        public virtual ReportOption ReportOption { get; set; }
    }
}
