/*
 * Turns a premium offset Transaction into PremiumOffsetInformation through AutoMapper's static
 * Mapper, so the result depends wholly on the mapping registered for that pair of types; the
 * method awaits nothing, so the returned task is already complete.
 */
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PremiumOffset.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PremiumOffset.Helpers
{
    [Bind]
    public class MapPremiumOffsetInformationHelper : IMapPremiumOffsetInformationHelper
    {
        public async Task<PremiumOffsetInformation> Map(Transaction premiumOffsetTransactionEntity, int? policyId = null)
        {
            var premiumOffsetInformation = Mapper.Map<Transaction, PremiumOffsetInformation>(premiumOffsetTransactionEntity);

            return premiumOffsetInformation;
        }
    }
}
