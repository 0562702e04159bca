/*
 * Declares one method that turns a coverage into a premium-option string.
 */
namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers
{
    public interface IPolicySummaryPremiumInformationQueryHelper
    {
        string GetPremiumOptionString(Models.Coverage coverage);
    }
}
