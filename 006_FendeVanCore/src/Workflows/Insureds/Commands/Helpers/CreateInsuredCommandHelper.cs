/*
 * Handles a request to add an insured to a policy and returns what the caller needs to show it. It
 * loads the policy, hands creation to an ICreateInsuredHelper resolved from the kernel, re-reads
 * the saved insured through the query helper, and computes its index from the counter read
 * beforehand. A HelperException from creation becomes a message in the response instead of
 * propagating. Hub notifications go out only after a successful creation.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Commands.Helpers
{
    [Bind]
    public class CreateInsuredCommandHelper : ICreateInsuredCommandHelper
    {
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IInsuredQueryHelper _insuredQueryHelper;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public CreateInsuredCommandHelper(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            IFendeVanKernel fendeVanKernel, IInsuredQueryHelper insuredQueryHelper, IPolicyCountersHelper policyCountersHelper)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _insuredQueryHelper = insuredQueryHelper;
            _policyCountersHelper = policyCountersHelper;
        }

        [LoggingAttribute]
        public async Task<CreateInsuredInformationResponse> CreateInsured(CreateInsuredInformation createInsuredInformation)
        {
            // The same context is passed to the creation helper, so the policy loaded here and the
            // new insured are tracked together.
            IFendeVanDbContext dbContext = _dbContextFactory.Get();
            var createInsuredInformationResponse = new CreateInsuredInformationResponse();

            // A missing policy is not rejected here: the counter falls back to 0, and the creation
            // helpers shown throw HelperException on a null policy, which the catch below turns
            // into a message.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == createInsuredInformation.PolicyId);
            // The counter is read before creation, so the index is one past it. For example, a
            // counter of 2 gives InsuredIndex 3.
            int policyInsuredsCounter = policy == null ? 0 : await _policyCountersHelper.GetInsuredsCounter(policy.PolicyId, dbContext);

            Insured newInsured;
            try
            {
                // The kernel resolves the helper per call, so a product-specific binding such as
                // the TalbeRio variant can take over creation.
                newInsured = await _fendeVanKernel.Get<ICreateInsuredHelper>().Create(policy, dbContext, createInsuredInformation.Insured);

                // A null result returns a response with no insured, no index and no messages, and
                // sends no notifications.
                if (newInsured == null)
                {
                    return createInsuredInformationResponse;
                }

                // The response carries the insured as re-queried by its new id, not the entity
                // built during creation.
                createInsuredInformationResponse.Insured = await _insuredQueryHelper.Get(newInsured.InsuredId);
                createInsuredInformationResponse.InsuredIndex = policyInsuredsCounter + 1;
            }
            catch (HelperException exception)
            {
                // On this path the response has a message but no insured or index, and no
                // notification is sent.
                createInsuredInformationResponse.Messages.Add(exception.ExceptionMessage);
                return createInsuredInformationResponse;
            }
            // This runs outside the try block, so a failure while notifying propagates to the
            // caller even though the insured is already saved.
            await NotifyHub(policy, createInsuredInformation, newInsured);

            return createInsuredInformationResponse;
        }

        /// <summary>
        /// Sends two notifications in order: first that an insured entity was added, then a change
        /// of the policy's CalcResultsAreUpToDate field. Each is awaited before the next.
        /// </summary>
        private async Task NotifyHub(Policy policy, CreateInsuredInformation createInsuredInformation, Insured newInsured)
        {
            await _mediator.NotifyAsync(new Workflows.Common.Notifications.EntityAddedOrRemovedNotification
            {
                ActionType = createInsuredInformation.ActionType,
                EntityType = Core.Infrastructure.Types.Enums.EntityType.Insured,
                PortfolioId = policy.PortfolioId,
                PolicyId = policy.PolicyId,
                ConnectionId = createInsuredInformation.ConnectionId,
                EntityId = newInsured.InsuredId,
                EntityAddRemoveType = Infrastructure.Types.Enums.EntityAddRemoveType.Added,
                Entity = newInsured,
                AdjustmentMessages = new System.Collections.Generic.List<Validation.Common.ValidationMessage>()
            });

            await _mediator.NotifyAsync(new Policies.Notifications.PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = nameof(Policy.CalcResultsAreUpToDate),
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = createInsuredInformation.ConnectionId,
                Policy = policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Add
            });
        }
    }
}
