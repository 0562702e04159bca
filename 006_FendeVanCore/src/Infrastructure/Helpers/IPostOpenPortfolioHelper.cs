/*
 * Declares one asynchronous hook, TriggerLogic, taking a policy identifier and a db context.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Infrastructure.Helpers
{
    public interface IPostOpenPortfolioHelper
    {
        Task TriggerLogic(int policyId, IFendeVanDbContext dbContext);
    }
}
