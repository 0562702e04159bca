/*
 * Changes a payment transaction's type from an underscore-separated code and brings related state
 * into line. When the new type targets a death benefit or cash value, it rebuilds the policy's
 * solve-for-deposit row, and in every case it sets the solve type. It then resets the amount or
 * the year range according to the kind of payment the transaction was before. Existing
 * solve-for-deposit rows are deleted and saved first, so that the later existence check finds none
 * and a fresh target row can be added. A payments hub refresh is always requested.
 */
namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;
    using Engines.Configuration;
    using Engines.Configuration.Extensions;
    using Extensions;
    using Models;
    using Models.ACORD2.Extensions;
    using Models.Constants;
    using Models.DatabaseContexts;
    using Shared.Infrastructure.Ninject;
    using Shared.Infrastructure.Ninject.BindingDefinitions;
    using Workflows.Insureds.Helpers;
    using Workflows.PolicyProducts.Helpers;
    using Workflows.Transactions.Commands.Information;

    [Bind("PaymentType")]
    public class PaymentTypeFieldUpdater : ITransactionFieldUpdater
    {
        private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public PaymentTypeFieldUpdater(IFendeVanKernel fendeVanKernel,
            IPolicyProductConfigurationFactory policyProductConfigurationFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _policyProductConfigurationFactory = policyProductConfigurationFactory;
        }

        public async Task<TransactionUpdaterInformation> Update(UpdateTransactionCommand command, Transaction transactionToUpdate,
                    IFendeVanDbContext dbContext, TransactionUpdaterInformation transactionUpdaterInformation)
        {
            // FirstAsync throws if no policy has the command's PolicyId.
            var policy = await dbContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);

            // These flags must be read before UpdateTransactionTypes overwrites TransactionType,
            // SubType and TertiaryType, because later branches compare the old kind with the new
            // one.
            var wasDurationSolveType = transactionToUpdate.IsPaymentDurationSolve();
            var wasYearlyMinOrMaxType = transactionToUpdate.IsPaymentYearlyMinimum() || transactionToUpdate.IsPaymentYearlyMaximum();
            var wasLevelMinOrMaxType = transactionToUpdate.IsPaymentLevelMinimum() || transactionToUpdate.IsPaymentLevelMaximum();
            var wasTargetType = transactionToUpdate.IsPaymentTargetCashValueDeposit() || transactionToUpdate.IsPaymentTargetDeathBenefitDeposit();

            UpdateTransactionTypes(transactionToUpdate, command.FieldValue);

            // This runs for every new type, so switching away from a target type leaves no
            // solve-for-deposit rows behind.
            await RemoveSolveForDepositTransactions(command, dbContext);

            if (transactionToUpdate.IsPaymentTargetDeathBenefitDeposit())
            {
                await AddSolveTargetTransaction(command, dbContext, TransactionSubType.FaceAmountSpecified);
            }
            else if (transactionToUpdate.IsPaymentTargetCashValueDeposit())
            {
                await AddSolveTargetTransaction(command, dbContext, TransactionSubType.SolveForCashValue);
            }
            else if (transactionToUpdate.IsPaymentDurationSolve())
            {
                // Overrides whatever tertiary code came in the field value.
                transactionToUpdate.TertiaryType = TransactionTertiaryType.DurationSolveSpecifiedAmount;
            }
            else if (transactionToUpdate.IsPaymentSpecified())
            {
                // When coming from a yearly minimum/maximum or a duration solve, the amount
                // restarts at the year-one minimum annual deposit.
                if (wasYearlyMinOrMaxType || wasDurationSolveType)
                {
                    var paymentAmountHelper = _fendeVanKernel.TryGet<Payments.Helpers.IPaymentAmountHelper>();

                    transactionToUpdate.Amount = paymentAmountHelper.GetYearOneMinimumDepositAmount(command.PolicyId, TransactionFrequency.Annually);
                }
                else if (wasLevelMinOrMaxType || wasTargetType)
                {
                    var paymentAmountHelper = _fendeVanKernel.TryGet<Payments.Helpers.IPaymentAmountHelper>();

                    var solvedAmount = paymentAmountHelper.GetSolvedAmount(command.PolicyId);
                    // A solved amount of zero or less falls back to the year-one minimum. For
                    // example, 0 yields the minimum, while 2500 keeps 2500.
                    transactionToUpdate.Amount = solvedAmount > 0 ? solvedAmount : paymentAmountHelper.GetYearOneMinimumDepositAmount(command.PolicyId, TransactionFrequency.Annually);
                }
            }

            // Duration solve maps to Duration and a specified payment clears SolveType. Every
            // other type, including targets and minimum/maximum, solves for Amount.
            if (transactionToUpdate.IsPaymentDurationSolve())
            {
                transactionToUpdate.SolveType = CaseTxnSolveType.Duration;
            }
            else if(transactionToUpdate.IsPaymentSpecified())
            {
                transactionToUpdate.SolveType = null;
            }
            else
            {
                transactionToUpdate.SolveType = CaseTxnSolveType.Amount;
            }

            // Leaving a duration solve restores the end year computed by GetMaxEndYear.
            if (wasDurationSolveType)
            {
                var maxEndYear = GetMaxEndYear(policy);
                transactionToUpdate.EndYear = maxEndYear;
            }

            // This sits after the block above so that a duration solve always ends with StartYear
            // 1 and EndYear 0, even if the end year was just reset.
            if (transactionToUpdate.IsPaymentDurationSolve())
            {
                transactionToUpdate.StartYear = 1;
                transactionToUpdate.EndYear = 0;
            }

            transactionUpdaterInformation.HubInformationList.Add(new Payments.Commands.Information.RefreshPaymentsHubInformation());

            return transactionUpdaterInformation;
        }

        /// <summary>
        /// Parses codes like "3_5_2" into type 3, subtype 5 and tertiary type 2, while "3" sets
        /// only the type and nulls the other two. Split always yields at least one element. A
        /// non-numeric part makes int.Parse throw, and a null value throws on Split.
        /// </summary>
        private void UpdateTransactionTypes(Transaction transactionToUpdate, string value)
        {
            var types = value.Split('_');
            if (types.Any())
            {
                transactionToUpdate.TransactionType = (TransactionType)int.Parse(types[0]);
            }
            if (types.Count() > 1)
            {
                transactionToUpdate.SubType = (TransactionSubType) int.Parse(types[1]);
            }
            else
            {
                transactionToUpdate.SubType = null;
            }
            if (types.Count() > 2)
            {
                transactionToUpdate.TertiaryType = (TransactionTertiaryType)int.Parse(types[2]);
            }
            else
            {
                transactionToUpdate.TertiaryType = null;
            }
        }

        /// <summary>
        /// The new row is only added to the context; this method does not save it. The existence
        /// check queries the database, so it depends on the removal having been saved first.
        /// </summary>
        private async Task AddSolveTargetTransaction(UpdateTransactionCommand command, IFendeVanDbContext dbContext,
            TransactionSubType transactionSubType)
        {
            var policy = await dbContext.Policies.FirstAsync(p => p.PolicyId == command.PolicyId);

            if (!await dbContext.Transactions.AnyAsync(ct => ct.PolicyId == command.PolicyId
                                                       && ct.TransactionType == TransactionType.SolveForDeposit))
            {
                dbContext.Transactions.Add(await CreateSolveTransaction(command, transactionSubType, policy));
            }
        }

        private async Task<Transaction> CreateSolveTransaction(UpdateTransactionCommand command, TransactionSubType transactionSubType,
            Policy policy)
        {
            // Takes the first configuration section for SolveForDeposit with the given subtype.
            // First throws when none is configured.
            var transactionConfiguration = _policyProductConfigurationFactory.GetInstance<TransactionConfiguration>()
                                                .GetConfigurationSections().AsQueryable().FilterByTransactionTypes(TransactionType.SolveForDeposit, transactionSubType).First();

            var maxEndYear = GetMaxEndYear(policy);

            // The amount is the configured default, and start and end are both the max end year,
            // e.g. 76 for a maturity age of 121 and an issue age of 45.
            return new Transaction
            {
                TransactionType = TransactionType.SolveForDeposit,
                SubType = transactionSubType,
                PolicyId = command.PolicyId,
                Amount = transactionConfiguration.Amount,
                StartYear = maxEndYear,
                EndYear = maxEndYear
            };
        }

        private async Task RemoveSolveForDepositTransactions(UpdateTransactionCommand command, IFendeVanDbContext dbContext)
        {
            foreach (var transaction in await dbContext.Transactions.Where(ct => ct.PolicyId == command.PolicyId
                                                       && ct.TransactionType == TransactionType.SolveForDeposit).ToListAsync())
            {
                dbContext.Transactions.Remove(transaction);
            }

            // Committed immediately so that the database-side AnyAsync in
            // AddSolveTargetTransaction no longer sees these rows.
            dbContext.SaveChanges();
        }

        /// <summary>
        /// Computes the maturity age of the base coverage minus the insured's effective issue age,
        /// so 121 and 45 give 76.
        /// </summary>
        private int GetMaxEndYear(Policy policy)
        {
            var productHelper = _fendeVanKernel.Get<IPolicyProductHelper>();
            var issueAge = _fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);

            var maturityAge = productHelper.GetProductMaturityAge(CoverageProductCode.Base);

            var maxEndYear = maturityAge - issueAge;
            return maxEndYear;
        }
    }
}
