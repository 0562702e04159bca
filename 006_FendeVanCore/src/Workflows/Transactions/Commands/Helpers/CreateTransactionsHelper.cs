/*
 * Turns transaction descriptions into new Transaction objects.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands.Helpers
{
    [Bind]
    public class CreateTransactionsHelper : ICreateTransactionsHelper
    {
        [Logging]
        public virtual async Task<List<Transaction>> Create(int? annuityId, int? policyId, int? coverageId, IEnumerable<TransactionInformation> transactionsInformations)
        {
            // One Transaction is created per input, in input order, and the same annuity, policy
            // and coverage ids go on all of them. Nothing is saved, the method does not await, and
            // an empty input gives an empty list.
            return transactionsInformations
                .Select(trans => new Transaction
                {
                    CoverageId = coverageId,
                    PolicyId = policyId,
                    AnnuityId = annuityId,
                    Amount = trans.Amount,
                    StartAge = trans.StartAge,
                    StartYear = trans.StartYear,
                    MnemonicStartAge = trans.MnemonicStartAge,
                    EndAge = trans.EndAge,
                    EndYear = trans.EndYear,
                    MnemonicEndAge = trans.MnemonicEndAge,
                    TransactionType = trans.TransactionType,
                    SubType = trans.SubType,
                    TertiaryType = trans.TertiaryType,
                    Source = trans.Source,
                    Destination = trans.Destination,
                    SolveType = trans.SolveType,
                    Unit = trans.Unit,
                    Frequency = trans.Frequency
                }).ToList();
        }
    }
}
