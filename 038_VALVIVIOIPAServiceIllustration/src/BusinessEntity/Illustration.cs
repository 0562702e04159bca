/*
 * Plain settable fields describing an illustration: effective date, payment frequency, product
 * code, platform, province and flags.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;
using System;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class Illustration : IIllustration
    {
        public int Id { get; set; }
        public DateTime DateEffective { get; set; }
        public PaymentMode Frequence { get; set; }
        public bool EstCotationSpeciale { get; set; }
        public string PolicyProductCode { get; set; }
        public string Plateforme { get; set; }
        /// <summary>
        /// Plain int count, 0 unless set.
        /// </summary>
        public int CompteurProtections { get; set; }
        /// <summary>
        /// Nullable, so an unset family situation stays null rather than 0.
        /// </summary>
        public int? SituationFamiliale { get; set; }
        /// <summary>
        /// Required int, unlike the nullable province on CoordonneesRepresentant.
        /// </summary>
        public int CodeProvince { get; set; }
        public bool AppliquerRabais { get; set; }
    }
}
