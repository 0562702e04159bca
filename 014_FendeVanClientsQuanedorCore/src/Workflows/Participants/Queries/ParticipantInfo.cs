/*
 * Extends ParticipantInformation with an optional UnderwritingClassType value that stays null
 * unless set.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Queries
{
	public class ParticipantInfo : ParticipantInformation
	{
		public UnderwritingClassType? UwClass{ get; set; }
	}
}
