/*
 * Links one agent to one string value for one report option id.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Illustration.BusinessEntity
{
    public class PreferenceUtilisateur : IPreferenceUtilisateur
    {
        public int optionRapportId { get; set; }
        public int agentId { get; set; }
        public string valeur { get; set; }
    }
}
