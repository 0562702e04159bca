/*
 * Input naming, by integer IdPolice, the policy whose participation is deleted.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class SupprimerParticipationRequete
    {
        public int IdPolice { get; set; }
    }
}
