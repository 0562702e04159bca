/*
 * Builds default placeholder names for insureds and companies from product-specific resource
 * strings.
 */
using FendeVan.Core.Tools.Interfaces;

namespace FendeVan.Clients.Quanedor.Core.Tools
{
    public static class ResourceToolExtensions
    {
        /// <summary>
        /// Appends the index to the resource text with no separator; for example, text "Client"
        /// with index 2 gives "Client2".
        /// </summary>
        public static string GenerateInsuredLastNameIPA(this IResourceTool resourceTool, int insuredIndex, string productCode)
        {
            return string.Format(
                "{0}{1}",
                resourceTool.GetString("client.client", productCode),
                insuredIndex);
        }

        public static string GenerateInsuredFirstNameIPA(this IResourceTool resourceTool, string productCode)
        {
            return resourceTool.GetString(
                    "client.nouveau", productCode);
        }

        public static string GenerateEntrepriseRaisonSocialeNomIPA(this IResourceTool resourceTool, string productCode, int entrepriseIndex)
        {
            // Only this method tolerates a null resourceTool, returning an empty string; the other
            // two call GetString directly.
            if (resourceTool != null)
                return string.Format(
                    "{0}{1}",
                    resourceTool.GetString("preneur.raison_sociale_defaut", productCode),
                    entrepriseIndex);
            return string.Empty;
        }

    }
}
