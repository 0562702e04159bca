/*
 * Builds product-grouping results in two steps: one method pairs a product code with a family name
 * as a ProduitRegroupementProduits item, and the other wraps a sequence of such items in an
 * ObtenirProduitsRegroupementProduitsReponse. The class keeps no state, so the methods can be
 * called in any order.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse;
using System;
using VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Produit.Interface.Assembleur;

namespace VALVIVIO.IPA.Service.Produit.Assembleur
{
    public class Regroupement : IRegroupement
    {
        #region Methodes - interface publique

        /// <summary>
        /// Servie d'assembleur de produits regroupement produits
        /// </summary>
        /// <param name="codeProduit"></param>
        /// <param name="famille"></param>
        /// <returns></returns>
        public ProduitRegroupementProduits AssemblerProduitRegroupementProduits(CoverageProductCode codeProduit, String famille)
        {
            // Both arguments are assigned without any check, so a null famille or code is passed
            // straight into the item.
            ProduitRegroupementProduits produitRegroupementProduits = new ProduitRegroupementProduits()
            {
                CodeProduit = codeProduit,
                Famille = famille
            };

            return produitRegroupementProduits;
        }

        /// <summary>
        /// Servie d'assembleur de réponse de produits regroupement produits
        /// </summary>
        /// <param name="produitRegroupementProduits"></param>
        /// <returns></returns>
        public ObtenirProduitsRegroupementProduitsReponse AssemblerObtenirProduitsRegroupementProduitsReponse(IEnumerable<ProduitRegroupementProduits> produitRegroupementProduits)
        {
            // The caller's sequence is handed to the response as given, with no filtering,
            // ordering or null check here.
            ObtenirProduitsRegroupementProduitsReponse obtenirProduitsRegroupementProduitsReponse = new ObtenirProduitsRegroupementProduitsReponse()
            {
                ProduitsRegroupementProduits = produitRegroupementProduits
            };

            return obtenirProduitsRegroupementProduitsReponse;
        }
        #endregion
    }
}
