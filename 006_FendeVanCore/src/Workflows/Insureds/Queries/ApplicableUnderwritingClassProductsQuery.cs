/*
 * Requests, through ShortBus, the underwriting class products that apply to one insured entity.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class ApplicableUnderwritingClassProductsQuery : IAsyncRequest<ApplicableUnderwritingClassProductsQueryResponse>
    {
        public Insured Insured { get; set; }
    }
}
