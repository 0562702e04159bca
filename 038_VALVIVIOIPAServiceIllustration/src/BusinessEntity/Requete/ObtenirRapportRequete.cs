/*
 * Policy id with an agent code held as an int.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirRapportRequete : IObtenirRapportRequete
    {
        public int PoliceId { get; set; }
        public int CodeAgent { get; set; }
    }
}
