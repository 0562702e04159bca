#region Usings

using System;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Infrastructure.Types.Enums;
using FieldType = FendeVan.Core.Infrastructure.Types.Enums.FieldType;

#endregion

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping
{
    public static class ReportMapping
    {
        /// <summary>
        /// Converts a form option key into a ReportOption. The match is exact and case-sensitive,
        /// and unknown keys throw.
        /// </summary>
        public static ReportOption GetReportOptionFieldValue(string reportOptionKey)
        {
            switch (reportOptionKey)
            {
                case "CoverPage":
                    return ReportOption.CoverPage;
                case "CoverageSummary":
                    return ReportOption.CoverageSummary;
                case "CoverageDetails":
                    return ReportOption.CoverageDetails;
                case "ProjectionsFinancieres":
                    return ReportOption.ProjectionsFinancieres;
                case "ProjectionPersonnalisee":
                    return ReportOption.ProjectionPersonnalisee;
                case "ScenarioEvolution":
                    return ReportOption.ScenarioEvolution;
                case "AvisDivulgation":
                    return ReportOption.AvisDivulgation;
                case "RequisSiegeSocial":
                    return ReportOption.RequisSiegeSocial;
                case "IncludeReportNotes":
                    return ReportOption.IncludeReportNotes;
                case "DureeToutes":
                    return ReportOption.DureeToutes;
                case "Duree10et5":
                    return ReportOption.Duree10et5;
                case "Duree5et5":
                    return ReportOption.Duree5et5;
                case "Duree5et10":
                    return ReportOption.Duree5et10;
                case "Duree10et10":
                    return ReportOption.Duree10et10;
                case "CommissionCarriere":
                    return ReportOption.CommissionCarriere;
                case "CommissionAcceleree":
                    return ReportOption.CommissionAcceleree;
                case "CommissionBoni":
                    return ReportOption.CommissionBoni;
                default:
                    throw new Exception($"Unmapped ReportOption key: {reportOptionKey}");
            }
        }

        /// <summary>
        /// Returns the typed value boxed as object. ReportOptionType must match the generic type of
        /// the instance, otherwise the as cast yields null and reading Value throws.
        /// </summary>
        public static object GetReportOptionValue(ReportOptionInformation reportOption)
        {
            switch (reportOption.ReportOptionType)
            {
                case FieldType.Boolean:
                    var boolReportoption = reportOption as ReportOptionInformationValue<bool>;
                    return boolReportoption.Value;

                case FieldType.Decimal:
                // Percentages are stored as decimal, the same as plain decimals.
                case FieldType.Percentage:
                    var decimalReportoption = reportOption as ReportOptionInformationValue<decimal>;
                    return decimalReportoption.Value;

                case FieldType.Int:
                // Monetary values are stored as int, not decimal, so amounts are whole numbers.
                case FieldType.Monetary:
                    var intReportoption = reportOption as ReportOptionInformationValue<int>;
                    return intReportoption.Value;

                case FieldType.String:
                    var stringReportoption = reportOption as ReportOptionInformationValue<string>;
                    return stringReportoption.Value;

                default:
                    throw new Exception("Unmapped ReportOption FieldType");
            }
        }
    }
}
