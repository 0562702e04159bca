/*
 * Fetches the business card information for a policy, by its id, asynchronously.
 */
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.BusinessCards.Common;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.BusinessCards.Helpers
{
    public interface IGetBusinessCardHelper
    {
        Task<BusinessCardInformation> GetBusinessCard(int policyId);
    }
}
