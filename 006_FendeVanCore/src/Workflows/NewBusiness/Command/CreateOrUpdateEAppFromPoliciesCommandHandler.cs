/*
 * Sends the request through the mediator to either the create or the update e-app command,
 * depending on whether the portfolio already has a portfolio e-app row. The portfolio comes from
 * the command or, failing that, from the first policy's database record. Each branch copies the
 * inner response's data into the combined response. The flag that branch does not set keeps its
 * constructor default of true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateOrUpdateEAppFromPoliciesCommandHandler : IAsyncRequestHandler<CreateOrUpdateEAppFromPoliciesCommand, CreateOrUpdateEAppFromPoliciesCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        public CreateOrUpdateEAppFromPoliciesCommandHandler(IMediator mediator, IFendeVanDbContextFactory fendeVanDbContextFactory)
        {
            _mediator = mediator;
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
        }
        [Logging]
        virtual public async Task<CreateOrUpdateEAppFromPoliciesCommandResponse> HandleAsync(
            CreateOrUpdateEAppFromPoliciesCommand command)
        {
            // Only the first policy is used to look up the portfolio; an empty PolicyIds list
            // makes First() throw here.
            var policyId = command.PolicyIds.First();
            var commonDbContext = _fendeVanDbContextFactory.Get<ICommonDbContext>();
            // An explicit PortfolioId wins; otherwise the first policy must exist in Policies, or
            // First throws.
            var portfolioId = command.PortfolioId ?? commonDbContext.Policies.First(po => po.PolicyId == policyId).PortfolioId;
            // Any matching portfolio e-app row sends the request down the update path, where
            // PersistEapp is not passed on.
            var portfolioEApp = commonDbContext.PortfolioEApps.FirstOrDefault(po => po.PortfolioId == portfolioId);
            if (portfolioEApp != null)
            {
                return await UpdateEAppFromPolicies(command.PolicyIds, portfolioId);
            }
            return await CreateEAppFromPolicies(command.PolicyIds, portfolioId, command.PersistEapp);
        }
        private async Task<CreateOrUpdateEAppFromPoliciesCommandResponse> CreateEAppFromPolicies(
            List<int> policyIds, int portfolioId, bool persistEapp)
        {
            // PersistEapp only reaches the inner command on this create path.
            var response = await _mediator.RequestAsync(new CreateEAppFromPoliciesCommand
            { PolicyIds = policyIds, PortfolioId = portfolioId, PersistEapp = persistEapp });
            // IsEAppUnlocked is not copied here and stays true from the constructor.
            var createEAppFromPoliciesCommandResponse = new CreateOrUpdateEAppFromPoliciesCommandResponse
            {
                EAppId = response.Data.EAppId,
                IsIllustrationValid = response.Data.IsIllustrationValid
            };
            return createEAppFromPoliciesCommandResponse;
        }
        private async Task<CreateOrUpdateEAppFromPoliciesCommandResponse> UpdateEAppFromPolicies(List<int> policyIds, int portfolioId)
        {
            var response = await _mediator.RequestAsync(new UpdateEAppFromPoliciesCommand
            { PolicyIds = policyIds, PortfolioId = portfolioId });
            // Only EAppId and IsEAppUnlocked are copied; IsIllustrationValid keeps its constructor
            // default of true.
            return new CreateOrUpdateEAppFromPoliciesCommandResponse
            {
                EAppId = response.Data.EAppId,
                IsEAppUnlocked = response.Data.IsEAppUnlocked
            };
        }
    }    
}
