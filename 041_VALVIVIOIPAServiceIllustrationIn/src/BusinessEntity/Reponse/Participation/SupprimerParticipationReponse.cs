/*
 * Empty payload that SupprimerParticipation in both interfaces wraps in ReponseService.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class SupprimerParticipationReponse
    {
    }
}
