/*
 * Declares a request, usable through both the asynchronous and the synchronous ShortBus
 * interfaces, that names the coverage to delete by CoverageId, together with its policy, product
 * code, owner-waiver flag, client, parent coverage and action type.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{
    public class DeleteCovOptionCommand : IAsyncRequest<DeleteCovOptionCommandResponse>, IRequest<DeleteCovOptionCommandResponse>
    {
        public int CoverageId { get; set; }
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; }
        public string OptionalBenefitName { get; set; }
        public bool IsOwnerWaiver { get; set; }
        public int ClientId { get; set; }
        public Coverage ParentCoverage { get; set; }
        public CommandActionType ActionType { get; set; }
    }
}
