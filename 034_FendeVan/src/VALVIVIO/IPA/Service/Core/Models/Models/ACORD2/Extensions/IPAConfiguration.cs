/*
 * Groups IPA configuration settings: a default policy product type code, nested parameter objects
 * for special quotes, savings and participation, a default product-comparison amount and a minimum
 * establishment date.
 */
using FendeVan.Core.Models.Common;
using FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions;
using System;

namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    public class IPAConfiguration
    {
        #region Constructors
        /// <summary>
        /// Creates every reference-typed property up front so readers can use them without null
        /// checks; the int and DateTime keep their defaults, 0 and DateTime.MinValue.
        /// </summary>
        public IPAConfiguration()
        {
            IPADefaultPolicyProductTypeCode = new AttributeValueItem();
            IPACotationSpeciale = new IPACotationSpeciale();
            IPAEpargne = new IPAEpargne();
            IPAParticipation = new IPAParticipation();
        }
        #endregion

        #region Public Properties
        public AttributeValueItem IPADefaultPolicyProductTypeCode { get; set; }

        public IPACotationSpeciale IPACotationSpeciale { get; set; }

        public IPAEpargne IPAEpargne { get; set; }

        public IPAParticipation IPAParticipation { get; set; }

        public int IPAComparaisonProduitMontantDefaut { get; set; }

        public DateTime IPADateEtablissementMin { get; set; }
        #endregion
    }
}
