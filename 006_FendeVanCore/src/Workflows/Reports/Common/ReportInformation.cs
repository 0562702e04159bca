/*
 * Report settings that the report query fills from the stored report and that PDF generation later
 * reads.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Reports.Common
{
    public class ReportInformation
    {
        public int ReportId { get; set; }
        public ReportType ReportType { get; set; }
        public bool UnderwritingRequirements { get; set; }
        public bool CommissionSummary { get; set; }
        public string DesignedFor { get; set; }
        public int? CommissionOverride { get; set; }
        public ReportDurations? ReportDurations { get; set; }
        /// <summary>
        /// GenerateReportHelper fills a null Language from the current culture before building the
        /// report data.
        /// </summary>
        public Language? Language { get; set; }
        public BusinessCard BusinessCard { get; set; }
        public int? ReportAs { get; set; }
        public List<ReportOptionInformation> ReportOptions { get; set; }
        /// <summary>
        /// PDF generation filters this list without a null check, so it must hold a list, even an
        /// empty one.
        /// </summary>
        public List<AttachedFileInformation> AttachedFiles { get; set; }
        public string ReportNotes { get; set; }
    }
}
