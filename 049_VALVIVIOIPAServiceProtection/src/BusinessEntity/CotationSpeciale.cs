/*
 * Carries the special-rating settings of a coverage: premium and commission adjustment
 * percentages, adjustment duration, rating date, equivalent sex, age and rate flag, and a plan
 * code. Every field but the code is nullable, so unset stays distinct from zero or false.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity
{
    public class CotationSpeciale : ICotationSpeciale
    {
        public bool? EstCotationSpeciale { get; set; }
        public decimal? PourcentageAjustementPrime { get; set; }
        public int? DureeAjustementPrime { get; set; }
        public decimal? PourcentageAjustementCommission { get; set; }
        public DateTime? DateTarification { get; set; }
        public Gender? SexeEquivalent { get; set; }
        public int? AgeEquivalent { get; set; }
        public bool? TauxEquivalent { get; set; }
        public string CodeDePlan { get; set; }

    }
}
