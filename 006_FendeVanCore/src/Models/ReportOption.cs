/*
 * Defines one configurable report option by key, field type, editability, optional default and
 * sort order. The option is scoped by product group code, product code, report type and product
 * type. Values for a given report live in ReportReportOption rows that point here.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.NetworkInformation;
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// ReportOption Model class
    /// </summary>
    public class ReportOption
    {
        [DataMap("ReportOptionId")]
        public int ReportOptionId { get; set; }

        [DataMap("ReportOptionKey")]
        [Required]
        public string ReportOptionKey { get; set; }

        [DataMap("ReportOptionType")]
        [Required]
        public FieldType ReportOptionType { get; set; }

        [DataMap("IsEditable")]
        [Required]
        public bool IsEditable { get; set; }

        /// <summary>
        /// Stored as text, whatever ReportOptionType says.
        /// </summary>
        [DataMap("DefaultValue")]
        public string DefaultValue { get; set; }

        [DataMap("SortOrder")]
        public int? SortOrder { get; set; }

        /// <summary>
        /// The type is nullable but the field is Required, so null fails validation. The named
        /// DataMap arguments mark it nullable with data type int.
        /// </summary>
        [DataMap("PolicyProductGroupCode", nullable: true, dataType: "int")]
        [Required]
        public PolicyProductGroupCode? PolicyProductGroupCode { get; set; }

        [DataMap("PolicyProductCode")]
        [Required]
        public string PolicyProductCode { get; set; }

        /// <summary>
        /// Also nullable yet Required, as is PolicyProductType below.
        /// </summary>
        [DataMap("ReportOptionReportType")]
        [Required]
        public ReportOptionReportType? ReportOptionReportType { get; set; }

        [DataMap("PolicyProductType")]
        [Required]
        public PolicyProductType? PolicyProductType { get; set; }
    }
}
