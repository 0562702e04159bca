using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Queries
{
	/// <summary>
	/// Asks for the participants of one portfolio, with the owner flags derived from them.
	/// </summary>
	public class IPAParticipantsExQuery : IAsyncRequest<IPAParticipantsExQueryResponse>
	{
		public int PortfolioId { get; set; }
	}
}
