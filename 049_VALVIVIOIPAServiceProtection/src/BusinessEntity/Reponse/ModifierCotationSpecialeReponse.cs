/*
 * Holds special-rating values as they stand: premium and commission adjustments, duration, special
 * flag, rating date and equivalent age and status, with sex kept as a string rather than the
 * Gender enum used by CotationSpeciale.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using System;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class ModifierCotationSpecialeReponse : IModifierCotationSpecialeReponse
    {
        public decimal? PourcentageAjustementPrime { get; set; }
        public int? DureeAjustementPrime { get; set; }
        public decimal? PourcentageAjustementCommission { get; set; }
        public bool? EstCotationSpeciale { get; set; }
        public DateTime? DateTarification { get; set; }
        public string SexeEquivalent { get; set; }
        public int? AgeEquivalent { get; set; }
        public bool? StatutEquivalent { get; set; }
    }
}
