/*
 * Contract that converts a CaseTransaction entity into a CaseTransactionInformation object.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.CaseTransactions.Common;

namespace FendeVan.Core.Workflows.CaseTransactions.Helpers
{
    public interface ICaseTransactionMapperHelper
    {
        CaseTransactionInformation MapCaseTransactionInformation(CaseTransaction caseTransactionEntity);
    }
}
