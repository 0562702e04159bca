/*
 * Reads an optional benefit's premium cost from the illustration calculation results. The
 * coverage's product code picks a calculation key through IGetOptionalBenefitCalcKeyHelper. If a
 * calc keys provider can be resolved, that key becomes a data item header and is read through the
 * base data provider. If not, the key is read directly from the data provider. In both cases the
 * first element of the returned list is taken as the cost. GetOptionalBenefitCost is the non-null
 * entry point and turns a missing cost into 0.
 */
using System.Collections;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Engines.Illustration.Responses.CalcKeysProviders;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    [Bind]
    public class OptionalBenefitCostHelper: IOptionalBenefitCostHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGetOptionalBenefitCalcKeyHelper _getOptionalBenefitCalcKeyHelper;
        
        public OptionalBenefitCostHelper(IFendeVanKernel fendeVanKernel,
            IGetOptionalBenefitCalcKeyHelper getOptionalBenefitCalcKeyHelper)
        {
            _fendeVanKernel = fendeVanKernel;
            _getOptionalBenefitCalcKeyHelper = getOptionalBenefitCalcKeyHelper;
        }

        /// <summary>
        /// The base data provider is resolved here and passed in. A null result from the
        /// calculation becomes 0, so callers never see null.
        /// </summary>
        public async Task<decimal> GetOptionalBenefitCost(int policyId, Coverage optionalBenefit)
        {
            var baseDataProvider = _fendeVanKernel.TryGet<IBaseDataProvider>();
            return (await GetOptionalBenefitCostFromCalcAsync(baseDataProvider, policyId, optionalBenefit)) ?? 0;
        }

        /// <summary>
        /// Gets the optional benefit cost from the calculations
        /// </summary>
        public async Task<decimal?> GetOptionalBenefitCostFromCalcAsync(IBaseDataProvider baseDataProvider,
            int policyId,
            Coverage optionalBenefit)
        {
            // Both providers are resolved with TryGet. The calcKeysProvider null check below picks
            // which of the two read paths is used.
            var dataProvider = _fendeVanKernel.TryGet<IDataProvider>();
            var calcKeysProvider = _fendeVanKernel.TryGet<ICalcKeysProvider>();
            decimal result = 0;
            // returnValue starts at 0, not null. So if the data provider returns no item, the
            // method returns 0.
            decimal? returnValue = result;
            // The WaiverSpecifiedPremium/PartnerProtection branch and the default branch run the
            // same steps. They differ only in variable names.
            switch (optionalBenefit.ProductCode)
            {
                case CoverageProductCode.WaiverSpecifiedPremium:
                case CoverageProductCode.PartnerProtection:
                    // When a calc keys provider exists, the value that TryGetValueFromList writes
                    // to returnValue is returned directly. Whether that call succeeded is not
                    // checked.
                    if (calcKeysProvider != null)
                    {
                        var dataItemHeader =
                            calcKeysProvider.GetDataItemHeader(
                                GetOptionalBenefitCalcKey(optionalBenefit));
                        (await baseDataProvider.GetValueAsync(policyId, dataItemHeader)).TryGetValueFromList(
                            out returnValue);

                        return returnValue;
                    }

                    // The fallback reads the raw calculation key from the data provider and passes
                    // 0 as the third argument.
                    var waiveSpecifiedPremiumValue = await dataProvider.GetValueAsync(policyId,
                        GetOptionalBenefitCalcKey(optionalBenefit),
                        0);
                    if (waiveSpecifiedPremiumValue == null)
                    {
                        return returnValue;
                    }

                    // The value is treated as a list, and its first element is unboxed to
                    // decimal?. For example, a list of 42.10m, 42.10m, … gives 42.10. An element
                    // that is not a boxed decimal or null would make the cast throw.
                    if (waiveSpecifiedPremiumValue.Value != null)
                    {
                        returnValue = (decimal?)((IList)waiveSpecifiedPremiumValue.Value)[0];
                    }
                    break;
                default:
                    if (calcKeysProvider != null)
                    {
                        var dataItemHeader =
                            calcKeysProvider.GetDataItemHeader(
                                GetOptionalBenefitCalcKey(optionalBenefit));
                        (await baseDataProvider.GetValueAsync(policyId, dataItemHeader)).TryGetValueFromList(
                            out returnValue);

                        return returnValue;
                    }

                    // If there is no calc keys provider, the key is read straight from the data
                    // provider.
                    var dataItem = await dataProvider.GetValueAsync(policyId,
                        GetOptionalBenefitCalcKey(optionalBenefit),
                        0);
                    if (dataItem == null)
                    {
                        return returnValue;
                    }

                    // If the item exists but its Value is null, returnValue keeps its starting 0.
                    if (dataItem.Value != null)
                    {
                        returnValue = (decimal?)((IList)dataItem.Value)[0];
                    }
                        break;
            }

            return returnValue;
        }
                
        /// <summary>
        /// Gives null for product codes that have no mapped key, and that null is then passed on to
        /// the providers above.
        /// </summary>
        public string GetOptionalBenefitCalcKey(Coverage optionalBenefit)
        {
            return _getOptionalBenefitCalcKeyHelper.GetOptionalBenefitCalcKey(optionalBenefit.ProductCode);
        }
    }
}
