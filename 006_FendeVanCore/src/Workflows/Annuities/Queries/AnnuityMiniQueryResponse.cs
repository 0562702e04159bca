/*
 * Response for AnnuityMiniQuery holding the annuity summary; the handler throws rather than return
 * one without an annuity.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Policies.Common;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
    public class AnnuityMiniQueryResponse : QueryResponse
    {
        public AnnuityMiniInformation Annuity { get; set; }
    }
}
