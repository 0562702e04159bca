/*
 * Reads calculation values for an annuity case transaction and works out transaction amounts from
 * them. Each value lookup picks the data provider for the current policy product. It fetches the
 * item by the annuity's policy id, calc key and an optional scenario. When the data provider
 * helper reports the item as a list, the lookup picks the entry at the index that matches the
 * transaction's start age. The synchronous and async lookups follow the same steps.
 * GetCalculatedAmount turns a percentage-mode amount into a currency amount, using the available
 * amount that the mediator returns for a GetAvailableAmountQuery.
 */
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CaseTransactions.Extensions;
using ShortBus;
using FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public class AnnuityCaseTransactionHelper : IAnnuityCaseTransactionHelper
    {
        private readonly IDataProviderFactory dataProviderFactory;
        private readonly ICurrentInformationService currentInformationService;

        private readonly IDataProviderHelper dataProviderHelper;
        private readonly IAnnuityDataProviderHelper annuityDataProviderHelper;
        private readonly IMediator mediator;

        public AnnuityCaseTransactionHelper(IDataProviderFactory dataProviderFactory,
                                                ICurrentInformationService currentInformationService,
                                                IDataProviderHelper dataProviderHelper,IMediator mediator,
                                                IAnnuityDataProviderHelper annuityDataProviderHelper
                                            )
        {
            this.dataProviderFactory = dataProviderFactory;
            this.currentInformationService = currentInformationService;
            this.dataProviderHelper = dataProviderHelper;
            this.annuityDataProviderHelper = annuityDataProviderHelper;
            this.mediator = mediator;
        }

        public async Task<decimal> CalcGetValueForCaseTransactionAsync(CaseTransaction caseTransactionEntity,
            string calcKey)
        {
            // Passes an empty scenario, so the overload below takes its branch without a scenario.
            return
                await
                    CalcGetValueForCaseTransactionAsync(caseTransactionEntity, string.Empty,
                        calcKey);

        }

        public async Task<decimal> CalcGetValueForCaseTransactionAsync(CaseTransaction caseTransactionEntity,
            string scenario,
            string calcKey)
        {
            var dataProvider = dataProviderFactory.GetDataProvider(currentInformationService.GetPolicyProduct());
            // A null, empty or whitespace scenario selects the GetValueAsync overload without a
            // scenario. The trailing 0 and EntityType.None are passed unchanged on both paths.
            var dataItem = !string.IsNullOrWhiteSpace(scenario) ?
                                await dataProvider.GetValueAsync(caseTransactionEntity.Annuity.PolicyId, scenario, calcKey, 0, EntityType.None) :
                                await dataProvider.GetValueAsync(caseTransactionEntity.Annuity.PolicyId, calcKey, 0, EntityType.None);
            if (dataProviderHelper.IsList(dataItem))
            {
                // A missing start age becomes 0 through GetValueOrDefault, so the index lookup
                // still runs, for age 0.
                var age = caseTransactionEntity.GetStartAge();
                var indexOfAge =
                    await
                        annuityDataProviderHelper.AnnuityIndexOfAgeFromAgeAsync(caseTransactionEntity.Annuity.PolicyId,
                            age.GetValueOrDefault());

                // A negative index means the age was not found for this annuity, and 0 is returned
                // instead of reading outside the list.
                if (indexOfAge < 0)
                    return 0;

                // The list entry is unboxed to decimal, which throws InvalidCastException unless
                // the stored element is a boxed decimal. For example, an index of 3 returns the
                // fourth element.
                return (decimal)((IList)dataItem.Value)[indexOfAge];
            }

            // A null item gives zero. Otherwise the single value is unboxed to decimal, under the
            // same exact-type rule as the list entries.
            return dataItem != null ? (decimal)dataItem.Value : decimal.Zero;
        }

        public decimal CalcGetValueForCaseTransaction(CaseTransaction caseTransactionEntity, string calcKey)
        {
            // Synchronous counterpart of the async lookup, with an empty scenario.
            return CalcGetValueForCaseTransaction(caseTransactionEntity,string.Empty, calcKey);         
        }

        public decimal CalcGetValueForCaseTransaction(CaseTransaction caseTransactionEntity, string scenario,string calcKey)
        {
            var dataProvider = dataProviderFactory.GetDataProvider(currentInformationService.GetPolicyProduct());
            var dataItem = !string.IsNullOrWhiteSpace(scenario) ? 
                        dataProvider.GetValue(caseTransactionEntity.Annuity.PolicyId, scenario, calcKey, 0, EntityType.None) :
                        dataProvider.GetValue(caseTransactionEntity.Annuity.PolicyId, calcKey, 0, EntityType.None);
            // Same branching as the async version, but it uses the blocking GetValue and
            // AnnuityIndexOfAgeFromAge calls.
            if (dataProviderHelper.IsList(dataItem) )
            {
                var age = caseTransactionEntity.GetStartAge();
                var indexOfAge =
                    annuityDataProviderHelper.AnnuityIndexOfAgeFromAge(caseTransactionEntity.Annuity.PolicyId,
                        age.GetValueOrDefault());

                if (indexOfAge < 0)
                    return 0;

                return (decimal)((IList)dataItem.Value)[indexOfAge];
            }
            else
            {
                return dataItem != null ? (decimal)dataItem.Value : decimal.Zero;
            }
        }

        public decimal GetCalculatedAmount(CaseTransaction caseTransactionentity)
        {
            // Only a Mode that is set and equal to Percentage takes this branch. A null Mode is
            // treated as a plain amount.
            if ((caseTransactionentity.Mode != null && caseTransactionentity.Mode.Value == CaseTransactionMode.Percentage))
            {
                var availableAmount = GetAvailableAmount(caseTransactionentity);
                var amount = caseTransactionentity.Amount ?? 0.0M;
                // Amount is read as a percent of the available amount and rounded to whole units
                // with the default banker's rounding. For example, 12345 available at 10 gives
                // 1234.5, which rounds to 1234.
                var calculatedAmount = Math.Round(availableAmount * (amount / 100.0M), 0);
                return calculatedAmount;
            }
            else
            {
                // In a non-percentage mode, Amount is returned as entered, and a null Amount gives
                // 0.
                return caseTransactionentity.Amount ?? 0.0M;
            }

        }

        public decimal GetAvailableAmount(CaseTransaction caseTransactionentity)
        {

            // Blocking mediator request that carries the transaction's fields together with the
            // whole entity and its mode.
            var availableAmountResponse = mediator.Request(new GetAvailableAmountQuery
            {
                PolicyId = caseTransactionentity.Annuity.PolicyId,
                StartAge = caseTransactionentity.StartAge,
                StartYear = caseTransactionentity.StartYear,
                Unit = caseTransactionentity.Unit,
                Type = caseTransactionentity.TransactionType,
                SubType = caseTransactionentity.SubType,
                SourceClass = caseTransactionentity.Source,
                DestinationClass = caseTransactionentity.Destination,
                CaseTransaction = caseTransactionentity,
                CaseTransactionMode = caseTransactionentity.Mode
            });

            // A response without Data gives 0, so a percentage-mode amount then also comes out as
            // 0.
            return availableAmountResponse.Data == null ? 0.0M : availableAmountResponse.Data.AvailableAmount;
        }
    }

}
