/*
 * Input naming the policy by IdPolice, also used by ObtenirEstPaiementAbrege in the workflow.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class ObtenirParticipationRequete
    {
        public int IdPolice { get; set; }
    }
}
