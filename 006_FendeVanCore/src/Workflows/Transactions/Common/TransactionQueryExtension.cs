using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Transactions.Common
{
    public static class TransactionQueryExtension
    {
        /// <summary>
        /// The transactions of the given type and, when one is given, of the given sub type.
        /// </summary>
        public static IQueryable<Transaction> FindBy(this IQueryable<Transaction> list, TransactionType transactionType, TransactionSubType? subType = null)
        {
            list = list.Where(t => t.TransactionType == transactionType);
            return subType.HasValue ? list.Where(t => t.SubType == subType) : list;
        }
    }
}
