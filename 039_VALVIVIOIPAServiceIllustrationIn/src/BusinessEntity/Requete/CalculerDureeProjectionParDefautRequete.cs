/*
 * Carries the policy id used for a default projection-duration calculation.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class CalculerDureeProjectionParDefautRequete
    {
        public int PoliceId { get; set; }
    }
}
