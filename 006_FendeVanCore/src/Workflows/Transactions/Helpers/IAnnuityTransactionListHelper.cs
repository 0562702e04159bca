/*
 * Retrieves the transaction informations of an annuity asynchronously; validateCalc defaults to
 * true unless the caller passes false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    public interface IAnnuityTransactionListHelper
    {
        Task<List<TransactionInformation>> RetrieveAsync(Annuity annuity, bool validateCalc = true);
    }
}
