/*
 * Policy id with report type and language, both free strings.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirNomRapportRequete : IObtenirNomRapportRequete
    {
        public int PoliceId { get; set; }
        public string TypeRapport { get; set; }
        public string LangueUtilisee { get; set; }
    }
}
