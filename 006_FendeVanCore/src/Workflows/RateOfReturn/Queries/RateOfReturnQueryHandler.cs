/*
 * Looks up one policy's geometric-average rates of return for investment, income and estate, and
 * reports which of the three apply to it. HandleAsync first loads the policy's case transactions,
 * and returns an error message if no policy matches. Rates are read only when the mediator reports
 * an existing illustration response. Each rate is then scaled by 100, and each availability flag
 * comes from the case transactions alone.
 */
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Workflows.RateOfReturn.Queries
{
    public class RateOfReturnQueryHandler : IAsyncRequestHandler<RateOfReturnQuery, RateOfReturnQueryResponse>
    {
        private readonly IDataProviderFactory dataProviderFactory;
        private readonly IMediator mediator;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly ICurrentInformationService currentInformationService;

        public RateOfReturnQueryHandler(IFendeVanDbContextFactory dbContextFactory, IDataProviderFactory dataProviderFactory,
            IMediator mediator,
            ICurrentInformationService currentInformationService)
        {
            this.dbContextFactory = dbContextFactory;
            this.dataProviderFactory = dataProviderFactory;
            this.mediator = mediator;
            this.currentInformationService = currentInformationService;
        }

        public async Task<RateOfReturnQueryResponse> HandleAsync(RateOfReturnQuery query)
        {
            var dbContext = dbContextFactory.Get(SchemaName.Common);
            var response = new RateOfReturnQueryResponse();

            // Projects only the policy id and each case transaction's source and destination,
            // flattening the transactions of all the policy's annuities into one sequence;
            // FirstOrDefaultAsync yields null when no policy has the requested id.
            var policyResult = await (from policy in dbContext.Policies
                                      where policy.PolicyId == query.PolicyId
                                      select new
                                      {
                                          PolicyId = policy.PolicyId,
                                          CaseTransactionInformations = from annuity in policy.Annuities
                                                                        from caseTransaction in annuity.CaseTransactions
                                                                        select new AnnuityCaseTransactionInformation
                                                                        {
                                                                            Source = caseTransaction.Source,
                                                                            Destination = caseTransaction.Destination
                                                                        }
                                      }).FirstOrDefaultAsync();
            // With no policy the response keeps its defaults, so all rates are 0 and all flags
            // false; the error message is the only sign of failure.
            if (policyResult == null)
            {
                response.Messages.Add(new Message("ErrorOnRateOfReturnQuery", MessageSeverity.Error, "PolicyResultQueryIsNull"));
                return response;
            }

            /// Retrieving values
            var dataProvider = dataProviderFactory.GetDataProvider(currentInformationService.GetPolicyProduct());
            // Asks the mediator whether an illustration response is stored for this policy.
            var illustrationResponseExistQueryResponse = await mediator.RequestAsync(new IllustrationResponseExistsQuery
            {
                PolicyId = policyResult.PolicyId
            });
            var illustrationResponseExists = illustrationResponseExistQueryResponse.Data.IllustrationResponseExists;

            // These start at 0, not null, so without an illustration response every rate comes out
            // as 0.
            decimal? inv = default(decimal);
            decimal? pension = default(decimal);
            decimal? estate = default(decimal);
            // Each rate is multiplied by this, so a stored 0.0375 becomes 3.75.
            int multiplier = 100;

            /// If a response already exists then information is retrieved.
            /// Else, values will be 0
            if (illustrationResponseExists)
            {
                // All three outputs are fetched in one call, at the maturity age from the current
                // product configuration.
                var maturityAge = currentInformationService.GetPolicyProductConfiguration().MaturityAge;
                var values = await dataProvider.GetValuesForAgeAsync(
                    policyResult.PolicyId,
                    maturityAge,
                    new[] { "OUTPUT_Inv_RORGeometricAverage", "OUTPUT_Pension_RORGeometricAverage", "OUTPUT_Estate_RORGeometricAverage" }
                );
                // Each out assignment replaces the 0 start value; a null, which a standard
                // dictionary also gives for a missing key, becomes 0 at the ?? 0 step below.
                values.TryGetValue("OUTPUT_Inv_RORGeometricAverage", out inv);
                values.TryGetValue("OUTPUT_Pension_RORGeometricAverage", out pension);
                values.TryGetValue("OUTPUT_Estate_RORGeometricAverage", out estate);
            }

            // Multiplying a null decimal? yields null, which ?? replaces with 0: inv = null gives
            // 0, inv = 0.05 gives 5.00.
            response.RateOfReturnInvestment = ((inv * multiplier) ?? 0);
            response.RateOfReturnIncome = ((pension * multiplier) ?? 0);
            response.RateOfReturnEstate = ((estate * multiplier) ?? 0);

            var caseTransactionInformations = policyResult.CaseTransactionInformations;
            // Flags depend only on the case transactions, so a flag can be true while its rate is
            // 0.
            response.RateOfReturnInvestmentAvailable = IsRateOfReturnInvestmentAvailable(caseTransactionInformations);
            response.RateOfReturnIncomeAvailable = IsRateOfReturnIncomeAvailable(caseTransactionInformations);
            response.RateOfReturnEstateAvailable = IsRateOfReturnEstateAvailable(caseTransactionInformations);

            return response;
        }
        /// <summary>
        /// A transaction counts when its source or its destination is the investment class; an
        /// empty list makes this and the two checks below false.
        /// </summary>
        private static bool IsRateOfReturnInvestmentAvailable(IEnumerable<AnnuityCaseTransactionInformation> caseTransactionInformations)
        {
            return caseTransactionInformations.Any(p => p.Source == CaseTransactionClass.InvestmentClass || p.Destination == CaseTransactionClass.InvestmentClass);
           
        }
     
        private static bool IsRateOfReturnIncomeAvailable(IEnumerable<AnnuityCaseTransactionInformation> caseTransactionInformations)
        {
            return caseTransactionInformations.Any(p => p.Source == CaseTransactionClass.IncomeClass   || p.Destination == CaseTransactionClass.IncomeClass);
        }

        private static bool IsRateOfReturnEstateAvailable(IEnumerable<AnnuityCaseTransactionInformation> caseTransactionInformations)
        {
            return caseTransactionInformations.Any(p => p.Source == CaseTransactionClass.EstateClass   || p.Destination == CaseTransactionClass.EstateClass);
        }

    }
}
