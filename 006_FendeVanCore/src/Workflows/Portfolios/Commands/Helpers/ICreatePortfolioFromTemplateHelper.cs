/*
 * Declares an awaitable creation step that takes a create-from-template request object and returns
 * the matching response object.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Portfolios.Commands.Common;

namespace FendeVan.Core.Workflows.Portfolios.Commands.Helpers
{
    public interface ICreatePortfolioFromTemplateHelper
    {
        Task<CreatePortfolioFromTemplateResponse> Create(CreatePortfolioFromTemplateRequest createPortfolioFromTemplateRequest);
    }

}
