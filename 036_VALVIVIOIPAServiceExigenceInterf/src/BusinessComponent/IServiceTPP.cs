/*
 * Declares one operation that turns an IExigencesRequest into an IExigencesReply.
 */
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent
{
    public interface IServiceTPP
    {
        IExigencesReply ObtenirExigenceXPert(IExigencesRequest requete);
    }
}
