/*
 * Handles AddRateCommand. The injected add-rate helper creates the rate, then two mediator
 * notifications go out in order: first the policy's CalcResultsAreUpToDate value, then the new
 * rate entity. A HelperException from the helper becomes a response carrying its message and stops
 * the flow. A null rate yields an empty response with no notifications. On success the new Rate is
 * returned in the response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Rates.Commands.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Exceptions;
using ShortBus;

namespace FendeVan.Core.Workflows.Rates.Commands
{
    [Bind]
    public class AddRateCommandHandler : IAsyncRequestHandler<AddRateCommand, AddRateCommandResponse>
    {
        private readonly IMediator _mediator;
        private readonly IAddRateHelper _addRateHelper;

        public AddRateCommandHandler(IMediator mediator, IAddRateHelper addRateHelper)
        {
            _mediator = mediator;
            _addRateHelper = addRateHelper;
        }

        public async Task<AddRateCommandResponse> HandleAsync(AddRateCommand command)
        {
            Rate newRate;

            try
            {
                // The helper gets only the policy id and the rate types; the ConnectionId stays
                // here for the notifications below.
                newRate = await _addRateHelper.Add(command.PolicyId, command.InterestRateType, command.InterestRateSubType);
            }
            catch (HelperException e)
            {
                // No notification is sent on this path, so listeners see nothing for a rejected
                // add.
                return new AddRateCommandResponse()
                {
                    Messages = new List<Message>()
                    {
                        e.ExceptionMessage
                    }
                };
            }

            if (newRate == null)
            {
                return new AddRateCommandResponse();
            }

            // Reads newRate.Policy for the id, the flag value and the portfolio id, so the helper
            // must return the rate with its Policy populated or these lines throw
            // NullReferenceException.
            await _mediator.NotifyAsync(
                new PolicyFieldChangedNotification()
                {
                    EntityId = newRate.Policy.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = newRate.Policy.CalcResultsAreUpToDate,
                    ConnectionId = command.ConnectionId,
                    Policy = newRate.Policy,
                    ActionType = CommandActionType.Cancelable,
                }
            );

            // EntityId is the new rate's InterestRateId, and the adjustment message list starts
            // empty.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification()
            {
                ActionType = CommandActionType.Confirmable,
                EntityType = EntityType.Rate,
                ConnectionId = command.ConnectionId,
                PortfolioId = newRate.Policy.PortfolioId,
                EntityId = newRate.InterestRateId,
                EntityAddRemoveType = EntityAddRemoveType.Added,
                AdjustmentMessages = new List<ValidationMessage>(),
                PolicyId = newRate.Policy.PolicyId
            });

            return new AddRateCommandResponse()
            {
                Rate = newRate
            };
        }
    }
}
