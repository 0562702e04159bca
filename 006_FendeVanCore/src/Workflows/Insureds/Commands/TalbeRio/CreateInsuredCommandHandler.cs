/*
 * Adds an insured to an existing policy and reports the result. The handler loads the policy and
 * has the helper build the insured from the command's values or from defaults. It links the
 * insured to the policy's annuity, marks it spouse or joint when the policy already has insureds,
 * and flags the policy's calculation results as stale. All of this is saved in one
 * SaveChangesAsync call, after which the insured is re-read through the mediator for the response.
 * Two notifications then announce the added insured and the changed policy field.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.TalbeRio
{
    [Bind("TalbeRio")]
    public class CreateInsuredCommandHandler : IAsyncRequestHandler<CreateInsuredCommand, CreateInsuredCommandResponse>
    {
        private readonly ICreateInsuredCommandHandlerHelper _createInsuredCommandHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        public CreateInsuredCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, ICreateInsuredCommandHandlerHelper createInsuredCommandHandlerHelper)
        {
            _createInsuredCommandHandlerHelper = createInsuredCommandHandlerHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }
        
        /// <summary>
        /// Virtual, letting a proxy-based interceptor such as Logging override and wrap the method.
        /// </summary>
        [Logging]
        public virtual async Task<CreateInsuredCommandResponse> HandleAsync(CreateInsuredCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == command.PolicyId);

            var createInsuredResponse = new CreateInsuredCommandResponse();

            // A missing policy ends the request with an error message, and nothing is added or
            // saved.
            if (policy == null)
            {
                createInsuredResponse.Messages.Add(new Message("ErrorSavingInsuredEntity", MessageSeverity.Error, "NullPolicyProduct"));
                return createInsuredResponse;
            }

            // A supplied insured is built synchronously from its values; otherwise the helper's
            // asynchronous default builder is awaited.
            var insured = command.Insured != null ? 
                _createInsuredCommandHandlerHelper.CreateInsuredWithValues(command.Insured, policy) :
                await _createInsuredCommandHandlerHelper.CreateInsuredWithDefaultValues(policy, true);
            dbContext.Insureds.Add(insured);
            // The policy needs at least one annuity with its PolicyId, since AnnuityId is read
            // below without a null check.
            var annuity = policy.Annuities.FirstOrDefault(c => c.PolicyId == policy.PolicyId);//It currently assumes single income life. Just knows income producing annuity and creates one insured annuity

            var insuredAnnuity = new InsuredAnnuity()
            {
                AnnuityId = annuity.AnnuityId,
                Insured = insured
            };
            dbContext.InsuredAnnuities.Add(insuredAnnuity);

            // RRIF and RRSP-to-RRIF annuities make the added insured a spouse, and every other
            // plan type makes it joint. When Any() is false, the type set by the helper is left
            // unchanged.
            if (policy.Insureds.Any())//if more than one insured means it is joint, if the product is rrif or rrsp-to-rrif then the there is an anticipation the second insured will be a spouse
            {
                if (annuity.PlanType == AnnuityPlanType.RRSPToRRIF || annuity.PlanType == AnnuityPlanType.RRIF)
                {
                    insured.InsuredType = InsuredType.Spouse;
                }
                else
                {
                    insured.InsuredType = InsuredType.Joint;
                }
            }

            // Needs insured.Policy to be set; the flag value is passed on to listeners in the
            // second notification below.
            insured.Policy.CalcResultsAreUpToDate = false;

            // Saving before the query lets the insured's generated id be read for the query and
            // both notifications.
            await dbContext.SaveChangesAsync();

            var insuredResponse = await _mediator.RequestAsync(new InsuredQuery
            {
                InsuredId = insured.InsuredId 
            });

            // A failed re-read still leaves the insured saved. The response then carries only an
            // error message, and the notifications below are still sent.
            if (!insuredResponse.HasQueryError())
            {
                createInsuredResponse.Insured = insuredResponse.Data.Insured;
                createInsuredResponse.InsuredIndex = policy.InsuredsCounter;
            }
            else
            {
                createInsuredResponse.Messages.Add(new Message("ErrorQueryingInsuredEntity", MessageSeverity.Error, "NoEntityFound"));
            }

            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                ActionType = command.ActionType,
                EntityType = EntityType.Insured,
                PortfolioId = policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = insured.InsuredId,
                EntityAddRemoveType = EntityAddRemoveType.Added,
                Entity = insured,
                AdjustmentMessages = new List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>(),
                PolicyId = policy.PolicyId
            });

            // Reports the stale-results flag, false at this point, with the NoValidationRequired
            // action type.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = insured.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = insured.Policy.CalcResultsAreUpToDate,
                ModelFieldName = "CalcResultsAreUpToDate",
                ConnectionId = command.ConnectionId,
                Policy = insured.Policy,
                ActionType = CommandActionType.NoValidationRequired
            });

            return createInsuredResponse;
        }
    }
}
