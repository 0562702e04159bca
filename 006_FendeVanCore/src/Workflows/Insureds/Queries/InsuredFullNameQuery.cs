/*
 * ShortBus request for an insured's full name, identified by InsuredId.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredFullNameQuery: IAsyncRequest<InsuredFullNameQueryResponse>
    {
        public int InsuredId { get; set; }
    }
}
