/*
 * Declares CoverageProduct lookups by product code, short name, protection code with its
 * CoverageLivesType, platform, or platform with family. Most queries have an undated variant named
 * PlusRecent or Tous and a variant taking a DateTime named DisponibleSelonDate or
 * ValidesSelonDate. The last three members return the PolicyProductType family of a product
 * instead of products.
 */
using System;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Core.Models.Models.ACORD2;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessComponent
{
    /// <summary>
    /// La classe ProduitProtection.
    /// </summary>
    public interface IProduitProtection
    {
        CoverageProduct ObtenirProduitPlusRecent(
            CoverageProductCode productCode);

        CoverageProduct ObtenirProduitPourShortName(
            string shortname);

        CoverageProduct ObtenirProduitDisponibleSelonDate(
            CoverageProductCode productCode, DateTime date);

        /// <summary>
        /// The single-result overloads keyed by protection code also take a CoverageLivesType,
        /// while the list overloads keyed by protection code do not.
        /// </summary>
        CoverageProduct ObtenirProduitDisponibleSelonDate(
            string codeProtection,
            CoverageLivesType typeProtection, DateTime date);

        CoverageProduct ObtenirProduitPlusRecent(
            string codeProtection,
            CoverageLivesType typeProtection);

        /// <summary>
        /// The overloads of ObtenirProduitsTous and ObtenirProduitsValidesSelonDate differ only by
        /// key: a set of product codes, a protection code, or a platform plus family.
        /// </summary>
        IEnumerable<CoverageProduct> ObtenirProduitsTous(
            IEnumerable<CoverageProductCode> productCodes);

        IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(
            IEnumerable<CoverageProductCode> productCodes, DateTime date);

        IEnumerable<CoverageProduct> ObtenirProduitsTous(
            string codeProtection);

        IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(
            string codeProtection, DateTime date);

        IEnumerable<CoverageProduct> ObtenirProduitsTous(
            string plateforme,
            PolicyProductType typeProduit);

        IEnumerable<CoverageProduct> ObtenirProduitsValidesSelonDate(
            string plateforme,
            PolicyProductType typeProduit,
            DateTime date);

        IEnumerable<CoverageProduct> ObtenirProduitsPourPlateformeTous(
            string plateforme);

        IEnumerable<CoverageProduct> ObtenirProduitsPourPlateformeValidesSelonDate(
            string plateforme,
            DateTime date);
		PolicyProductType ObtenirFamilleTous(CoverageProductCode productCode);
        PolicyProductType ObtenirFamilleValidesSelonDate(CoverageProductCode productCode, DateTime date);
        PolicyProductType ObtenirFamilleSelonShortname(string shortname);
    }
}
