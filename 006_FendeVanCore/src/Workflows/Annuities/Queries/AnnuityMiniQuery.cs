/*
 * Selects one annuity: by AnnuityId when given and found, otherwise the first annuity of the
 * policy with PolicyId.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Policies.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
    public class AnnuityMiniQuery : IAsyncRequest<AnnuityMiniQueryResponse>, IRequest<AnnuityMiniQueryResponse>
    {
        public int? PolicyId { get; set; }
        public int? AnnuityId { get; set; }
    }
}
