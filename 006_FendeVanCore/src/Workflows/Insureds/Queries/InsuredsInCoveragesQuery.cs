/*
 * Lists the insureds attached to a policy's base coverages, ordered by insured ID. The handler
 * first loads the policy, and when it does not exist it adds a danger message and returns.
 * Otherwise it walks the policy's coverages in memory to collect, de-duplicate and project the
 * insureds.
 */
using FendeVan.Core.Workflows.Insureds.Common;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System.Linq;
using Message = FendeVan.Core.Models.Messages.Message;
using FendeVan.Core.Workflows.Insureds.Extensions;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredsInCoveragesQuery : IAsyncRequest<InsuredsInCoveragesQueryResponse>
    {
        public int PolicyId { get; set; }
    }
    
    [Bind]
    public class InsuredsInCoveragesQueryHandler : IAsyncRequestHandler<InsuredsInCoveragesQuery, InsuredsInCoveragesQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public InsuredsInCoveragesQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public async Task<InsuredsInCoveragesQueryResponse> HandleAsync(InsuredsInCoveragesQuery query)
        {
            var dbContext = _dbContextFactory.Get();

            var queryResponse = new InsuredsInCoveragesQueryResponse();

            // FirstOrDefaultAsync yields null for an unknown policy ID, which the check below
            // turns into a message instead of an exception.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            if (policy == null)
            {
                queryResponse.Messages.Add(new Message("ErrorReadingPolicy", MessageSeverity.Danger));
                // Insureds is left unset on this path, so callers must check Messages before
                // reading it.
                return queryResponse;
            }

            // An insured coverage counts only when its coverage has type Coverage and the Base
            // product code, and only under a coverage with no parent, so insureds on child
            // coverages are skipped.
            var insureds = policy.Coverages
                                 .SelectMany(c => c.InsuredCoverages
                                                   .Where(
                                                        ic => ic.Coverage.CoverageType == CoverageType.Coverage &&
                                                              ic.Coverage.ProductCode == CoverageProductCode.Base &&
                                                              c.ParentCoverage == null)
                                                   .Select(ic => ic.Insured)
                                 )
                                 .Distinct()
                                 .AsQueryable()
                                 .OrderedByInsuredIdAsc()
                                 .Select(insured => new InsuredInformation
                                 {
                                     InsuredId = insured.InsuredId,
                                     FirstName = insured.Participant.FirstName,
                                     LastName = insured.Participant.LastName,
                                 }).ToList();
            queryResponse.Insureds = insureds;
            
            return queryResponse;
        }
    }
}
