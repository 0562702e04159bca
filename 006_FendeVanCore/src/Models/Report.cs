using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Infrastructure.AttributeMapping;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// ORM class for the Report entity
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Only Metadata starts as a list. ReportOptions and AttachedFiles stay null until they are
        /// assigned or loaded.
        /// </summary>
        public Report()
        {
            Metadata = new List<ReportMetadata>();
        }

        /// <summary>
        /// The Report Id
        /// </summary>
        /// <value>The report identifier.</value>
        [DataMap("ReportId")]
        public int ReportId { get; set; }

        /// <summary>
        /// The policy Id if report for a policy
        /// </summary>
        /// <value>The policy identifier.</value>
        [DataMap("PolicyId", nullable: true)]
        [DisplayName("Policy Number")]
        public int? PolicyId { get; set; }

        /// <summary>
        /// The Portfolio Id
        /// </summary>
        /// <value>The portfolio identifier.</value>
        [DataMap("PortfolioId", nullable: true)]
        [DisplayName("Portfolio Id")]
        public int? PortfolioId { get; set; }

        /// <summary>
        /// If underwriting requirements should be included in report
        /// </summary>
        /// <value><c>true</c> if [underwriting requirements]; otherwise, <c>false</c></value>
        [DataMap("UnderwritingRequirements")]
        public bool UnderwritingRequirements { get; set; }

        /// <summary>
        /// If commission summary should be included in report
        /// </summary>
        /// <value><c>true</c> if [commission summary]; otherwise, <c>false</c></value>
        [DataMap("CommissionSummary")]
        public bool CommissionSummary { get; set; }

        /// <summary>
        /// What custom text customize the "Designed for" field to
        /// </summary>
        /// <value>The designed for.</value>
        [DataMap("DesignedFor")]
        public string DesignedFor { get; set; }

        /// <summary>
        /// What override to use for the commissions
        /// </summary>
        /// <value>The commission override.</value>
        [DataMap("CommissionOverride")]
        public int? CommissionOverride { get; set; }

        /// <summary>
        /// Report duration override to use for illustration
        /// </summary>
        /// <value>The duration.</value>
        [DataMap("ReportDurations  ")]
        public int? ReportDurations { get; set; }

        /// <summary>
        /// Report language
        /// </summary>
        /// <value>The language</value>
        [DataMap("Language", "int")]
        public Language? Language { get; set; }

        /// <summary>
        /// Free text area for the adding notes into illustration/working proposals
        /// </summary>
        /// <value>The report notes</value>
        [DataMap("ReportNotes")]
        [StringLength(2000,
            ErrorMessageResourceType = typeof (Infrastructure.Resources),
            ErrorMessageResourceName = "StringLengthFieldFormatErrorMessage")]
        public string ReportNotes { get; set; }

        /// <summary>
        /// Nullable and stored as int, so a report may have no type.
        /// </summary>
        [DataMap("ReportType", "int")]
        public ReportType? ReportType { get; set; }

        //Navigation properties

        public virtual Policy Policy { get; set; }

        /// <summary>
        /// PolicyId and PortfolioId are both nullable, so a report can exist without a policy.
        /// </summary>
        public virtual Portfolio Portfolio { get; set; }

        /// <summary>
        /// Options link through ReportReportOption, which holds this report's Value for each
        /// option.
        /// </summary>
        public virtual ICollection<ReportReportOption> ReportOptions { get; set; }

        /// <summary>
        /// Each file carries its own Included flag, so an attached file can still be left out of
        /// the output.
        /// </summary>
        public virtual ICollection<ReportFile> AttachedFiles { get; set; }

        /// <summary>
        /// Del 7453
        /// Current provider invokes migration tool on database opening, we must specify default value here.
        /// In this case, migrator will add this columns with null instead of all-data-deletion. 
        /// </summary>
        public virtual List<ReportMetadata> Metadata { get; set; }
    }
}
