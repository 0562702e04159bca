/*
 * Answers an equivalent-age query with optional age, sex and status, plus two flags about special
 * rating of sex and eligibility for the calculation.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Enums;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Reponse
{
    public class ObtenirAgeEquivalentReponse : IObtenirAgeEquivalentReponse
    {
        /// <summary>
        /// Both flags are set to false up front, so a response left unfilled reports neither as
        /// true.
        /// </summary>
        public ObtenirAgeEquivalentReponse()
        {
            SexeEstCotationSpeciale = false;
            EstAdmissibleCalcEqui = false;
        }
        public int? AgeEquivalent { get; set; }
        public Gender? SexeEquivalent { get; set; }
        public bool? StatutEquivalent { get; set; }
        public bool SexeEstCotationSpeciale { get; set; }
        public bool EstAdmissibleCalcEqui { get; set; }
    }
}
