/*
 * Decides whether a transaction's span is counted in ages or in years: Age when the transaction
 * has a StartAge, otherwise Year. One overload judges a given transaction. The other judges the
 * first transaction of a parent coverage's first child, fetched through
 * IChildCoverageTransactionHelper.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Coverages.Helpers;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class CoverageTransactionUnitHelper : ICoverageTransactionUnitHelper
    {
        private readonly IChildCoverageTransactionHelper _changeCostOfInsuranceTransactionChildCoverageHelper;

        public CoverageTransactionUnitHelper(IChildCoverageTransactionHelper changeCostOfInsuranceTransactionChildCoverageHelper)
        {
            _changeCostOfInsuranceTransactionChildCoverageHelper = changeCostOfInsuranceTransactionChildCoverageHelper;
        }

        public TransactionUnit Retrieve(Transaction transaction)
        {
            if (transaction == null)
            {
                // A missing transaction defaults to Year rather than failing.
                return TransactionUnit.Year;
            }

            return transaction.StartAge.HasValue ? TransactionUnit.Age : TransactionUnit.Year;
        }

        public async Task<TransactionUnit> Retrieve(int parentCoverageId)
        {
            // Null comes back when the helper isn't bound, there is no child, or the child has no
            // transaction, and each of these cases gives Year.
            var transaction = await _changeCostOfInsuranceTransactionChildCoverageHelper.Retrieve(parentCoverageId);

            if (transaction == null)
            {
                return TransactionUnit.Year;
            }

            return transaction.StartAge.HasValue ? TransactionUnit.Age : TransactionUnit.Year;
        }
    }
}
