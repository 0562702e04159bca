/*
 * Result holder with a single decimal rate property named tauxENH.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class DeterminerTauxENHReponse
    {
        public decimal tauxENH { get; set; }
    }
}
