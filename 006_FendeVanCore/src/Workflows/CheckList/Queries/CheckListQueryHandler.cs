/*
 * Answers a checklist query for one policy by first asking the mediator whether an illustration
 * response exists, and returning an all-default response when that check reports an exception or
 * finds none. Otherwise it loads the policy's annuities, their plan types and their case
 * transactions from the common schema in one projected query. It derives three flags from those
 * rows in memory. It then reads a fourth flag from a data provider chosen by the current policy
 * product.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Illustration.Queries;
using ShortBus;
using System.Data.Entity;

namespace FendeVan.Core.Workflows.CheckList.Queries
{
    public class CheckListQueryHandler : IAsyncRequestHandler<CheckListQuery, CheckListQueryResponse>
    {
        private readonly ICurrentInformationService currentInformationService;
        private readonly IDataProviderFactory dataProviderFactory;
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator mediator;

        public CheckListQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            ICurrentInformationService currentInformationService, IDataProviderFactory dataProviderFactory)
        {
            this.dbContextFactory = dbContextFactory;
            this.mediator = mediator;
            this.currentInformationService = currentInformationService;
            this.dataProviderFactory = dataProviderFactory;
        }

        public async Task<CheckListQueryResponse> HandleAsync(CheckListQuery checkListQuery)
        {
            var illustrationResponseExistsQueryResponse =
                await
                    mediator.RequestAsync(new IllustrationResponseExistsQuery { PolicyId = checkListQuery.PolicyId });
            // An exception from the existence check yields the same default response as a missing
            // illustration, so no error reaches the caller.
            if (illustrationResponseExistsQueryResponse.HasException())
            {
                return new CheckListQueryResponse();
            }

            if (!illustrationResponseExistsQueryResponse.Data.IllustrationResponseExists)
            {
                return new CheckListQueryResponse();
            }

            // The using block disposes the context on every path out of it, including the early
            // return for an empty result.
            using (var context = dbContextFactory.Get(SchemaName.Common))
            {
                // The anonymous projection loads only the needed columns, one row per annuity; a
                // policy with two annuities gives two rows carrying the same portfolio and policy
                // ids. ToListAsync materializes the rows, so every later LINQ call runs in memory.
                var caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType = await context.Policies
                                                    .Where(policy => policy.PolicyId == checkListQuery.PolicyId)
                                                    .SelectMany(policy => policy.Annuities)
                                                    .Select(annuity => new
                                                    {
                                                        PortfolioId = annuity.Policy.PortfolioId,
                                                        PolicyId = annuity.PolicyId,
                                                        Annuity = new { PlanType = annuity.PlanType },
                                                        CaseTransactions = annuity.CaseTransactions
                                                                                    .Select(caseTransaction =>
                                                                                        new
                                                                                        {
                                                                                            TransactionType =
                                                                                                caseTransaction.
                                                                                                TransactionType,
                                                                                            Destination =
                                                                                                caseTransaction.
                                                                                                Destination
                                                                                        })
                                                    })
                                                    .ToListAsync();

                // Flattens the transactions of all annuities into one list, so the checks below
                // ignore which annuity a transaction belongs to.
                var caseTransactions =

                caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType
                                                    .SelectMany(x => x.CaseTransactions)
                                                    .ToList();
                // When the policy has no annuities (or does not exist) the list is empty, so all
                // flags stay at their defaults.
                if (!caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType.Any())
                {
                    return new CheckListQueryResponse();
                }
                // The query filters on a single PolicyId, so every row shares the same policy;
                // First is reached only after the emptiness check above.
                var portfolioId = caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType.Select(x => x.PortfolioId).First();
                var policyId = caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType.Select(x => x.PolicyId).First();

                // True when at least one annuity is RRIF or RRSPToRRIF; for example, annuities of
                // plan types RRSPToRRIF and any other type give true.
                var caseHasPlanTypeRRIF = caseTransactionsWithPortfolioIDPolicyIDAndAnnuityPlanType.Any(
                    a =>
                        a.Annuity.PlanType == AnnuityPlanType.RRIF ||
                        a.Annuity.PlanType ==
                        AnnuityPlanType.RRSPToRRIF);
                // Needs both a PremiumAmount or Transfer type and an IncomeClass destination; a
                // Transfer to any other destination alone leaves this false.
                var caseHasLifetimeTransaction = caseTransactions.FirstOrDefault(
                    ct =>
                        (ct.TransactionType == CaseTransactionType.PremiumAmount ||
                         ct.TransactionType ==
                         CaseTransactionType.Transfer) &&
                        ct.Destination == CaseTransactionClass.IncomeClass) != null;
                // True when any transaction is a PremiumAmount, whatever its destination; an empty
                // list gives false.
                var caseHasDeposit = caseTransactions.Any() &&
                                     caseTransactions.FirstOrDefault(
                                         tr =>
                                             tr.TransactionType ==
                                             CaseTransactionType.PremiumAmount) != null;

                // CaseHasMinimumAnnualPayment keeps its default here and is set only from the
                // provider value below.
                var checkListQueryResponse = new CheckListQueryResponse
                {
                    CaseHasPlanTypeRRIF = caseHasPlanTypeRRIF,
                    CaseHasDeposit = caseHasDeposit,
                    CaseHasLifetimeTransaction = caseHasLifetimeTransaction
                };

                // The provider is chosen from the current information service's policy product,
                // not from anything in the query.
                var dataProvider = dataProviderFactory.GetDataProvider(currentInformationService.GetPolicyProduct());
                // Looks up a named output value for the portfolio and policy ids taken from the
                // first annuity row.
                var data =
                    await
                        dataProvider.GetValueAsync(portfolioId, "OUTPUT_UI_GI_MAPIsSatisfied", policyId, EntityType.None);

                // When the provider returns no entry, the minimum annual payment flag stays at its
                // default.
                if (data != null)
                {
                    // The unboxing cast succeeds only if Value holds a bool; any other content
                    // throws here instead of being converted.
                    checkListQueryResponse.CaseHasMinimumAnnualPayment = (Boolean)data.Value;
                }

                return checkListQueryResponse;
            }

        }
    }
}
