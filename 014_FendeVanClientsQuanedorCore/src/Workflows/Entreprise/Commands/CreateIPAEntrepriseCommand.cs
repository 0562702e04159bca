/*
 * Request for creating one new IPAEntreprise on a policy, sent through the ShortBus mediator and
 * answered with a CreateIPAEntrepriseCommandResponse. Its handler attaches the new record to the
 * policy named by PolicyId. It then publishes an added-entity notification that carries
 * ConnectionId and ActionType unchanged.
 */
using System.Data.Entity;
using ShortBus;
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
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Clients.Quanedor.Core.Interfaces;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class CreateIPAEntrepriseCommand : IAsyncRequest<CreateIPAEntrepriseCommandResponse>
    {
        /// <summary>
        /// Picks the policy to load. The handler uses FirstAsync, so an id with no matching policy
        /// throws instead of returning an empty response.
        /// </summary>
        public int PolicyId { get; set; }
        /// <summary>
        /// Only copied onto the EntityAddedOrRemovedNotification so listeners can tell which
        /// connection started the change.
        /// </summary>
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
    }
}
