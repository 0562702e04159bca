/*
 * Empty result type for AddPortfolioOpeningCommand; it carries no data.
 */
namespace FendeVan.Core.Workflows.Portfolios.Commands
{
	public class AddPortfolioOpeningCommandResponse
	{
        
    }
}
