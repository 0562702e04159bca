/*
 * Loads the policy named in the case transaction information and finds the matching case
 * transaction on its first annuity. It flips that transaction's unit between Age and Year,
 * opposite to the unit in the information. It then recomputes start age and start year through the
 * GetStartAge and GetStartYear extensions against the annuity, and returns the modified entity.
 * Nothing here calls SaveChanges.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    public class GetCaseTransactionAgeYearQuery : IAsyncRequest<CaseTransactionQueryResponse>
    {
        public CaseTransactionInformation CaseTransactionInformation { get; set; }
    }

    public class GetCaseTransactionAgeYearQueryHandler : IAsyncRequestHandler<GetCaseTransactionAgeYearQuery, CaseTransactionQueryResponse> 
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetCaseTransactionAgeYearQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<CaseTransactionQueryResponse> HandleAsync(GetCaseTransactionAgeYearQuery query)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);

            var policy = await dbContext.Policies.Where(c => c.PolicyId == query.CaseTransactionInformation.PolicyId).FirstOrDefaultAsync();

            var annuity = policy.Annuities.First();
            // First throws InvalidOperationException when no transaction on the annuity has the
            // requested id.
            var caseTransaction = annuity.CaseTransactions.First(ct => ct.CaseTransactionId == query.CaseTransactionInformation.CaseTransactionId);

            // Example: information Unit Age sets the entity to Year, and Year sets it to Age. Any
            // other unit, including null, leaves the entity's unit as loaded.
            if (query.CaseTransactionInformation.Unit == CaseTransactionUnit.Age)
            {
                caseTransaction.Unit = CaseTransactionUnit.Year;
            }
            else if (query.CaseTransactionInformation.Unit == CaseTransactionUnit.Year)
            {
                caseTransaction.Unit = CaseTransactionUnit.Age;
            }

            // Both values are derived from the incoming information and the annuity, not from the
            // unit just flipped onto the entity.
            caseTransaction.StartAge = query.CaseTransactionInformation.GetStartAge(annuity);
            caseTransaction.StartYear = query.CaseTransactionInformation.GetStartYear(annuity);

            return new CaseTransactionQueryResponse { CaseTransaction = caseTransaction };
        }
    }
}
