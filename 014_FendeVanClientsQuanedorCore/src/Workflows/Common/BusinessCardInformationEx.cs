/*
 * Extends business card information with a two-line address, city, postal code, province code and
 * optional ids for professional designation, network and financial centre; the MaxLength
 * attributes cap the city at 50 and the postal code at 7 characters for validation.
 */
using System.ComponentModel.DataAnnotations;
using FendeVan.Core.Workflows.BusinessCards.Common;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Common
{
    public class BusinessCardInformationEx : BusinessCardInformation
    {
        public string IPA_AdresseLigne1 { get; set; }

        public string IPA_AdresseLigne2 { get; set; }

        [MaxLength(50)]
        public string IPA_Ville { get; set; }

        /// <summary>
        /// Max Length for CodePostal
        /// </summary>
        [MaxLength(7)]
        public string IPA_CodePostal { get; set; }

        public int? IPA_CodeProvince { get; set; }

        public int? IPA_DesignationProId { get; set; }

        public int? IPA_ReseauId { get; set; }

        public int? IPA_CentreFinancierId { get; set; }

    }
}
