/*
 * Builds the payment screen for a policy. It loads all of the policy's transactions once and keeps
 * the payment deposits. Each deposit is mapped to a PaymentInformation carrying a composite type
 * key, the shared type and option lists, a removability flag and, where one exists, target data
 * taken from the full transaction list. The response also carries the first deposit's frequency, a
 * payment cap from the configuration helper, and the first additional-payment transaction mapped
 * on its own.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Payments.Extensions;
using FendeVan.Core.Workflows.Payments.Helpers;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using static System.String;

namespace FendeVan.Core.Workflows.Payments.Queries
{
    [Bind]
    public class GetPaymentsQueryHandler : IAsyncRequestHandler<GetPaymentsQuery, GetPaymentsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _fendeVanDbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;

        public GetPaymentsQueryHandler(IFendeVanDbContextFactory fendeVanDbContextFactory,
            IFendeVanKernel fendeVanKernel)
        {
            _fendeVanDbContextFactory = fendeVanDbContextFactory;
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<GetPaymentsQueryResponse> HandleAsync(GetPaymentsQuery request)
        {
            // Reads every transaction of the policy into memory. The later filters and target
            // lookups then run over this one list and do not query the database again.
            var transactions = await _fendeVanDbContextFactory.Get()
                .Transactions.Where(ct => ct.PolicyId == request.PolicyId)
                .ToListAsync();

            // filter by payment types.
            var paymentTransactions = transactions.Where(ct => ct.IsPaymentDeposit()).ToList();

            // grab all possible payment types
            var paymentsInformation = new List<PaymentInformation>();
            // The helper is resolved through the kernel on each request rather than injected. It
            // supplies both lists and the payment cap used below.
            var paymentsConfigurationHelper = _fendeVanKernel.TryGet<IPaymentsConfigurationHelper>();
            var availablePaymentTypes = paymentsConfigurationHelper.GetAvailablePaymentTypes(paymentTransactions);
            var availablePaymentOptions = paymentsConfigurationHelper.GetAvailablePaymentOptions();
            foreach (var payment in paymentTransactions)
            {
                var paymentInformation = Map(payment);
                paymentInformation.PaymentType = GenerateValue(payment.TransactionType, payment.SubType, payment.TertiaryType);
                paymentInformation.AvailablePaymentTypes = availablePaymentTypes;
                paymentInformation.AvailablePaymentOptions = availablePaymentOptions;
                // The comparison is by reference, so only the element at index 0 of the list as
                // loaded is marked not removable.
                paymentInformation.IsRemovable = paymentTransactions.ElementAt(0) != payment; // the first payment cannot be removed.
                AddTargetInformation(paymentInformation, transactions);
                paymentsInformation.Add(paymentInformation);
            }

            // transactions should exist, but we need to ensure they do.
            // we use a screen value, so ensure it's not null otherwise use annually.
            var frequency = paymentTransactions.Any() ? paymentTransactions.First().Frequency : TransactionFrequency.Annually;

            // Receives null when the policy has no payment deposits.
            var maximumPayments = paymentsConfigurationHelper.GetMaximumPayments(paymentsInformation.FirstOrDefault());

            return new GetPaymentsQueryResponse
            {
                PolicyId = request.PolicyId,
                PaymentFrequency = frequency.GetValueOrDefault(),
                Payments = paymentsInformation,
                MaximumPayments = maximumPayments,
                AdditionalPayment = GetAdditionalPayment(transactions)
            };
        }

        /// <summary>
        /// Copies the transaction's fields onto a new PaymentInformation. PolicyId becomes 0 if the
        /// transaction has none. PaymentType, the available lists, IsRemovable and the target
        /// fields are left for the caller to set.
        /// </summary>
        private PaymentInformation Map(Transaction transaction)
        {
            return new PaymentInformation
            {
                PolicyId = transaction.PolicyId.GetValueOrDefault(),
                CaseTransactionId = transaction.CaseTransactionId,
                TransactionType = transaction.TransactionType,
                SubType = transaction.SubType,
                TertiaryType = transaction.TertiaryType,
                Amount = transaction.Amount,
                StartYear = transaction.StartYear,
                EndYear = transaction.EndYear,
                Duration = transaction.GetDuration(),
                IncreaseMode = transaction.IncreaseMode,
                IncreaseDollarAmount = transaction.IncreaseAmount,
                IncreasePercentageAmount = transaction.IncreasePercent,
                Frequency = transaction.Frequency
            };
        }

        /// <summary>
        /// Searches the full transaction list, not only the deposits. If a deposit of the target
        /// kind has no matching target transaction, TargetAmount and TargetYear stay null.
        /// </summary>
        private void AddTargetInformation(PaymentInformation payment, List<Transaction> transactions)
        {
            // The variable is dynamic because the two branches project separate anonymous types.
            // Amount and EndYear are therefore resolved at run time.
            dynamic targetPaymentTransaction = null;
            if (payment.IsPaymentTargetCashValueDeposit())
            {
                targetPaymentTransaction = transactions
                    .Where(ct => ct.IsPaymentTargetCashValueTarget())
                    .Select(ct => new
                    {
                        ct.Amount,
                        ct.EndYear
                    }).FirstOrDefault();
            }
            else if (payment.IsPaymentTargetDeathBenefitDeposit())
            {
                targetPaymentTransaction = transactions
                    .Where(ct => ct.IsPaymentTargetDeathBenefitTarget())
                    .Select(ct => new
                    {
                        ct.Amount,
                        ct.EndYear
                    }).FirstOrDefault();
            }

            // Null when the payment is neither target kind or no match was found.
            if (targetPaymentTransaction != null)
            {
                payment.TargetAmount = targetPaymentTransaction.Amount;
                payment.TargetYear = targetPaymentTransaction.EndYear;
            }
        }

        /// <summary>
        /// Takes the first matching transaction and maps it. That entry has no PaymentType,
        /// available lists or target data. The result is null if there is no additional payment.
        /// </summary>
        private PaymentInformation GetAdditionalPayment(List<Transaction> payments)
        {
            var additionalPaymentTransaction = payments.FirstOrDefault(ct => ct.IsAdditionalPayment());
            return additionalPaymentTransaction == null ? null : Map(additionalPaymentTransaction);
        }

        /// <summary>
        /// Joins the integer values of the set enums with underscores. For example, type 2 with
        /// subType 7 and no tertiary type gives "2_7". Adding tertiaryType 4 gives "2_7_4".
        /// </summary>
        private string GenerateValue(TransactionType type, TransactionSubType? subType = null, TransactionTertiaryType? tertiaryType = null)
        {
            // generate a specific key based on all options selected initially.
            var value = ((int)type).ToString();
            if (subType != null)
            {
                value += "_" + (int)subType;
            }

            if (tertiaryType != null)
            {
                value += "_" + (int)tertiaryType;
            }
         
            return value;
        }
    }
}
