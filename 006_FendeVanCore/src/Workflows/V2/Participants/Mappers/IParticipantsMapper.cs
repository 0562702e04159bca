using FendeVan.Core.Models;
using FendeVan.Core.Workflows.V2.Participants.Common;

namespace FendeVan.Core.Workflows.V2.Participants.Mappers
{
    /// <summary>
    /// Defines a set of methods that helps with map participants
    /// </summary>
    public interface IParticipantsMapper
    {
        /// <summary>
        /// Maps participant entity to a participant information
        /// </summary>
        ParticipantInformation MapToParticipantInformation(Participant participantEntity);

        /// <summary>
        /// Maps participant information to a participant entity 
        /// </summary>
        Participant MapToParticipant(ParticipantInformation participantInformation);
    }
}
