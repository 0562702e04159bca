/*
 * Builds the graph details for one policy at a requested age. The handler first asks the mediator
 * whether an illustration response exists and fails if it does not. Without an age it returns
 * default flags only. Otherwise it loads the policy's annuity with its insureds and case
 * transactions and derives the calendar year from the reference annuitant's age. It then fetches
 * fourteen output values for that age and the effective election age at the same time. From these
 * it decides whether the quick elect-income action is enabled and fills the response's series and
 * transaction flags.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Insureds.Extensions;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Managers.ProductGroups;
using ShortBus;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    /// <summary>
    /// Answers GraphDetailsQuery requests through the ShortBus mediator. All dependencies arrive
    /// through the constructor and are only read afterwards.
    /// </summary>
    public class GraphDetailsQueryHandler : IAsyncRequestHandler<GraphDetailsQuery, GraphDetailsQueryResponse>
    {
        private readonly ICurrentInformationService currentInformationService;
        private readonly IDataProviderFactory dataProviderFactory;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;
        private readonly IPolicyAnnuityProductManager policyAnnuityProductManager;

        public GraphDetailsQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IDataProviderFactory dataProviderFactory, ICurrentInformationService currentInformationService, IPolicyAnnuityProductManager policyAnnuityProductManager)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.dataProviderFactory = dataProviderFactory;
            this.currentInformationService = currentInformationService;
            this.policyAnnuityProductManager = policyAnnuityProductManager;
        }

        /// <summary>
        /// Throws a plain Exception when the existence check reports an exception or finds no
        /// illustration response, so callers never get a partly filled response in those cases.
        /// </summary>
        public async Task<GraphDetailsQueryResponse> HandleAsync(GraphDetailsQuery graphDetailsQuery)
        {
            var illustrationResponseExistsQueryResponse = await this.mediator
                .RequestAsync(new IllustrationResponseExistsQuery { PolicyId = graphDetailsQuery.PolicyId });

            if (illustrationResponseExistsQueryResponse.HasException())
            {
                throw new Exception("Data invalid for graph");
            }

            if (!illustrationResponseExistsQueryResponse.Data.IllustrationResponseExists)
            {
                throw new Exception("IllustrationResponse have not been generated yet");
            }

            // These defaults are what the caller gets unchanged when Age is null. ElectedAge
            // echoes the requested age, and the later steps can only switch ShowSlider and the
            // quick-elect flag off.
            var graphDetailsQueryResponse = new GraphDetailsQueryResponse { ShowSlider = true, ElectedAge = graphDetailsQuery.Age, CreateQuickElectIncomeTransactionEnabled = true };

            if (graphDetailsQuery.Age == null)
            {
                return graphDetailsQueryResponse;
            }

            // The annuity and its insureds are read from the context for the Common schema.
            var dbContext = this.dbContextFactory.Get(SchemaName.Common);

            // First throws when the policy has no annuity. With several annuities it takes
            // whichever the database returns first, because no ordering is applied.
            var annuity = dbContext.Annuities
                .Where(a => a.PolicyId == graphDetailsQuery.PolicyId)
                .Select(annuity => new
                {
                    Insureds = annuity.InsuredAnnuities.Select(insuredAnnuity => insuredAnnuity.Insured),
                    AnnuityId = annuity.AnnuityId,
                    PlanType = annuity.PlanType,
                    CaseTransactionsInfo = annuity.CaseTransactions.Select(caseTransaction => new AnnuityCaseTransactionInformation
                    {
                        StartAge = caseTransaction.StartAge,
                        Source = caseTransaction.Source,
                        Destination = caseTransaction.Destination,
                        TransactionType = caseTransaction.TransactionType
                    })
                })
                .First();

            // Throws when none of the annuity's insureds is the reference annuitant. That
            // annuitant supplies the name, the issue age and the portfolio.
            var annuitant = annuity.Insureds.First(i => i.IsReferenceAnnuitant());
            var annuitantAge = annuitant.CalculatedAge(this.currentInformationService.GetAgeCalculationMethod());
            var policyId = graphDetailsQuery.PolicyId;
            var portfolioId = annuitant.Policy.PortfolioId;

            graphDetailsQueryResponse.ReferenceFirstName = annuitant.Participant.FirstName;
            graphDetailsQueryResponse.ReferenceLastName = annuitant.Participant.LastName;
            // The requested age is turned into a calendar year by offsetting the current year. For
            // example, with age 70 and annuitant age 65 in year Y, the result is Y + 5.
            graphDetailsQueryResponse.Year = DateTime.Now.Year + (graphDetailsQuery.Age - annuitantAge);
            graphDetailsQueryResponse.PrimaryIssueAge = annuitantAge;

            // The provider is chosen by the current policy product, not by anything in the query.
            var dataProvider = this.dataProviderFactory.GetDataProvider(this.currentInformationService.GetPolicyProduct());

            // Both provider calls are started before anything is awaited, so they run concurrently
            // until the WhenAll below.
            var calcValues = GetCalcValues(dataProvider, policyId, graphDetailsQuery.Age.Value);
            var ageTask = dataProvider.GetValueAsync(policyId, "OUTPUT_EffectiveElectionAge");

            // The projected transactions are copied once into a list that every check below reads.
            // The slider is shown only when at least one case transaction exists.
            var caseTransactionsInfo = annuity.CaseTransactionsInfo.ToList();
            graphDetailsQueryResponse.ShowSlider = caseTransactionsInfo.Any();

            await Task.WhenAll(calcValues, ageTask);

            int? effectiveElectionAge = null;

            // A null provider result leaves the effective election age null. Otherwise its Value
            // is cast to int?.
            if (ageTask.Result != null)
            {
                effectiveElectionAge = (int?)ageTask.Result.Value;
            }

            // Gets the lowest minimum issue age among the elect-income products available to this
            // annuity.
            var minIssueAge = this.policyAnnuityProductManager
                .RetrieveAvailableFeatureOptProducts(annuity.AnnuityId, TransactionType.ElectIncome)
                .Min(fop => fop.MinIssueAge);

            // Checks run in order and the first match disables quick elect. For example, age 60
            // with a minimum of 65 disables it here. A null minimum skips this check.
            if (graphDetailsQuery.Age < minIssueAge && minIssueAge != null)
            {
                graphDetailsQueryResponse.CreateQuickElectIncomeTransactionEnabled = false;
            }
            else if (calcValues.Result["OUTPUT_Pension_MarketValueArray"] <= 0)
            {
                graphDetailsQueryResponse.CreateQuickElectIncomeTransactionEnabled = false;
            }
            else if (!caseTransactionsInfo.Any(p => (p.TransactionType == CaseTransactionType.PremiumAmount || p.TransactionType == CaseTransactionType.Transfer) && p.Destination == CaseTransactionClass.IncomeClass))
            {
                graphDetailsQueryResponse.CreateQuickElectIncomeTransactionEnabled = false;
            }
            else if (caseTransactionsInfo.Any(p => p.TransactionType == CaseTransactionType.ElectIncome && p.StartAge == graphDetailsQuery.Age && calcValues.Result["OUTPUT_Pension_MarketValueArray"] > 0))
            {
                graphDetailsQueryResponse.CreateQuickElectIncomeTransactionEnabled = false;
            }

            // Each series takes the single value at the requested age from the calcValues
            // dictionary. Every key read here must be one of those requested in GetCalcValues.
            graphDetailsQueryResponse.PotentialIncome = calcValues.Result["OUTPUT_Pension_SliderProjectionLineArray"];
            graphDetailsQueryResponse.GuaranteedIncome = calcValues.Result["OUTPUT_YearlyGIAmountArray"];
            graphDetailsQueryResponse.TotalIncome = calcValues.Result["OUTPUT_Total_TotalYearlyWithdrawalArray"];
            graphDetailsQueryResponse.TotalDeposits = calcValues.Result["OUTPUT_Total_DepositArray"];
            graphDetailsQueryResponse.TotalMarketValue = calcValues.Result["OUTPUT_Total_MarketValueArray"];
            graphDetailsQueryResponse.DepositEstateSeries = calcValues.Result["OUTPUT_Estate_DepositArray"];
            graphDetailsQueryResponse.DepositIncomeSeries = calcValues.Result["OUTPUT_Pension_DepositArray"];
            graphDetailsQueryResponse.DepositInvestmentsSeries = calcValues.Result["OUTPUT_Inv_DepositArray"];
            graphDetailsQueryResponse.WithdrawEstateSeries = calcValues.Result["OUTPUT_Estate_TotalYearlyWithdrawalArray"];
            graphDetailsQueryResponse.WithdrawIncomeSeries = calcValues.Result["OUTPUT_Pension_TotalYearlyWithdrawalNoGIArray"];
            graphDetailsQueryResponse.WithdrawInvestmentsSeries = calcValues.Result["OUTPUT_Inv_TotalYearlyWithdrawalArray"];
            graphDetailsQueryResponse.MarketInvestmentsSeries = calcValues.Result["OUTPUT_Inv_MarketValueArray"];
            graphDetailsQueryResponse.MarketEstateSeries = calcValues.Result["OUTPUT_Estate_MarketValueArray"];
            graphDetailsQueryResponse.MarketIncomeSeries = calcValues.Result["OUTPUT_Pension_MarketValueArray"];
            // The effective elected age is reported only when some elect-income transaction
            // exists. Otherwise it is null even if the provider returned a value.
            graphDetailsQueryResponse.EffectiveElectedAge = !caseTransactionsInfo.Any(p => p.TransactionType == CaseTransactionType.ElectIncome) ? null : effectiveElectionAge;
            // Each flag is true when any transaction uses that class as its source or its
            // destination.
            graphDetailsQueryResponse.HasInvestmentTransaction = caseTransactionsInfo.Any(ct => ct.Source == CaseTransactionClass.InvestmentClass || ct.Destination == CaseTransactionClass.InvestmentClass);
            graphDetailsQueryResponse.HasIncomeTransaction = caseTransactionsInfo.Any(ct => ct.Source == CaseTransactionClass.IncomeClass || ct.Destination == CaseTransactionClass.IncomeClass);
            graphDetailsQueryResponse.HasEstateTransaction = caseTransactionsInfo.Any(ct => ct.Source == CaseTransactionClass.EstateClass || ct.Destination == CaseTransactionClass.EstateClass);

            return graphDetailsQueryResponse;
        }

        /// <summary>
        /// Asks the provider for the listed output arrays at one age and returns a dictionary keyed
        /// by the same names. HandleAsync indexes that dictionary directly by these keys.
        /// </summary>
        private static Task<System.Collections.Generic.Dictionary<string, decimal?>> GetCalcValues(IDataProvider dataProvider, int policyId, int age)
        {
            return dataProvider.GetValuesForAgeAsync(
                policyId,
                age,
                new[] {
                "OUTPUT_Total_TotalYearlyWithdrawalArray",
                "OUTPUT_Total_MarketValueArray",
                "OUTPUT_YearlyGIAmountArray",
                "OUTPUT_Estate_TotalYearlyWithdrawalArray",
                "OUTPUT_Pension_TotalYearlyWithdrawalNoGIArray",
                "OUTPUT_Inv_TotalYearlyWithdrawalArray",
                "OUTPUT_Inv_MarketValueArray",
                "OUTPUT_Estate_MarketValueArray",
                "OUTPUT_Pension_MarketValueArray",
                "OUTPUT_Pension_SliderProjectionLineArray",
                "OUTPUT_Inv_DepositArray",
                "OUTPUT_Estate_DepositArray",
                "OUTPUT_Pension_DepositArray",
                "OUTPUT_Total_DepositArray" });
        }
    }
}
