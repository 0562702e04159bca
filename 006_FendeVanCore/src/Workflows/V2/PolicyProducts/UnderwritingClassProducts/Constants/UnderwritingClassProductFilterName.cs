/*
 * Name keys for underwriting class product filters, one for amount and one for insured.
 */
namespace FendeVan.Core.Workflows.V2.PolicyProducts.UnderwritingClassProducts.Constants
{
    public static class UnderwritingClassProductFilterName
    {
        public const string Amount = "Amount";
        public const string Insured = "Insured";
    }
}
