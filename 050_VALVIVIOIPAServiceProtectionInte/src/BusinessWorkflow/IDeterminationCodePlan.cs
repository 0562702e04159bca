/*
 * Synchronous lookups of plan, sub-table and guarantee codes, each returned in a ReponseService.
 * Plan codes come either from a request or from a protection id. The EXO and MG variants take the
 * same request type.
 */
using FendeVan.Clients.Quanedor.Core.Types.Services;

using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;

using System;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IDeterminationCodePlan
    {
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(DeterminerCodePlanRequete requete);

        /// <summary>
        /// Overload keyed by protection id; the date is optional and defaults to null.
        /// </summary>
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(int protectionId, DateTime? date = null); 

        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanEXO(DeterminerCodePlanRequete requete);
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanMG(DeterminerCodePlanRequete requete);
        ReponseService<DeterminerCodeSousTableReponse> DeterminerCodesSousTable(DeterminerCodeSousTableRequete requete);
        ReponseService<DeterminerCodeGarantieOscarReponse> DeterminerCodeGarantieOscar(DeterminerCodeGarantieOscarRequete requete);
    }
}
