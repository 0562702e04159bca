/*
 * Request to create a portfolio; it takes all its data from CreatePortfolioInformation and adds no
 * members of its own.
 */
using FendeVan.Core.Workflows.Portfolios.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class CreatePortfolioCommand : CreatePortfolioInformation, IAsyncRequest<CreatePortfolioCommandResponse>
    {                
    }
}
