/*
 * Result of an optional benefit update: the affected entity and client, the action taken and the
 * benefit concerned.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    public class UpdateOptionalBenefitCommandResponse : CommandResponse
    {
        public UpdateOptionalBenefitCommandResponse() { }
        public int? EntityId { get; set; }
        public EntityAction EntityAction { get; set; }
        public int ClientId { get; set; }
        public string OptionalBenefit { get; set; }
    }
}
