/*
 * Handles DeleteRateCommand against one Insurance-schema database context that is shared by every
 * step. The delete helper removes the rate, the policy is reloaded and marked as having
 * out-of-date calculation results, and the context is saved before notifications go out. An
 * optional post-delete helper, resolved from the kernel only if bound, runs between the
 * field-changed and entity-removed notifications. A HelperException ends the flow early, with its
 * message in the response and no save or notification from this handler.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Exceptions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    [Bind]
    public class DeleteRateCommandHandler : IAsyncRequestHandler<DeleteRateCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IDeleteRateHelper _deleteRateHelper;

        public DeleteRateCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel, IDeleteRateHelper deleteRateHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _deleteRateHelper = deleteRateHelper;
        }

        public async Task<CommandResponse> HandleAsync(DeleteRateCommand command)
        {
            // This single context is passed to the delete helper, the flag helper and the
            // post-delete helper, and is saved once below.
            var dbContext = _dbContextFactory.Get(SchemaName.Insurance);
            var commandResponse = new CommandResponse();

            //Remove Operation
            try
            {
                await _deleteRateHelper.Delete(command.PolicyId, command.InterestRateId, command.InterestRateType, dbContext);
            }
            catch (HelperException e)
            {
                //Add error message in the warning section of the model
                commandResponse.Messages.Add(e.ExceptionMessage);
                return commandResponse;
            }


            // FirstAsync throws InvalidOperationException if no policy row matches the command's
            // PolicyId.
            var dbPolicy = await dbContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);
            // The Policy returned by the helper replaces dbPolicy, and that instance feeds both
            // notifications and the post-delete helper.
            dbPolicy = await SetCalcResultsAreUpToDateAsync(dbPolicy, false, dbContext);

            // Commits the changes tracked on this context, including the cleared flag, before
            // listeners are told about it.
            await dbContext.SaveChangesAsync();

            await _mediator.NotifyAsync(
            new PolicyFieldChangedNotification
            {
                EntityId = command.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = dbPolicy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = dbPolicy,
                ActionType = CommandActionType.Cancelable,
            });

            // TryGet returns null when nothing is bound for the interface, which makes this step
            // optional.
            var postDeleteRateHelper = _fendeVanKernel.TryGet<IPostDeleteRateHelper>();

            if (postDeleteRateHelper != null)
            {
                await postDeleteRateHelper.TriggerLogic(dbContext, dbPolicy);
            }

            // EntityId comes from the command's InterestRateId rather than from a loaded rate
            // entity.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification()
            {
                ActionType = CommandActionType.Confirmable,
                EntityType = EntityType.Rate,
                ConnectionId = command.ConnectionId,
                PortfolioId = dbPolicy.PortfolioId,
                EntityId = command.InterestRateId,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                AdjustmentMessages = new List<Workflows.Validation.Common.ValidationMessage>(),
                PolicyId = dbPolicy.PolicyId
            });

            return commandResponse;
        }

        /// <summary>
        /// Resolves the calc-results helper from the kernel on each call, delegates to it, and
        /// returns the Policy that the helper gives back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate,
            IFendeVanDbContext dbContext)
        {
            var calcResultsAreUpToDateHelper = _fendeVanKernel
                .Get<Illustration.Helpers.ICalcResultsAreUpToDateHelper>();

            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate,
                dbContext);
        }
    }
}
