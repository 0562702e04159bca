/*
 * Turns coverage product codes into localized labels read from the Labels resources, keyed by the
 * code's integer value. When no resource matches, the enum name is returned instead.
 * GetDescription forwards a CovOptionsInfo's ProductCode.
 */
#region Usings

using FendeVan.Clients.Quanedor.Core.Workflows.CovOptions.Queries;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Models.Constants;

#endregion

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper.Helpers.Mapping
{
    public static class OptionalBenefitMapping
    {
        public static string GetDescription(this CovOptionsInfo covOption)
        {
            return GetDescriptionGarantie(covOption.ProductCode);
        }

        public static string GetDescriptionGarantie(this CoverageProductCode productCode)
        {
            return Labels.ResourceManager.GetString($"garantie.{(int)productCode}.info") ?? productCode.ToString();
        }

        public static string ObtenirDescriptionOption(CoverageProductCode ProductCode)
        {
            // Same lookup with the "option." prefix instead of "garantie.", so a code whose value
            // is 7 reads "option.7.info".
            return Labels.ResourceManager.GetString($"option.{(int)ProductCode}.info") ?? ProductCode.ToString();
        }
    }
}
