/*
 * Declares the business-component steps around exigences: build an IExigencesRequest from a policy
 * id, filter an IExigencesReply, derive per-insured grids from a request, and add entries to a
 * reply. That last step returns void, so any effect must reach the caller through the reply object
 * passed in.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Exigence.Interface.BusinessEntity;

namespace VALVIVIO.IPA.Service.Exigence.Interface.BusinessComponent
{
    public interface IExigence
    {
        IExigencesRequest ObtenirExigencesRequest(int policyId);

        IExigencesReply FiltreExigencesInterne(IExigencesReply replyServiceTpp);

        IEnumerable<GrilleParAssure> ObtenirGrilleMontantParAssure(IExigencesRequest exigencesRequest);

        void AjouterExigencesFinancieresSupplementaires(int policyId, IExigencesReply exigencesReply);
    }
}
