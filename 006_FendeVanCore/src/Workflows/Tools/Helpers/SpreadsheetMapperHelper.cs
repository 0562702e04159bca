/*
 * Supplies spreadsheet labels for calculation-tool output items. It builds resource keys from a
 * data item's scenario and header keys. It also builds a header caption from the item's linked
 * entity: an insured's full name, or a localized coverage label with the coverage's index. The
 * class is bound under a named binding, so it is resolved by that name rather than as the default
 * implementation.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Spreadsheets.Helpers;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System;
using System.Globalization;

namespace FendeVan.Core.Workflows.Tools.Helpers
{
    [Bind("CalcTool_SpreadsheetMapperHelper")]
    public class SpreadsheetMapperHelper : ISpreadsheetMapperHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IInsuredFullNameHelper _insuredFullNameHelper;
        public SpreadsheetMapperHelper(
            IInsuredFullNameHelper insuredFullNameHelper,
            IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
            _insuredFullNameHelper = insuredFullNameHelper;
        }

        public string GetResourceKeyFromDataItem(DataItem dataItem)
        {
            // The label key wins over the header key; a scenario is prefixed with an underscore.
            // For example, Scenario "A", HeaderLabelKey null, HeaderKey "CV" gives "A_CV".
            return dataItem.Scenario == null ? dataItem.HeaderLabelKey ?? dataItem.HeaderKey : $"{dataItem.Scenario}_{dataItem.HeaderLabelKey ?? dataItem.HeaderKey}";
        }

        public string GetColumnFormatValueFromType(Type source, string columnKey)
        {
            return string.Empty;
        }

        public string GetHeaderInformationFromDataItem(DataItem dataItem)
        {
            // Items not tied to an entity get an empty header.
            if (!dataItem.EntityId.HasValue)
            {
                return string.Empty;
            }

            // Unknown EntityType values fall to the default branch.
            switch (dataItem.EntityType)
            {
                case EntityType.Insured:
                    return _insuredFullNameHelper.GetFullName(dataItem.EntityId.Value);
                case EntityType.Coverage:
                    // The index helper is resolved from the kernel on each coverage lookup, not
                    // held as a field.
                    int coverageOrd = _fendeVanKernel.Get<IIndexOfCoverageHelper>().GetCoverageIndex(dataItem.EntityId.Value);
                    // The index is formatted with the invariant culture, so the number's text does
                    // not depend on the UI culture; only the coverage word is localized.
                    return $"{EntityType.Coverage.ToLocalizedString()} {coverageOrd.ToString(CultureInfo.InvariantCulture)}";
                default:
                    return string.Empty;
            }
        }
    }
}
