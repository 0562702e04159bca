/*
 * Loads the insureds of one policy from the common schema using one of two filters. When owner
 * waiver is included, only owners are kept. Otherwise, every insured without a
 * waiver-of-specified-premium coverage is kept. Both results are sorted by ascending insured id
 * and returned in the response.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class FilteredInsuredsListQuery : IAsyncRequest<FilteredInsuredsListQueryResponse>
    {
        public int PolicyId { get; set; }
        public bool IncludeOwnerWaiver { get; set; }
    }

    public class FilteredInsuredsListQueryHandler : IAsyncRequestHandler<FilteredInsuredsListQuery, FilteredInsuredsListQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public FilteredInsuredsListQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<FilteredInsuredsListQueryResponse> HandleAsync(FilteredInsuredsListQuery query)
        {
            FilteredInsuredsListQueryResponse filteredInsuredsListQueryResponse = new FilteredInsuredsListQueryResponse();
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            if (query.IncludeOwnerWaiver)
            {
                // IsOwner == true leaves out insureds whose IsOwner is false and also those whose
                // IsOwner is null.
                filteredInsuredsListQueryResponse.Insureds = await dbContext.Insureds.FindBy(query.PolicyId).Where(i => i.IsOwner == true).OrderedByInsuredIdAsc().ToListAsync();
            }
            else
            {
                // All returns true when an insured has no coverages, so an insured with no
                // coverage rows is kept in this branch.
                filteredInsuredsListQueryResponse.Insureds = await dbContext.Insureds.FindBy(query.PolicyId).Where(i => i.InsuredCoverages.All(ic => ic.Coverage.ProductCode !=  CoverageProductCode.WaiverSpecifiedPremium)).OrderedByInsuredIdAsc().ToListAsync();        
            }

            return filteredInsuredsListQueryResponse;
        }
    }

    public class FilteredInsuredsListQueryResponse : QueryResponse
    {
        public List<Models.Insured> Insureds { get; set; }
    }
}
