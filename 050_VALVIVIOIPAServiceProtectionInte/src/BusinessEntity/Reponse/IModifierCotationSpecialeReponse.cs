/*
 * Result of changing a special quotation: premium and commission adjustments, a rating date, and
 * the equivalent age, sex and status, all of them nullable.
 */
using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public interface IModifierCotationSpecialeReponse
    {
        decimal? PourcentageAjustementPrime { get; set; }
        int? DureeAjustementPrime { get; set; }
        decimal? PourcentageAjustementCommission { get; set; }
        bool? EstCotationSpeciale { get; set; }
        DateTime? DateTarification { get; set; }
        int? AgeEquivalent { get; set; }
        string SexeEquivalent { get; set; }
        bool? StatutEquivalent { get; set; }
    }
}
