/*
 * Declares an awaitable copy of participants from a source policy in one database context to an
 * inserted policy in another; preserveIdentity defaults to true.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    public interface IDuplicateParticipantHelper
    {
        Task Duplicate(IFendeVanDbContext sourceDbContext, IFendeVanDbContext destDbContext, Policy sourcePolicy, Policy insertedPolicy, bool preserveIdentity = true);
    }
}
