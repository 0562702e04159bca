using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    /// <summary>
    /// Removes participants left orphaned after an insured is deleted. A participant still linked
    /// to another insured is kept.
    /// </summary>
    public interface IDeleteInsuredHelper
    {

        /// <summary>
        /// This method is used to clean up the Participants that were associated to the just deleted Insured and that don't have relationships with any other Insured.
        /// </summary>
        /// <param name="dbContext">Indicates the DbContext.</param>
        /// <param name="participantId">Indicates the Id of the Participant to delete.</param>
        /// <returns></returns>
        Task CleanUpRelatedParticipant(IFendeVanDbContext dbContext, int participantId);

        /// <summary>
        /// This method is used to clean up the Participants that were associated to the just deleted Insured and that don't have relationships with any other Insured.
        /// </summary>
        /// <param name="dbContext">Indicates the DbContext.</param>
        /// <param name="participantId">Indicates the Id of the Participant to delete.</param>
        /// <returns></returns>
        void CleanUpRelatedParticipantSync(IFendeVanDbContext dbContext, int participantId);


    }
}
