/*
 * Deletes one IPAEntreprise and reports the removal. If no row matches the id, it returns an error
 * message and does nothing else. Otherwise it removes the row, calls RendreObsolete for the policy
 * and saves. It then reloads the policy, runs the "PolicyHasMinMaxOwnerCount" rule on it and
 * publishes an EntityAddedOrRemovedNotification with the mapped validation messages. Unlike the
 * create path, this handler does not change IPA_EstPreneur flags or the policy's counter.
 */
using System.Data.Entity;
using System.Linq;
using ShortBus;
using System.Threading.Tasks;
using System.Collections.Generic;
using Common.Logging;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using AddModel = FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Clients.Quanedor.Core.Engines.Validation.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Interfaces;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class DeleteIPAEntrepriseCommandHandler : IAsyncRequestHandler<DeleteIPAEntrepriseCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IIPAValidationHelper _validationHelper;
        private readonly IOutilsEstObsolete _outilsEstObsolete;

        public DeleteIPAEntrepriseCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IIPAValidationHelper validationHelper, IOutilsEstObsolete outilsEstObsolete)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _validationHelper = validationHelper;
            _outilsEstObsolete = outilsEstObsolete;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(DeleteIPAEntrepriseCommand command)
        {
            var commandResponse = new CommandResponse();
            // With an `as` cast, a context of another type yields null, and the query below then
            // throws NullReferenceException.
            var dbContext = _dbContextFactory.Get(SchemaName.Common) as IPAFendeVanDbContext;

            var entrepriseToDelete = await dbContext.IPAEntreprise.FirstOrDefaultAsync(i => i.IPA_EntrepriseId == command.IPAEntrepriseId);

            // No save, validation or notification happens on this path. The response carries a
            // single Error message whose key is "ErrorDeletingEntreprise", with the detail
            // "NoEntrepriseToDelete".
            if (entrepriseToDelete == null)
            {
                commandResponse.Messages.Add(new FendeVan.Core.Models.Messages.Message("ErrorDeletingEntreprise", FendeVan.Core.Models.Messages.MessageSeverity.Error, "NoEntrepriseToDelete"));
                return commandResponse;
            }

            dbContext.IPAEntreprise.Remove(entrepriseToDelete);

            _outilsEstObsolete.RendreObsolete(command.PolicyId);
            // Commits the removal before the policy is reloaded, so validation runs against the
            // saved state.
            dbContext.SaveChanges();
            
            // FirstOrDefaultAsync returns null when the policy id has no match, and that value is
            // passed straight into validation.
            var policy = await dbContext.IPAPolicyEx.FirstOrDefaultAsync(c => c.PolicyId == command.PolicyId);
            // The empty list is replaced by the validation result on the next line.
            var notificationMessages = new List<Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>();
            notificationMessages = _validationHelper.ValidateEntityAsync(policy, Clients.Quanedor.Core.Infrastructure.Types.Enums.EntityType.Policy, "PolicyHasMinMaxOwnerCount").Result;
            // PolicyId comes from the removed entity, which still holds its values in memory after
            // deletion. EntityId comes from the command. PortfolioId is set to 0 rather than
            // loaded.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.Policy,
                ConnectionId = command.ConnectionId,
                PortfolioId = 0,
                PolicyId = entrepriseToDelete.IPA_PolicyId,
                ActionType = command.ActionType,
                EntityId = command.IPAEntrepriseId,
                EntityAddRemoveType = EntityAddRemoveType.Remove,
                AdjustmentMessages = Mapper.Map<List<Clients.Quanedor.Core.Workflows.Validation.Common.ValidationMessage>, List<FendeVan.Core.Workflows.Validation.Common.ValidationMessage>>(notificationMessages)
            });
            
            // On success the response has no messages; validation findings travel only in the
            // notification.
            return commandResponse;
        }       
    }
}
