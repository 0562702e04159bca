/*
 * Fetches an agent's default business card by agent id, in contrast to the policy-based business
 * card lookup.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.BusinessCards.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.BusinessCards.Helpers
{
    public interface IGetDefaultBusinessCardHelper
    {
        Task<BusinessCardInformation> GetDefaultBusinessCard(int agentId);
    }
}
