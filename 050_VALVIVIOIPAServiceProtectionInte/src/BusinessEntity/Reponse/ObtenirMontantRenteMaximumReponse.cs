/*
 * Maximum annuity amount, plus an optional employment insurance amount that may be null.
 */
namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse
{
    public class ObtenirMontantRenteMaximumReponse
    {
        public int RenteMaximale { get; set; }
        public int? MontantAssuranceEmploi { get; set; }
    }
}
