/*
 * Copies a transaction's amount, ids, years and types into a PaymentInformation;
 * CreatePaymentCommandHandler passes the result on to look up the maximum number of payments.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Payments.Common;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using TransactionParent = FendeVan.Core.Models.Constants.TransactionParent;
using TransactionType = FendeVan.Core.Models.Constants.TransactionType;

namespace FendeVan.Core.Workflows.Payments.Helpers
{
    [Bind]
    public class PaymentInformationHelper : IPaymentInformationHelper
    {
        /// <summary>
        /// Duration is the only derived field and comes from the GetDuration extension; every other
        /// field is copied unchanged.
        /// </summary>
        public PaymentInformation MapFromCaseTransaction(Transaction transaction)
        {
            return new PaymentInformation
            {
                Amount = transaction.Amount,
                CaseTransactionId = transaction.CaseTransactionId,
                Duration = transaction.GetDuration(),
                EndYear = transaction.EndYear,
                StartYear = transaction.StartYear,
                TransactionType = transaction.TransactionType,
                SubType = transaction.SubType,
                TertiaryType = transaction.TertiaryType
            };
        }
    }
}
