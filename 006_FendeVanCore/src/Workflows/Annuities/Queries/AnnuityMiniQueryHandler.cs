/*
 * Builds a brief summary of one annuity for AnnuityMiniQuery. Each entry point first finds the
 * annuity entity, trying AnnuityId and falling back to the first annuity of the query's policy. It
 * then maps the entity to an AnnuityMiniInformation with a one-based index, or throws if no entity
 * was found. Handle and GetAnnuityEntity are synchronous copies of HandleAsync and
 * GetAnnuityEntityAsync, so any change to the lookup or the mapping must be made in both pairs.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Annuities.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
    public class AnnuityMiniQueryHandler : IAsyncRequestHandler<AnnuityMiniQuery, AnnuityMiniQueryResponse>, IRequestHandler<AnnuityMiniQuery, AnnuityMiniQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public AnnuityMiniQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<AnnuityMiniQueryResponse> HandleAsync(AnnuityMiniQuery query)
        {
            Annuity annuityEntity = await GetAnnuityEntityAsync(query);
            // A null IndexOfAnnuity result counts as 0; a result of 2 gives Index 3 below, and
            // null gives Index 1.
            var indexOfAnnuity = annuityEntity.IndexOfAnnuity() ?? 0;

            if (annuityEntity != null)
            {
                // Only AnnuityId, Index, PlanType and AnnuityLivesType are filled;
                // EconomicScenarioType, InterestRate and Clients stay null.
                return new AnnuityMiniQueryResponse
                {
                    Annuity = new AnnuityMiniInformation
                    {
                        AnnuityId = annuityEntity.AnnuityId,
                        Index = indexOfAnnuity + 1,
                        PlanType = annuityEntity.PlanType,
                        AnnuityLivesType = annuityEntity.AnnuityLivesType
                    }
                };
            }

            // Only reached with a null annuity entity, when no annuity matched the id or the
            // policy.
            throw new Exception("Error reading coverage");
        }

        [Logging]
        public virtual AnnuityMiniQueryResponse Handle(AnnuityMiniQuery query)
        {
            Annuity annuityEntity = GetAnnuityEntity(query);
            var indexOfAnnuity = annuityEntity.IndexOfAnnuity() ?? 0;

            if (annuityEntity != null)
            {
                return new AnnuityMiniQueryResponse
                {
                    Annuity = new AnnuityMiniInformation
                    {
                        AnnuityId = annuityEntity.AnnuityId,
                        Index = indexOfAnnuity + 1,
                        PlanType = annuityEntity.PlanType,
                        AnnuityLivesType = annuityEntity.AnnuityLivesType
                    }
                };
            }

            throw new Exception("Error reading coverage");
        }

        private async Task<Annuity> GetAnnuityEntityAsync(AnnuityMiniQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            // The id lookup comes first; a missing id, or one with no matching row, falls through
            // to the policy lookup.
            if (query.AnnuityId.HasValue)
            {
                var annuityEntity = await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == query.AnnuityId);

                if (annuityEntity != null)
                {
                    return annuityEntity;
                }
            }

            // Include loads the policy's Annuities in the same query so the first one can be taken
            // from the collection.
            var policyEntity =
                await dbContext
                    .Policies
                    .Where(p => p.PolicyId == query.PolicyId)
                    .Include(p => p.Annuities)
                    .FirstOrDefaultAsync();

            return policyEntity.Annuities.FirstOrDefault();
        }

        private Annuity GetAnnuityEntity(AnnuityMiniQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);

            if (query.AnnuityId.HasValue)
            {
                var annuityEntity = dbContext.Annuities.FirstOrDefault(a => a.AnnuityId == query.AnnuityId);

                if (annuityEntity != null)
                {
                    return annuityEntity;
                }
            }

            var policyEntity =
                dbContext
                    .Policies
                    .Where(p => p.PolicyId == query.PolicyId)
                    .Include(p => p.Annuities).FirstOrDefault();

            return policyEntity.Annuities.FirstOrDefault();
        }
    }
}
