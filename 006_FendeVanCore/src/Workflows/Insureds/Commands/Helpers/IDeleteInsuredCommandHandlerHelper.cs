/*
 * Contract for a cleanup step on a participant, run through a database context the caller passes
 * in.
 */
using System.Data.Entity;
using System.Net.Http;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    public interface IDeleteInsuredCommandHandlerHelper
    {
        Task CleanUpRelatedParticipant(IFendeVanDbContext dbContext, int participantId);
    }
}
