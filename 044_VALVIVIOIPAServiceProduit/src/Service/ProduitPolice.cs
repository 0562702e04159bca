using System.Collections.Generic;
using IBCProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent.IProduitPolice;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using IServiceProduitPolice = VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitPolice;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Service
{
    /// <inheritdoc />
    public class ProduitPolice : IServiceProduitPolice
    {
        /// <summary>
        /// This is the only dependency. Every operation is a direct forward to it, wrapped in a
        /// ReponseService.
        /// </summary>
        private readonly IBCProduitPolice _bcPolice;

        /// <inheritdoc />
        public ProduitPolice(IBCProduitPolice bcPolice)
        {
            // No null check is made. A null component fails on the first operation called.
            _bcPolice = bcPolice;
        }

        /// <summary>
        /// Permet de retourner un objet ReponseService selon le résultat de l'opération
        /// </summary>
        /// <typeparam name="T">Le type de la réponse désiré</typeparam>
        /// <param name="donnees">La valeur à mettre dans la propriété Donnees</param>
        /// <returns>Une instance d'objet ReponseService initialisé</returns>
        private static ReponseService<T> ConstruireReponse<T>(T donnees) =>
            new ReponseService<T>
            {
                EstSucces = donnees != null,
                Donnees = donnees
            };

        #region Implementations IProduitPolice

        /// <summary>
        /// Retourne le produit pour un code de produit spécifié en paramètre
        /// </summary>
        /// <param name="productCode">Un code de produit</param>
        /// <returns>Le produit pour un code de produit spécifié en paramètre</returns>
        public ReponseService<PolicyProduct> ObtenirProduitPourProductCode(CoverageProductCode productCode) =>
            ConstruireReponse(_bcPolice.ObtenirProduitPourProductCode(productCode));

        /// <summary>
        /// Retourne le produit (tel que Famille.Zortech) pour un code de protection (garantie couverte) spécifié en paramètre
        /// </summary>
        /// <param name="codeProtection">Le code de la protection (garantie couverte)</param>
        /// <returns>Le produit pour un code de protection spécifié en paramètre</returns>
        public ReponseService<PolicyProduct> ObtenirProduitPourCodeProtection(string codeProtection) =>
            ConstruireReponse(_bcPolice.ObtenirProduitPourCodeProtection(codeProtection));

        /// <summary>
        /// Retourne le produit (tel que Famille.Zortech) pour un code de plateforme spécifié en paramètre
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <returns>Le produit pour un code de plateforme spécifié en paramètre</returns>
        public ReponseService<PolicyProduct> ObtenirProduitPourCodePateforme(string codePlateforme) =>
            ConstruireReponse(_bcPolice.ObtenirProduitPourCodePateforme(codePlateforme));

        /// <summary>
        /// Retourne un produit (par exemple Meuble.Zortech) pour un code de plateforme et un type de produit spécifiés en paramètre
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <param name="typeProduit">Le type de produit spécifié</param>
        /// <returns> produit pour un code de plateforme et un type de produit spécifiés en paramètre</returns>
        public ReponseService<PolicyProduct> ObtenirProduit(string codePlateforme, PolicyProductType typeProduit) =>
            ConstruireReponse(_bcPolice.ObtenirProduit(codePlateforme, typeProduit));

        /// <summary>
        /// Retourne la liste des produit pour un code de plateforme spécifié en paramètre
        /// </summary>
        /// <param name="codePlateforme">Le code de plateforme</param>
        /// <returns>La liste des produit pour un code de plateforme spécifié en paramètre</returns>
        public ReponseService<IEnumerable<PolicyProduct>> ObtenirProduitsPourCodePateforme(string codePlateforme) =>
            ConstruireReponse(_bcPolice.ObtenirProduitsPourCodePateforme(codePlateforme));

        /// <summary>
        /// Retourne la liste des codes des plateformes
        /// </summary>
        /// <returns>Liste des codes des plateformes</returns>
        public ReponseService<IEnumerable<string>> ObtenirCodesPateforme() =>
            ConstruireReponse(_bcPolice.ObtenirCodesPlateforme());

        #endregion
    }
}
