/*
 * Input naming, by integer IdPolice, the policy whose participation is initialised.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete.Participation
{
    public class InitialiserParticipationRequete
    {
        public int IdPolice { get; set; }
    }
}
