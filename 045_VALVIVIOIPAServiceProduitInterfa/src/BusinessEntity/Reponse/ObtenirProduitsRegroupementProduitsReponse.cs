/*
 * A response carrying the grouped product entries built by
 * IRegroupement.AssemblerObtenirProduitsRegroupementProduitsReponse.
 */
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity.Reponse
{
    public class ObtenirProduitsRegroupementProduitsReponse 
    {
        #region Properties

        #region ProduitsRegroupementProduits - IEnumerable(Of ProduitRegroupementProduits)

        /// <summary>
        /// Stays null until set, because no empty default is assigned.
        /// </summary>
        public IEnumerable<ProduitRegroupementProduits> ProduitsRegroupementProduits { get; set; }

        #endregion ProduitsRegroupementProduits - IEnumerable(Of ProduitRegroupementProduits)

        #endregion Properties
    } // Class: end
} // Namespace: end
