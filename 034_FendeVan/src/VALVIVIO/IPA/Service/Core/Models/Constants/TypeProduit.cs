using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Core.Models.Constants
{
    /// <summary>
    /// Types de produit sous lesquels le service de produits range les produits d'une plateforme.
    /// </summary>
    public static class TypeProduit
    {
        /// <summary>
        /// Le produit de police IPA de la plateforme: le produit de base, qui porte la configuration
        /// et la liste des produits de protection.
        /// </summary>
        public const PolicyProductType IPAPolicyProduct = PolicyProductType.Config;
    }
}
