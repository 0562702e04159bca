/*
 * Builds the current policy context for the "Illustration" binding target by reading the portfolio
 * id, product code and product group code from the current-information service.
 */
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Workflows.CurrentInformation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.CurrentInformation.Helpers;

namespace FendeVan.Core.Workflows.CurrentInformation.Helpers
{
    [Bind(target: "Illustration")]
    public class PolicyContextInformationHelper : IContextInformationHelper
    {
        private readonly ICurrentInformationService _currentInformationService;

        public PolicyContextInformationHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

        public IContextInformation GetCurrentContextInformation()
        {
            // Each call reads the service three times and returns a new object; PolicyId and
            // PolicyProductType are left unset on this path.
            return new PolicyContextInformation
            {
                PortfolioId = _currentInformationService.GetPortfolioId(),
                PolicyProductCode = _currentInformationService.GetProductCode(),
                PolicyProductGroupCode = _currentInformationService.GetPolicyProductGroupCode()
            };
        }
    }
}
