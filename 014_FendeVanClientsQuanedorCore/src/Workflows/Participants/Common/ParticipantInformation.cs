/*
 * Holds one participant's identity, portfolio and ownership data, as filled in by the participant
 * queries.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Common
{
	public class ParticipantInformation
	{
		public int ParticipantId { get; set; }
		public int PortefolioId { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		/// <summary>
		/// HandleAsync fills this from the participant's MiddleName.
		/// </summary>
		public string Initiale { get; set; }
		public int? Age { get; set; }
		public System.DateTime? BirthDate { get; set; }
		public bool? IsOwner { get; set; }
		public int? InsuredId { get; set; }
	}
}
