/*
 * Screen model for one payment entry. It carries the stored transaction's classification and
 * amounts, the precomputed PaymentType key, and the shared lists of payment types and options the
 * screen can choose from. GetPaymentsQueryHandler fills it from a transaction, then adds the
 * target amount and year where a matching target transaction exists.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Workflows.Payments.Information;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Payments.Common
{
    /// <summary>
    /// View model class for modal payment entry
    /// </summary>
    public class PaymentInformation : ITransactionType
    {            
        // initial values:
        public int PolicyId { get; set; }

        /// <summary>
        /// Nullable; it mirrors the transaction's own nullable id.
        /// </summary>
        public int? CaseTransactionId { get; set; }

        public string PaymentType { get; set; }

        public TransactionType TransactionType { get; set; }

        public TransactionSubType? SubType { get; set; }

        public TransactionTertiaryType? TertiaryType { get; set; }
        
        public decimal? Amount { get; set; }

        public int? StartYear { get; set; }

        public int? EndYear { get; set; }

        public int? Duration { get; set; }

        public decimal? TargetAmount { get; set; }

        public int? TargetYear { get; set; }

        // all the information needed to generate the type of payment.
        public List<PaymentTypeInformation> AvailablePaymentTypes { get; set; }

        /// <summary>
        /// The handler assigns the same list instance to every payment in one response.
        /// </summary>
        public List<TransactionTertiaryType> AvailablePaymentOptions { get; set; }

        public TransactionIncreaseMode? IncreaseMode { get; set; }

        public decimal? IncreaseDollarAmount { get; set; }

        public decimal? IncreasePercentageAmount { get; set; }

        public TransactionFrequency? Frequency { get; set; }

        /// <summary>
        /// False only for the first payment deposit the handler returns.
        /// </summary>
        public bool IsRemovable { get; set; }
    }
}
