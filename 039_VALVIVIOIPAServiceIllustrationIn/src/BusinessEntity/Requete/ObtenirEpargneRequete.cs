/*
 * Carries the policy id whose savings data is requested.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete
{
    public class ObtenirEpargneRequete
    {
        public int PoliceId { get; set; }
    }
}
