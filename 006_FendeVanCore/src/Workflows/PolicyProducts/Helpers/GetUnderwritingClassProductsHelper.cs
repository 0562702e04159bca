/*
 * Builds in-memory lists of underwriting class products for a policy product code, chosen by the
 * smoker flag. True gives two smoker entries (Standard, Preferred), false gives three non-smoker
 * entries (Standard, Preferred, PreferredPlus), and null gives all five. Each entry carries the
 * given product code and an identifier that the extension method forms from the smoker flag and
 * the class type. Nothing is read from storage, and every call returns new list instances.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    [Bind]
    public class GetUnderwritingClassProductsHelper : IGetUnderwritingClassProductsHelper
    {
        /// <summary>
        /// Nothing is awaited here. The list is built synchronously and handed back in a completed
        /// task.
        /// </summary>
        public async Task<List<UnderwritingClassProductInfo>> GetUnderwritingClassProducts(string policyProductCode, bool? smoker)
        {
            // A null flag means no smoking status is known, so both groups are returned instead of
            // one.
            if (smoker.HasValue)
            {
                if (smoker.Value == true)
                    return GetSmokerUnderwritingClassProducts(policyProductCode);
                else
                    return GetNonSmokerUnderwritingClassProducts(policyProductCode);
            }
            else
            {
                return GetAllUnderwritingClassProducts(policyProductCode);
            }
        }

       /// <summary>
       /// The smoker group stops at Preferred and has no PreferredPlus entry.
       /// </summary>
       private List<UnderwritingClassProductInfo> GetSmokerUnderwritingClassProducts(string policyProductCode)
        {
            var underwritingClassProducts = new List<UnderwritingClassProductInfo>
            {
                new UnderwritingClassProductInfo
                {
                    // The code is copied as given into every entry; null or empty values are not
                    // checked.
                    PolicyProductCode = policyProductCode,
                    UnderwritingClassProductIdentifier = UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(true, UnderwritingClassType.Standard)
                },
                new UnderwritingClassProductInfo
                {
                    PolicyProductCode = policyProductCode,
                    UnderwritingClassProductIdentifier = UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(true, UnderwritingClassType.Preferred)
                }
            };

            return underwritingClassProducts;
        }

        private List<UnderwritingClassProductInfo> GetNonSmokerUnderwritingClassProducts(string policyProductCode)
        {
            var underwritingClassProducts = new List<UnderwritingClassProductInfo>
            {
                new UnderwritingClassProductInfo
                {
                    PolicyProductCode = policyProductCode,
                    UnderwritingClassProductIdentifier = UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(false, UnderwritingClassType.Standard)
                },
                new UnderwritingClassProductInfo
                {
                    PolicyProductCode = policyProductCode,
                    UnderwritingClassProductIdentifier = UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(false, UnderwritingClassType.Preferred)
                },
                new UnderwritingClassProductInfo
                {
                    PolicyProductCode = policyProductCode,
                    UnderwritingClassProductIdentifier = UnderwritingClassProductExtension.UnderwritingClassProductIdentifier(false, UnderwritingClassType.PreferredPlus)
                }
            };

            return underwritingClassProducts;
        }

        private List<UnderwritingClassProductInfo> GetAllUnderwritingClassProducts(string policyProductCode)
        {
            var underwritingClassProducts = new List<UnderwritingClassProductInfo>();

            // Non-smoker entries are added before smoker ones, so the combined list holds the
            // three non-smoker classes followed by the two smoker classes.
            underwritingClassProducts.AddRange(GetNonSmokerUnderwritingClassProducts(policyProductCode));
            underwritingClassProducts.AddRange(GetSmokerUnderwritingClassProducts(policyProductCode));

            return underwritingClassProducts;
        }
    }
}
