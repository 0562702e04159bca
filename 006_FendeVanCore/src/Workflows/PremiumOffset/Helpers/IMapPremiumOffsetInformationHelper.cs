/*
 * Declares an awaitable mapping of a premium-offset Transaction entity to
 * PremiumOffsetInformation; the optional policy id defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PremiumOffset.Common;

namespace FendeVan.Core.Workflows.PremiumOffset.Helpers
{
    public interface IMapPremiumOffsetInformationHelper
    {
        Task<PremiumOffsetInformation> Map(Transaction premiumOffsetTransactionEntity,
            int? policyId = null);
    }
}
