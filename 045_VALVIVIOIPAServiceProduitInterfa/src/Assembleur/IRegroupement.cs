/*
 * Declares the assembler that turns product codes and family names into grouping entries, then
 * wraps a sequence of those entries into the response object; nothing here fixes an order of
 * calls.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Produit.Interface.Assembleur
{
    public interface IRegroupement
    {
        #region Methods

        #region AssemblerProduitRegroupementProduits - ProduitRegroupementProduits

        /// <summary>
        /// Pairs one CoverageProductCode with a family given as a plain string, not an enum, in a
        /// ProduitRegroupementProduits.
        /// </summary>
        ProduitRegroupementProduits AssemblerProduitRegroupementProduits(CoverageProductCode codeProduit, string famille);

        #endregion AssemblerProduitRegroupementProduits - ProduitRegroupementProduits
        
        #region AssemblerObtenirProduitsRegroupementProduitsReponse - ObtenirProduitsRegroupementProduitsReponse
        ObtenirProduitsRegroupementProduitsReponse AssemblerObtenirProduitsRegroupementProduitsReponse(IEnumerable<ProduitRegroupementProduits> produitRegroupementProduits);
        #endregion

        #endregion Methods
    } // Interface: end
} // Namespace: end
