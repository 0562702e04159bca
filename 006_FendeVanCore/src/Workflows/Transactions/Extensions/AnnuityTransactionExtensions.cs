using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Annuities.Common;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Workflows.Transactions.Extensions
{
    public static class AnnuityTransactionExtensions
    {
        /// <summary>
        /// Checks if a tansaction class for the annuity entity has money
        /// </summary>
        /// <param name="annuityEntity"></param>
        /// <param name="transactionClass"></param>
        /// <returns></returns>
        public static bool ClassHasMoney(this Annuity annuityEntity, TransactionClass transactionClass)
        {
            // Projects each entity transaction to the lighter information type so both overloads
            // share one rule.
            return ClassHasMoney(
                annuityEntity.Transactions.Select(
                    x => new AnnuityTransactionInformation
                    {
                        TransactionType = x.TransactionType,
                        Source = x.Source,
                        Destination = x.Destination
                    }), transactionClass);
        }

        /// <summary>
        /// Checks if a tansaction class for the transactions has money
        /// </summary>
        /// <param name="transactions"></param>
        /// <param name="transactionClass"></param>
        /// <returns></returns>
        public static bool ClassHasMoney(IEnumerable<AnnuityTransactionInformation> transactions, TransactionClass transactionClass)
        {
            // A class counts as funded only when a premium or transfer has it as destination;
            // withdrawals, loans and transactions naming it as source never count. An empty
            // sequence gives false.
            return transactions.Any(annuityTransactionInformation =>
            {
                switch (annuityTransactionInformation.TransactionType)
                {
                    case TransactionType.PremiumAmount:
                    case TransactionType.Transfer:
                        // A premium with no destination never funds any class.
                        return annuityTransactionInformation.Destination.HasValue &&
                               annuityTransactionInformation.Destination.Value == transactionClass;
                    default:
                        return false;
                }
            });
        }

        /// <summary>
        /// Checks if an annuityENTITY has a particular TransactionClass
        /// </summary>
        /// <param name="annuityEntity">Annuity ENTITY</param>
        /// <param name="transactionClass">Transaction Class</param>
        /// <returns></returns>
        public static bool HasTransactionClass(this Annuity annuityEntity, TransactionClass transactionClass)
        {
            // Unlike ClassHasMoney, any transaction type counts, and the class may appear as
            // source or destination.
            return annuityEntity.Transactions.Any(ct => ct.Source == transactionClass || ct.Destination == transactionClass);
        
        }
        /// <summary>
        /// Checks if an annuityENTITY has a particular TransactionClass
        /// </summary>
        /// <param name="annuityEntity">Annuity ENTITY</param>
        /// <param name="transactionClass">Transaction Class</param>
        /// <param name="transactionType">Additional Check for transaction type</param>
        /// <returns></returns>
        public static bool HasTransactionClassForTransactionType(this Annuity annuityEntity, TransactionType transactionType, TransactionClass transactionClass)
        {
            // Same as HasTransactionClass but limited to one transaction type; the type must match
            // exactly.
            return annuityEntity.Transactions.Any(ct => ct.TransactionType == transactionType && (ct.Source == transactionClass || ct.Destination == transactionClass));
        
        }
    }
}
