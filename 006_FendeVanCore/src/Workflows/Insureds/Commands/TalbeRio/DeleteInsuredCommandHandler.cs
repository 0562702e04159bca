/*
 * Deletes one insured from a policy in the TalbeRio schema and tells listeners about it. Each
 * handler method loads the insured and sends a cascade delete command through the mediator. If the
 * cascade reports an error, the method stops with the cascade's messages. Otherwise it
 * bulk-deletes the insured row and has the delete helper clean up the insured's participant. It
 * then marks the policy's calculation results as out of date, saves the context, and publishes a
 * removal notification followed by a policy field change notification. All of these steps share
 * one database context taken from the factory.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.ShortBus;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using Z.EntityFramework.Plus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Insureds.Commands.TalbeRio
{
    /// <summary>
    /// Removes one insured from a policy in the TalbeRio schema, with an async and a sync path that
    /// follow the same steps in the same order.
    /// </summary>
    [Bind("TalbeRio")]
    public class DeleteInsuredCommandHandler : IAsyncRequestHandler<DeleteInsuredCommand, CommandResponse>, IRequestHandler<DeleteInsuredCommand, CommandResponse>
    {
        /// <summary>
        /// Injected collaborators. The helper cleans up the participant, the factory supplies the
        /// schema context, the mediator carries the cascade command and both notifications, and the
        /// kernel resolves the calculation flag helper when it is needed.
        /// </summary>
        private readonly IDeleteInsuredHelper _deleteInsuredCommandHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public DeleteInsuredCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IDeleteInsuredHelper deleteInsuredCommandHandlerHelper, 
            IFendeVanKernel fendeVanKernel,
            IPolicyCountersHelper policyCountersHelper)
        {
            _deleteInsuredCommandHandlerHelper = deleteInsuredCommandHandlerHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _policyCountersHelper = policyCountersHelper;
        }


        [Logging]
        public async Task<CommandResponse> HandleAsync(DeleteInsuredCommand command)
        {
            var commandResponse = new CommandResponse();

            // The cleanup helper, the flag update and the final save all work against this one
            // context.
            var dbContext = _dbContextFactory.Get(SchemaName.TalbeRio);
            var insuredToDelete = await dbContext.Insureds.FirstOrDefaultAsync(i => i.InsuredId == command.InsuredId);
            
            // A missing insured is reported as an error message, not an exception, and nothing is
            // sent, deleted or saved.
            if (insuredToDelete == null)
            {
                commandResponse.Messages.Add(new Message("ErrorDeletingInsured", MessageSeverity.Error, "NoInsuredToDelete"));
                return commandResponse;
            }

            // The policy is read through the navigation property before the insured row is
            // removed, because its ids are still needed for the cascade command and for both
            // notifications.
            var policy = insuredToDelete.Policy;

            var deleteInsuredCascadeCommand = new DeleteInsuredCascadeCommand
            {
                PolicyId = policy.PolicyId,
                InsuredId = command.InsuredId,
                ConnectionId = command.ConnectionId
            };

            var deleteInsuredCascadeResponse =
                await _mediator.RequestAsync<CommandResponse>(deleteInsuredCascadeCommand);

            // Cascade messages are copied only when the cascade response reports an error, so the
            // messages of a successful cascade are not passed on.
            if (deleteInsuredCascadeResponse.HasError())
            {
                commandResponse.Messages.AddRange(deleteInsuredCascadeResponse.Data.Messages);
            }

            // The response starts empty, so only cascade messages can be in it here. It returns
            // before deleting anything if any of those messages is an error; non-error messages
            // stay in the response and the delete goes ahead.
            if (commandResponse.Messages.ContainsMessageSeverity(MessageSeverity.Error))
            {
                return commandResponse;
            }

            // The participant id is read from the loaded entity before its row is deleted, so the
            // cleanup helper knows which participant to handle.
            var participantId = insuredToDelete.ParticipantId;

            // This Z.EntityFramework.Plus batch delete runs directly against the database,
            // bypassing the change tracker, so the row is gone before SaveChangesAsync is called.
            await dbContext.Insureds.Where(i => i.InsuredId == insuredToDelete.InsuredId).DeleteAsync();
            
            await _deleteInsuredCommandHandlerHelper.CleanUpRelatedParticipant(dbContext, participantId);

            // The helper returns the policy it updated, and that instance supplies the flag value
            // and the ids for the notifications below.
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);

            // If this save throws, neither notification is published.
            await dbContext.SaveChangesAsync(false);

            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                ActionType = CommandActionType.Delete,
                EntityType = Infrastructure.Types.Enums.EntityType.Insured,
                PortfolioId = policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = command.InsuredId,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                PolicyId = policy.PolicyId
            });
            
            // This notification carries the policy's flag value after the update, together with
            // the policy itself.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = nameof(Policy.CalcResultsAreUpToDate),
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.Update
            });
            
            return commandResponse;
        }

        [Logging]
        public CommandResponse Handle(DeleteInsuredCommand command)
        {
            // Each step mirrors HandleAsync with blocking calls.
            var commandResponse = new CommandResponse();

            var dbContext = _dbContextFactory.Get(SchemaName.TalbeRio);
            var insuredToDelete = dbContext.Insureds.FirstOrDefault(i => i.InsuredId == command.InsuredId);

            if (insuredToDelete == null)
            {
                commandResponse.Messages.Add(new Message("ErrorDeletingInsured", MessageSeverity.Error, "NoInsuredToDelete"));
                return commandResponse;
            }

            var policy = insuredToDelete.Policy;

            var deleteInsuredCascadeCommand = new DeleteInsuredCascadeCommand
            {
                PolicyId = policy.PolicyId,
                InsuredId = command.InsuredId,
                ConnectionId = command.ConnectionId
            };
            // Reading Result blocks until the cascade finishes; an exception from the cascade
            // surfaces here wrapped in an AggregateException.
            var deleteInsuredCascadeResponse =
                _mediator.RequestAsync(deleteInsuredCascadeCommand).Result;

            if (deleteInsuredCascadeResponse.HasError())
            {
                commandResponse.Messages.AddRange(deleteInsuredCascadeResponse.Data.Messages);
            }

            if (commandResponse.Messages.ContainsMessageSeverity(MessageSeverity.Error))
            {
                return commandResponse;
            }

            var participantId = insuredToDelete.ParticipantId;

            dbContext.Insureds.Where(i => i.InsuredId == insuredToDelete.InsuredId).Delete();
            
            _deleteInsuredCommandHandlerHelper.CleanUpRelatedParticipantSync(dbContext, participantId);

            policy = SetCalcResultsAreUpToDate(policy, false, dbContext);

            dbContext.SaveChanges(false);

            _mediator.Notify(new EntityAddedOrRemovedNotification
            {
                ActionType = CommandActionType.Delete,
                EntityType = Infrastructure.Types.Enums.EntityType.Insured,
                PortfolioId = policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = command.InsuredId,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                PolicyId = policy.PolicyId
            });

            _mediator.Notify(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = nameof(Policy.CalcResultsAreUpToDate),
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.Update
            });

            return commandResponse;
        }
        
        /// <summary>
        /// Resolves the flag helper from the kernel on each call and returns the policy the helper
        /// hands back, which callers assign back to their policy variable.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }

        private Policy SetCalcResultsAreUpToDate(Policy policy,
            bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDate(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
