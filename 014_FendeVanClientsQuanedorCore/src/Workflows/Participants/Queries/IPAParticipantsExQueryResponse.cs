/*
 * Result of the participant query: the ordered participant list plus two flags computed from the
 * count of entries whose IsOwner is true.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Queries
{
	public class IPAParticipantsExQueryResponse
	{
		public List<ParticipantInformation> Participants
		{
			get;
			set;
		}

		public bool OwnerMaxReached
		{
			get;
			set;
		}

		public bool OwnerMinReached
		{
			get;
			set;
		}
	}
}
