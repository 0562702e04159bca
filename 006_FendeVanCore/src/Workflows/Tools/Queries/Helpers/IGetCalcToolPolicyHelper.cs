/*
 * Resolves calc tool policy information to an integer result; the database context is optional and
 * defaults to null.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Tools.Common;

namespace FendeVan.Core.Workflows.Tools.Queries.Helpers
{
    public interface IGetCalcToolPolicyHelper
    {
        Task<int> Get(CalcToolPolicyInformation information, IFendeVanDbContext dbContext = null);
    }
}
