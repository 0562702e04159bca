/*
 * Request carrying only the id of the policy whose policyholders are looked up.
 */
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity.Requete;
namespace VALVIVIO.IPA.Service.Client.BusinessEntity.Requete
{
    public class ObtenirPreneursRequete : IObtenirPreneursRequete
    {
        public int PoliceId { get; set; }
    }
}
