using FendeVan.Core.Models.Common;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    /// <summary>
    /// Information lié aux regroupements de produits de la page 2 de la protection PROTECTION (soumission)
    /// </summary>
    public class IPARegroupementProduits : AttributeValueItem
    {
        #region Constructors
        /// <summary>
        /// Adds no members or behaviour. All state comes from AttributeValueItem.
        /// </summary>
        public IPARegroupementProduits()
        {

        }
        #endregion
    }
}
