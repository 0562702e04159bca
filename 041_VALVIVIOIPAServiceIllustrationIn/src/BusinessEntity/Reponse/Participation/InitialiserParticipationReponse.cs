/*
 * Result of InitialiserParticipation holding only the integer IdParticipation.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class InitialiserParticipationReponse
    {
        public int IdParticipation { get; set; }
    }
}
