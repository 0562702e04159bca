/*
 * A mutable pairing of a coverage product code with the family name it is grouped under.
 */
#region using directives

using FendeVan.Core.Models.Constants;

#endregion using directives

namespace VALVIVIO.IPA.Service.Produit.Interface.BusinessEntity
{
    public class ProduitRegroupementProduits
    {
        #region Properties

        #region Famille - String

        /// <summary>
        /// Plain string; AssemblerProduitRegroupementProduits takes the family in this same form.
        /// </summary>
        public string Famille { get; set; }

        #endregion Famille - String

        #region CodeProduit - CoverageProductCodeEnum

        public CoverageProductCode CodeProduit { get; set; }

        #endregion CodeProduit - CoverageProductCodeEnum

        #endregion Properties
    } // Class: end
} // Namespace: end
