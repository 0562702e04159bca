/*
 * Creates and saves a new IPAPolicyEx policy for a CreatePolicyCommand. The policy is attached to
 * the command's portfolio, or to a portfolio created through the mediator when none is given. That
 * portfolio is then loaded so the product configuration can be looked up for its issue state. The
 * agent's business card supplies the province code, and the mediator's InitializePolicyCommand
 * completes the policy from the client information. The policy is added to the context and saved
 * only after initialization succeeds; otherwise the response carries an error message and no
 * policy.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Portfolios.Queries;
using ShortBus;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using static FendeVan.Shared.Infrastructure.Extensions.ResponseExtensions;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands
{
    public class CreateIPAPolicyExCommandHandler : IAsyncRequestHandler<CreatePolicyCommand, CreatePolicyCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public CreateIPAPolicyExCommandHandler(IMediator mediator, IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<CreatePolicyCommandResponse> HandleAsync(CreatePolicyCommand command)
        {
            CreatePolicyCommandResponse commandResponse = new CreatePolicyCommandResponse();

            IPAPolicyEx policyEntity = new IPAPolicyEx();
            // The same context serves the portfolio read, the business card read and the final
            // save, so the loaded portfolio entity attached to the policy belongs to the context
            // that saves it.
            IFendeVanDbContext dbContext = _dbContextFactory.Get();

            #region Initialisation des éléments de base

            // 1- Si la police n'est pas liée à un dossier existant on en créé un.
            if (command.PortfolioId == null)
            {
                // On passe pas un IssueStateCode car sur un nouveau dossier ou une nouvelle police on ne veut jamais passer ou utiliser un IssueStateCode
                var createPortfolioCommandResponse = await _mediator.RequestThrowAsync(new CreatePortfolioCommand() { ProductCode = command.PolicyProductCode, CreationMode = CaseCreationMode.Server, AgentId = command.AgentId, });
                // The id of the newly created portfolio links the policy to it, so the lookup
                // below finds this portfolio.
                policyEntity.PortfolioId = createPortfolioCommandResponse.Data.Portfolio.PortfolioId;
            }
            else
            {
                policyEntity.PortfolioId = command.PortfolioId.Value;
            }

            // On récupère les informations du dossier
            var portfolioEntity = await dbContext.Portfolios.FirstAsync(p => p.PortfolioId == policyEntity.PortfolioId);

            // The product lookup is keyed by the portfolio's IssueStateCode, which is why the
            // portfolio must be loaded before this step.
            var policyProductQueryResponse = _mediator.RequestThrow(new PolicyProductQuery()
            {
                JurisdictionCode = portfolioEntity.IssueStateCode,
                PolicyProductCode = command.PolicyProductCode
            });

            var policyProductConfiguration = policyProductQueryResponse.Data.GetPolicyProductConfiguration();
            policyEntity.Portfolio = portfolioEntity;
            policyEntity.PolicyProductCode = command.PolicyProductCode;
            // The group code and product type come from the product configuration for the
            // jurisdiction, not from the command.
            policyEntity.PolicyProductGroupCode = policyProductConfiguration.PolicyProductGroupCode;
            policyEntity.PolicyProductType = policyProductConfiguration.PolicyProductType;
            // A new policy starts with no insureds, no coverages, quick compare turned off and an
            // empty report list.
            policyEntity.InsuredsCounter = 0;
            policyEntity.CoveragesCounter = 0;
            policyEntity.QuickCompareEnabled = false;
            policyEntity.Reports = new System.Collections.Generic.List<Report>();


            #endregion

            #region Mise à jour des informations de l'adresse courriel de l'agent
            // FirstAsync throws when the command's agent has no business card.
            BusinessCard agentBusinessCard = await dbContext.BusinessCards.FirstAsync(a => a.AgentId == command.AgentId);
            #endregion

            #region Mise à jour des attributs communs
            // An agent with no province code gets Quebec's code by default. The cast throws if the business
            // card is not an IPABusinessCardEx.
            int codeProv = ((IPABusinessCardEx)agentBusinessCard).IPA_CodeProvince.HasValue ? (int)((IPABusinessCardEx)agentBusinessCard).IPA_CodeProvince : (int)Types.Enums.ProvinceAcordCode.Quebec;
            policyEntity.IPA_CodeProvince = codeProv;

            #endregion
            // The policy is initialized before it is added to the context, and the outcome is read
            // from the result with HasError rather than from an exception.
            var initPolicyResult = await _mediator.RequestAsync(new InitializePolicyCommand() {Policy = policyEntity, ClientInformation = command.ClientInformation});

            if (initPolicyResult.HasError())
            {
                // On failure the response holds only this generic error, its Policy stays null and
                // nothing is added or saved.
                commandResponse.Messages.Add(new Message("PolicyInitialization", MessageSeverity.Error, "InitializePolicyCommandError"));
                return commandResponse;
            }


            #region Mise à jour de la base de données
            dbContext.Policies.Add(policyEntity);
            await dbContext.SaveChangesAsync();
            #endregion

            // The entity that was just saved is returned as the response's Policy.
            commandResponse.Policy = policyEntity;
            return commandResponse;
        }
    }
}
