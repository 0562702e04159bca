/*
 * Returns, for one annuity, a dictionary from transaction type to a boolean flag, computed
 * synchronously.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    public interface IAnnuityTransactionTypesListHelper
    {   
        Dictionary<TransactionType, bool> Retrieve(Annuity annuity); 
    }
}
