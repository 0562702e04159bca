/*
 * Shapes an async ShortBus request and its response. The request carries card details, optional
 * portfolio and policy ids, a new-or-existing flag and a connection id. The response adds a card
 * id and two flags to the inherited validation result.
 */
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.BusinessCards.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
	public class SaveBusinessCardCommand : IAsyncRequest<SaveBusinessCardCommandResponse>
	{
		public int? PortfolioId { get; set; }

		public int? PolicyId { get; set; }

		public bool IsNew { get; set; }

		public string ConnectionId { get; set; }

		public BusinessCardInformation BusinessCardInformation { get; set; }
	}

	public class SaveBusinessCardCommandResponse : CommandResponseWithValidation
	{
		public int BusinessCardId { get; set; }

		public bool IsValid { get; set; }

		public bool IsNew { get; set; }
	}
}
