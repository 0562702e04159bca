/*
 * Workflow entry point that turns a policy id into an IObtenirExigencesReply.
 */
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessWorkflow
{
    public interface IExigence
    {
        IObtenirExigencesReply ObtenirExigences(int policyId);
    }
}
