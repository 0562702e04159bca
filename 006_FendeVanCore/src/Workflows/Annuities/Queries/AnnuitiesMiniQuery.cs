/*
 * Builds a short summary of each annuity on one policy. The handler loads the policy from the
 * Common schema context and walks its annuities. For each annuity it sends an InsuredsMiniQuery
 * through the mediator and pairs the result with the annuity's id, lives type, plan type and a
 * 1-based index. Entries come out in the order of the policy's Annuities collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Workflows.Annuities.Extensions;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
    public class AnnuitiesMiniQuery
        : IAsyncRequest<AnnuitiesMiniQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    public class AnnuitiesMiniQueryResponse
        : QueryResponse
    {
        public List<AnnuityMiniInformation> Annuities { get; set; }
    }

    public class AnnuitiesMiniQueryHandler
        : IAsyncRequestHandler<AnnuitiesMiniQuery, AnnuitiesMiniQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;

        public AnnuitiesMiniQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
        }

        [Logging]
        public virtual async Task<AnnuitiesMiniQueryResponse> HandleAsync(AnnuitiesMiniQuery query)
        {
            // This one context instance tracks the policy and also serves the explicit reference
            // loads in the loop.
            var dbContext = this.dbContextFactory.Get(SchemaName.Common);
            // Expects an existing PolicyId. With no match, policy is null and the next line throws
            // NullReferenceException.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == query.PolicyId);
            var annuities = policy.Annuities;
            var summaryAnnuities = new List<AnnuityMiniInformation>();
            
            foreach (var annuity in annuities)
            {
                foreach (var ia in annuity.InsuredAnnuities)
                {
                    if (ia.InsuredId == 0)
                    {
                        // For insured-annuity links whose InsuredId is 0, the Insured navigation
                        // is loaded explicitly through the tracking context.
                        dbContext.Entry(ia).Reference(r => r.Insured).Load();
                    }
                }

                // Sent once per annuity with the same PolicyId, so every entry gets the insured
                // summaries of the whole policy, not just this annuity's.
                var summaryAnnuityInsuredResponse = await this.mediator.RequestAsync(new InsuredsMiniQuery()
                {
                    PolicyId = policy.PolicyId,
                });

                var summaryAnnuityInsured = summaryAnnuityInsuredResponse.Data.Insureds;

                // A null result from IndexOfAnnuity counts as 0, and adding 1 makes Index 1-based:
                // 2 becomes 3, and both null and 0 become 1.
                var indexOfCoverage = annuity.IndexOfAnnuity() ?? 0;
                var annuityMiniInformation = new AnnuityMiniInformation()
                {
                    AnnuityId = annuity.AnnuityId,
                    Index = indexOfCoverage + 1,
                    AnnuityLivesType = annuity.AnnuityLivesType,
                    PlanType = annuity.PlanType,
                    Clients = summaryAnnuityInsured,
                };

                summaryAnnuities.Add(annuityMiniInformation);
            }

            return new AnnuitiesMiniQueryResponse()
            {
                Annuities = summaryAnnuities,
            };
        }
    }
}
