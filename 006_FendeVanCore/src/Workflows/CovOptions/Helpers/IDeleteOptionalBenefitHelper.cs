/*
 * Deletes an optional benefit by coverage id and returns a Coverage; the context defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    public interface IDeleteOptionalBenefitHelper
    {
        Task<Coverage> DeleteOptionalBenefit(int coverageId, IFendeVanDbContext dbContext = null);
    }
}
