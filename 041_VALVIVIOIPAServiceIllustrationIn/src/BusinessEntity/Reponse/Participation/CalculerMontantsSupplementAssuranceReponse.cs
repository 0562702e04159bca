/*
 * Holds three integer insurance amounts (protection, supplement and total) as a calculation
 * result; none is computed here.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class CalculerMontantsSupplementAssuranceReponse
    {
        public int MontantAssuranceProtection { get; set; }

        public int MontantSupplementAssurance { get; set; }

        public int MontantTotalAssurance { get; set; }
    }
}
