/*
 * Carries a parent portfolio id, a policy id and client information as an asynchronous ShortBus
 * request answered with a CreatePolicyFromTemplateCommandResponse.
 */
using FendeVan.Core.Workflows.Portfolios.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class CreatePolicyFromTemplateCommand : IAsyncRequest<CreatePolicyFromTemplateCommandResponse>
    {
        public int ParentPortfolioId { get; set; }
        public int PolicyId { get; set; }
        public ClientInformation ClientInformation { get; set; }
    }
}
