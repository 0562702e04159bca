/*
 * Describes one description entry and lets a caller copy it, so a list step can add a variant
 * without changing the original.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Rapport.Interface.BusinessEntity
{
    public class DescriptionInfo
    {
        public string CouvertureId { get; set; }

        public string ShortName { get; set; }

        public CoverageProductCode ProductCode { get; set; }

        public string SuffixeVariationDescription { get; set; }

        public string SuffixeVersionTexte { get; set; }

        public string NomFichier { get; set; }

        /// <summary>
        /// Builds a new instance and assigns each of the six properties from this one, so setting a
        /// property on the copy later leaves this object unchanged.
        /// </summary>
        public DescriptionInfo Cloner()
        {
            return new DescriptionInfo
            {
                CouvertureId = this.CouvertureId,
                ShortName = this.ShortName,
                ProductCode = this.ProductCode,
                SuffixeVariationDescription = this.SuffixeVariationDescription,
                SuffixeVersionTexte = this.SuffixeVersionTexte,
                NomFichier = this.NomFichier
            };
        }
    }
}
