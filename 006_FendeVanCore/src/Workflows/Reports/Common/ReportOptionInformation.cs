/*
 * One option of a report; the TalbeRio report query sets Value true only when the stored text
 * equals "true" in any letter case.
 */
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Reports.Common
{
    public class ReportOptionInformation
    {
        public int ReportOptionId { get; set; }
        public string ReportOptionKey { get; set; }
        public FieldType ReportOptionType { get; set; }
        public bool IsEditable { get; set; }
        public string DefaultValue { get; set; }
        public int? SortOrder { get; set; }
        public bool Value { get; set; }
    }
}
