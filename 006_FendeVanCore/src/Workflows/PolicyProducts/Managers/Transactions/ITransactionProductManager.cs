using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.Transactions
{
    /// <summary>
    /// Gives the illustration transaction products and the transaction subtypes allowed for a
    /// policy coverage.
    /// </summary>
    public interface ITransactionProductManager
    {
        /// <summary>
        /// Each optional filter narrows the result only when supplied; when both are null, the
        /// result is filtered by transaction type alone.
        /// </summary>
        List<IllustrationTxn> GetAllAvailableTransactionProducts(TransactionType transactionType,
            TransactionSubType? transactionSubType = null,
            TransactionTertiaryType? transactionTertiaryType = null);

        /// <summary>
        /// Get a list of all transaction subtypes that are available with the specified policy Coverage.
        /// </summary>
        /// <param name="coverageEntity">The <see cref="Coverage"/> to find applicable transactions for.</param>
        /// <returns>A configured and id'ed list of transaction subtypes.</returns>
        List<TransactionSubType> RetrieveAvailableCaseTransactionSubTypes(Coverage coverageEntity);

        /// <summary>
        /// Get a list of all transaction subtypes that are available with the specified policy Coverage.
        /// </summary>
        /// <param name="coverageId">The Id of the <see cref="Coverage"/> to find applicable transactions for.</param>
        /// <returns>A configured and id'ed list of transaction subtypes.</returns>
        List<TransactionSubType> RetrieveApplicableCaseTransactionSubTypes(int coverageId);

        /// <summary>
        ///  Retrieve a list of the applicable transaction sub types for the policy coverage.
        /// </summary>
        /// <param name="coverageId">The id of the coverage.</param>
        /// <returns>List of applicable transaction sub types.</returns>
        Task<List<TransactionSubType>> RetrieveApplicableCaseTransactionSubTypesAsync(int coverageId);

        /// <summary>
        ///  Retrieve a list of the applicable transaction sub types for the policy coverage.
        /// </summary>
        /// <param name="coverageEntity">The <see cref="Coverage"/> entity.</param>
        /// <returns>List of applicable transaction sub types.</returns>
        List<TransactionSubType> RetrieveApplicableCaseTransactionSubTypes(Coverage coverageEntity);
    }
}
