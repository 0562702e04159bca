/*
 * Empty payload that the workflow's MettreAJourParticipation wraps in ReponseService.
 */
namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse.Participation
{
    public class MettreAJourParticipationReponse
    {
    }
}
