/*
 * Answers AnnuityQuery from the Common schema. It loads the requested annuity by id, or falls back
 * to the policy's annuity with the lowest id. The sync and async handlers run the same two lookups
 * and share ToResponse, which turns the entity into the response. ToResponse also works out the
 * one-based index of the annuity and whether each case transaction class holds money.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
    /// <summary>
    /// Reads an annuity (by id, else the policy's first one) with the classes its premiums and
    /// transfers put money in, for the report generators and the transaction class lookup. Serves
    /// the same lookup both synchronously and asynchronously, as AnnuityMiniQueryHandler does.
    /// </summary>
    [Bind]
    public class AnnuityQueryHandler : IAsyncRequestHandler<AnnuityQuery, AnnuityQueryResponse>, IRequestHandler<AnnuityQuery, AnnuityQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public AnnuityQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<AnnuityQueryResponse> HandleAsync(AnnuityQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            // When AnnuityId is set but matches no row, annuityEntity stays null, so the lookup
            // falls back to the policy just as it does when no id is given.
            var annuityEntity = query.AnnuityId.HasValue
                ? await dbContext.Annuities.FirstOrDefaultAsync(a => a.AnnuityId == query.AnnuityId)
                : null;
            // Ordering by AnnuityId makes the fallback pick the same annuity every time: the
            // policy's lowest id.
            annuityEntity = annuityEntity ?? await dbContext.Annuities.Where(a => a.PolicyId == query.PolicyId).OrderBy(a => a.AnnuityId).FirstOrDefaultAsync();

            return ToResponse(annuityEntity);
        }

        [Logging]
        public virtual AnnuityQueryResponse Handle(AnnuityQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            var annuityEntity = query.AnnuityId.HasValue
                ? dbContext.Annuities.FirstOrDefault(a => a.AnnuityId == query.AnnuityId)
                : null;
            // Same fallback as the async handler, so both entry points return the same annuity for
            // the same query.
            annuityEntity = annuityEntity ?? dbContext.Annuities.Where(a => a.PolicyId == query.PolicyId).OrderBy(a => a.AnnuityId).FirstOrDefault();

            return ToResponse(annuityEntity);
        }

        private static AnnuityQueryResponse ToResponse(Annuity annuityEntity)
        {
            // Callers get a plain exception rather than an empty response when no annuity is found.
            if (annuityEntity == null)
            {
                throw new Exception("Error reading annuity");
            }

            return new AnnuityQueryResponse
            {
                Annuity = new AnnuityQueryInfo
                {
                    AnnuityId = annuityEntity.AnnuityId,
                    Index = (annuityEntity.IndexOfAnnuity() ?? 0) + 1,
                    PlanType = annuityEntity.PlanType,
                    AnnuityLivesType = annuityEntity.AnnuityLivesType,
                    EconomicScenarioType = annuityEntity.EconomicScenarioType,
                    FixedRate = annuityEntity.FixedRate,
                    InterestRateType = annuityEntity.InterestRateType
                },
                MoneyInInvestmentClass = annuityEntity.ClassHasMoney(CaseTransactionClass.InvestmentClass),
                MoneyInIncomeClass = annuityEntity.ClassHasMoney(CaseTransactionClass.IncomeClass),
                MoneyInEstateClass = annuityEntity.ClassHasMoney(CaseTransactionClass.EstateClass),
                PolicyProductCode = annuityEntity.Policy.PolicyProductCode
            };
        }
    }
}
