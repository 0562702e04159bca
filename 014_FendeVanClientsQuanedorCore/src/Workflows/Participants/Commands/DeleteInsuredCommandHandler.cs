/*
 * Deletes one insured from its policy, running a cascade command first and stopping if it reports
 * an error. On success it removes the insured row and cleans up its participant. It then updates
 * the policy's counter and calculation flag and saves. Finally it broadcasts a removal
 * notification. The same context instance is passed to the helper, so the cleanup and the later
 * save share one unit of work. All failures before the delete come back as messages in the
 * CommandResponse instead of exceptions.
 */
using FendeVan.Shared.Infrastructure.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using Common.Logging;
using EntityFramework.Extensions;
using ShortBus;
using System.Data.Entity;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Participants.Commands
{
    public class DeleteInsuredCommandHandler: IAsyncRequestHandler<DeleteInsuredCommand, CommandResponse>
    {
        private readonly IDeleteInsuredCommandHandlerHelper _deleteInsuredCommandHandlerHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetLogger(typeof(DeleteInsuredCommandHandler));
        private readonly IOutilsEstObsolete _outilsEstObsolete;

        public DeleteInsuredCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IDeleteInsuredCommandHandlerHelper deleteInsuredCommandHandlerHelper,IOutilsEstObsolete outilsEstObsolete)
        {
            _deleteInsuredCommandHandlerHelper = deleteInsuredCommandHandlerHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _outilsEstObsolete = outilsEstObsolete;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(DeleteInsuredCommand command)
        {
            // Messages collect here; a response with no Error-severity message is how callers see
            // success.
            var response = new CommandResponse();
            using (var context = _dbContextFactory.Get())
            {
                var insuredToDelete = await context.Insureds.FirstOrDefaultAsync(i => i.InsuredId == command.InsuredId);
                // An unknown InsuredId ends the command before any cascade or delete, so nothing
                // is changed.
                if (insuredToDelete == null)
                {
                    response.Messages.Add(new Message("ErrorDeletingInsured", MessageSeverity.Error, "NoInsuredToDelete"));
                    return response;
                }

                var policy = await context.Policies.FirstOrDefaultAsync(i => i.PolicyId == insuredToDelete.PolicyId);

                // Dependent data is cleared through the mediator before the insured row itself
                // goes, so a failing cascade leaves the insured in place.
                var deleteSurchargeResponse = await _mediator.RequestAsync(new DeleteInsuredCascadeCommand()
                                                                                   {
                                                                                       PolicyId = policy.PolicyId,
                                                                                       InsuredId = command.InsuredId,
                                                                                       ConnectionId = command.ConnectionId
                                                                                   });
                // Messages are copied only when the cascade response reports an error; they come
                // from its Data payload.
                if (deleteSurchargeResponse.HasError())
                {
                    response.Messages.AddRange(deleteSurchargeResponse.Data.Messages);
                }

                // Any Error-severity message, whether from the cascade or added above, aborts
                // before the row delete, the counter change and the save.
                if (response.Messages.ContainsMessageSeverity(MessageSeverity.Error))
                {
                    return response;
                }

                // Both values are read before the delete, because later steps need them once the
                // insured row is gone. A null IsOwner counts as not owner.
                var isOwner = insuredToDelete.IsOwner == true;
                var participantId = insuredToDelete.ParticipantId;

                // This batch delete from EntityFramework.Extensions issues its own SQL
                // immediately, not through SaveChangesAsync below.
                await context.Insureds.Where(i => i.InsuredId == insuredToDelete.InsuredId).DeleteAsync();
                // Receives the same context, so anything it tracks is written by the
                // SaveChangesAsync call further down.
                await _deleteInsuredCommandHandlerHelper.CleanUpRelatedParticipant(context, participantId);

                // The counter is lowered only for an owner. Removing a non-owner from a policy
                // whose counter is 3 leaves it at 3; removing an owner makes it 2.
                if (isOwner)
                {
                    policy.InsuredsCounter--;
                }
                policy.CalcResultsAreUpToDate = false;
                _outilsEstObsolete.RendreObsolete(policy.PolicyId);
                // One save writes the counter, the stale-results flag and any helper changes
                // together.
                await context.SaveChangesAsync();

                // Sent only after the save, with ForceRecalc false, so listeners see the removal
                // without being told to recalculate.
                await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification()
                                            {
                                                EntityType = EntityType.Insured,
                                                PortfolioId = policy.PortfolioId,
                                                ConnectionId = command.ConnectionId,
                                                EntityId = command.InsuredId,
                                                PolicyId = policy.PolicyId,
                                                ForceRecalc = false,
                                                EntityAddRemoveType = EntityAddRemoveType.Remove
                                            });

                return response;
            }
        }
    }

}
