/*
 * Request describing a single field edit on an IPAEntreprise: the target id and policy, the field
 * names, the new value as a string, and an entity object. ConnectionId and ActionType identify the
 * caller and the kind of action.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Models;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class UpdateIPAEntrepriseCommand : IAsyncRequest<UpdateIPAEntrepriseCommandResponse>
    {
        public CommandActionType ActionType { get; set; }
        public int EntityId { get; set; }
        public string FieldName { get; set; } 
        /// <summary>
        /// Arrives as text whatever the field's real type, so any conversion has to happen on the
        /// receiving side.
        /// </summary>
        public string FieldValue { get; set; }
        public string ConnectionId { get; set; }
        public string ModelFieldName { get; set; }
        public IPAEntreprise IPAEntreprise { get; set; }
        public int PolicyId { get; set; }
    }
}
