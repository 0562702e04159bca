using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's
using CoverageProduct = VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.CoverageProduct;  // as its implementation (044 ProduitProtection) takes it

namespace VALVIVIO.IPA.Service.Produit.Interface.Service
{
    /// <summary>
    /// Représentation d'un service permettant d'obtenir les produits de protection disponible avec ses détails.
    /// </summary>
    public interface IProduitProtection
    {
        #region Méthodes de recherche par code de produit

        /// <summary>
        /// Obtenir un produit de protection par code de produit.
        /// </summary>
        /// <param name="productCode">Code du produit.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<CoverageProduct> ObtenirProduit( CoverageProductCode productCode, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir un produit de protection par code de produit.
        /// </summary>
        /// <param name="productCode">Code du produit.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<CoverageProduct> ObtenirProduit( CoverageProductCode productCode,bool estCotationSpeciale );

        #endregion

        #region Méthodes de recherche par code de protection

        /// <summary>
        /// Obtenir un protection par ShortName.
        /// </summary>
        /// <param name="shortname">Shortname du produit.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<CoverageProduct> ObtenirProduit( string shortname );

        /// <summary>
        /// Obtenir un produit en utilisant le code protection.
        /// </summary>
        /// <param name="codeProtection">Le code protection.</param>
        /// <param name="typeProtection">Le type de protection.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique s'il s'agit d'une cotation spéciale.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<CoverageProduct> ObtenirProduit( string codeProtection, CoverageLivesType typeProtection, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir un produit en utilisant le code protection.
        /// </summary>
        /// <param name="codeProtection">Le code protection.</param>
        /// <param name="typeProtection">Le type de protection.</param>
        /// <param name="estCotationSpeciale">Indique s'il s'agit d'une cotation spéciale.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<CoverageProduct> ObtenirProduit( string codeProtection, CoverageLivesType typeProtection, bool estCotationSpeciale );

        #endregion

        #region Méthodes de recherche par liste de code de produit

        /// <summary>
        /// Obtenir les produits par code de produit.
        /// </summary>
        /// <param name="productCodes">Code des produits.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( IEnumerable<CoverageProductCode> productCodes, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir les produits par code de produit.
        /// </summary>
        /// <param name="productCodes">Code des produits.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( IEnumerable<CoverageProductCode> productCodes, bool estCotationSpeciale );

        #endregion

        #region Méthodes de recherche par code de protection

        /// <summary>
        /// Obtenir les produits par code de protection.
        /// </summary>
        /// <param name="codeProtection">Shortname.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( string codeProtection, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir les produits par code de protection.
        /// </summary>
        /// <param name="codeProtection">Shortname.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( string codeProtection, bool estCotationSpeciale );

        #endregion

        #region Méthodes nous permettant d'obtenir tous les produits par plateforme

        /// <summary>
        /// Obtenir les produits par plateforme.
        /// </summary>
        /// <param name="plateforme">Plateforme.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduitsPourPlateforme( string plateforme, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir les produits par plateforme.
        /// </summary>
        /// <param name="plateforme">Plateforme.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduitsPourPlateforme( string plateforme, bool estCotationSpeciale );

        #endregion

        #region Méthodes nous permettant d'obtenir les produits d'une plateforme par famille

        /// <summary>
        /// Obtenir les produits d'une plateforme par famille.
        /// </summary>
        /// <param name="plateforme">Plateforme.</param>
        /// <param name="typeProduit">Type de produit.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( string plateforme, PolicyProductType typeProduit, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir les produits d'une plateforme par famille.
        /// </summary>
        /// <param name="plateforme">Plateforme.</param>
        /// <param name="typeProduit">Type de produit.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les produits trouvés.</returns>
        ReponseService<IEnumerable<CoverageProduct>> ObtenirProduits( string plateforme, PolicyProductType typeProduit, DateTime date, bool estCotationSpeciale );

        #endregion

        #region Méthodes de recherche par code de produit

        /// <summary>
        /// Obtenir la famille d'un produit de protection par code de produit.
        /// </summary>
        /// <param name="productCode">Code du produit.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<PolicyProductType> ObtenirFamille( CoverageProductCode productCode, DateTime date, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir la famille d'un produit de protection par code de produit.
        /// </summary>
        /// <param name="productCode">Code du produit.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Le produit s'il est trouvé.</returns>
        ReponseService<PolicyProductType> ObtenirFamille( CoverageProductCode productCode, bool estCotationSpeciale );

        /// <summary>
        /// Obtenir la famille d'une protection par ShortName.
        /// </summary>
        /// <param name="shortname">Shortname du produit.</param>
        /// <returns>La famille s'il est trouvée.</returns>
        ReponseService<PolicyProductType> ObtenirFamilleSelonShortname( string shortname );

        #endregion
        #region Méthodes pour obtenir la liste des classes préférentielles d'une tarification

        /// <summary>
        /// Obtention de la liste des classes préférentielles d'une tarification.
        /// </summary>
        /// <param name="productCode">Le code du produit.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les classes préférentielles du produit trouvées.</returns>
        ReponseService<IEnumerable<UnderwritingClassProduct>> ObtenirClassesPreferentielle( CoverageProductCode productCode, bool estCotationSpeciale );

        /// <summary>
        /// Obtention de la liste des classes préférentielles d'une tarification.
        /// </summary>
        /// <param name="productCode">Le code du produit.</param>
        /// <param name="date">Date de comparaison.</param>
        /// <param name="estCotationSpeciale">Indique si la cotation est pour le groupe spécial.</param>
        /// <returns>Les classes préférentielles du produit trouvées.</returns>
        ReponseService<IEnumerable<UnderwritingClassProduct>> ObtenirClassesPreferentielle( CoverageProductCode productCode, DateTime date, bool estCotationSpeciale );
        #endregion

        #region Méthode pour obtenir la liste des coverageProductCode pour maladie grave selon la plateforme

        /// <summary>
        /// Méthode pour obtenir la liste des coverageProductCode pour maladie grave selon la plateforme.
        /// </summary>
        /// <param name="plateforme">Le shortname de la plateforme à utiliser.</param>
        /// <returns>Les coverageproductCode en mg/dread pour la plateforme en entrée.</returns>
        IEnumerable<CoverageProductCode> ObtenirMaladieGraveCoverageProducCode( string plateforme );

        #endregion

    }
}
