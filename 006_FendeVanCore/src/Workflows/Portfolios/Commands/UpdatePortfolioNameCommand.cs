/*
 * Request to rename a saved portfolio, answered with validation messages only.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class UpdatePortfolioNameCommand : IAsyncRequest<CommandResponseWithValidation>
    {
        public string Name { get; set; }

        public int PortfolioId { get; set; }
    }
}
