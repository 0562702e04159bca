/*
 * Looks up a preference by option id and agent id.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ObtenirPreferenceUtilisateurRequete : IObtenirPreferenceUtilisateurRequete
    {
        public int optionRapportId { get; set; }
        public int agentId { get; set; }
    }
}
