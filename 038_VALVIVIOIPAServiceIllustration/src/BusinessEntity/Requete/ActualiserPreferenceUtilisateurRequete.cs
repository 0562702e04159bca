/*
 * Sets one user preference value; the option is named by report id plus option key, not by the
 * optionRapportId used on PreferenceUtilisateur.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete
{
    public class ActualiserPreferenceUtilisateurRequete : IActualiserPreferenceUtilisateurRequete
    {
        public int reportId { get; set; }
        public string reportOptionKey { get; set; }
        public int agentId { get; set; }
        public string valeur { get; set; }
    }
}
