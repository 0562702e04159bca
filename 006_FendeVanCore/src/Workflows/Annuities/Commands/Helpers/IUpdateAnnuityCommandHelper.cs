/*
 * Runs an update-annuity command asynchronously, returning a common CommandResponse.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Annuities.Commands.Helpers
{
    public interface IUpdateAnnuityCommandHelper
    {
        Task<CommandResponse> UpdateAnnuity(UpdateAnnuityCommand command);
    }
}
