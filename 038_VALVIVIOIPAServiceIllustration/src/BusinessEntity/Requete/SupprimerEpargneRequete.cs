/*
 * Request naming the policy whose savings are targeted.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class SupprimerEpargneRequete : ISupprimerEpargneRequete
    {
        public int PoliceId { get; set; }
    }
}
