/*
 * Result of an owner waiver request. Create responses carry the new coverage id and the owner
 * insured's id, and Delete responses echo the command's client id.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    public class UpdateOwnerWaiverCommandResponse : CommandResponse
    {
        public UpdateOwnerWaiverCommandResponse() { }
        public int? EntityId { get; set; }
        public EntityAction EntityAction { get; set; }
        public int ClientId { get; set; }
        public int? ParentClientId { get; set; }
        public string CovOption { get; set; }
    }
}
