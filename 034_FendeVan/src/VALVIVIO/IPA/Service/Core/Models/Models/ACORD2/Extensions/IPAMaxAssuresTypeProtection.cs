using FendeVan.Core.Models.Common;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    /// <summary>
    /// Permet de savoir le nombre max d'assurés dans les produits qui peuvent avoir plusieurs assurés (PRP, PDCPROT et PRINTEMP)
    /// </summary>
    public class IPAMaxAssuresTypeProtection
    {
        #region Constructors
        /// <summary>
        /// LivesType is created empty, so it is never null before the configuration is read.
        /// </summary>
        public IPAMaxAssuresTypeProtection()
        {
            LivesType = new AttributeValueItem();
        }
        #endregion

        #region Public Properties
        public AttributeValueItem LivesType { get; set; }
        #endregion
    }
}
