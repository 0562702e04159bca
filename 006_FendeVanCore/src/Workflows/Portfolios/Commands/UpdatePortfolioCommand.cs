/*
 * Request to change one portfolio field, naming the portfolio and a new name alongside
 * BaseUpdateCommand's fields.
 */
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
	public class UpdatePortfolioCommand : BaseUpdateCommand, IAsyncRequest<CommandResponse>
	{
		public string Name { get; set; }

		public int PortfolioId { get; set; }
	}
}
