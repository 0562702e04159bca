using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent
{
    /// <summary>
    /// Interface de détermination du code de plan
    /// </summary>
    public interface IDeterminationCodePlan
    {
        /// <summary>
        /// Déterminer le code de plan en fonction des paramètres fournis
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Un objet contenant le code de plan</returns>
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlan(DeterminerCodePlanRequete requete);

        /// <summary>
        /// Variant of DeterminerCodePlan for the EXO case; takes the same request and returns the
        /// same response shape, so callers can switch between the two without remapping.
        /// </summary>
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanEXO(DeterminerCodePlanRequete requete);

        /// <summary>
        /// Déterminer le Code de Plan pour le plan de Médicaux Garantis
        /// </summary>
        /// <param name="requete">Les paramètres de la requête</param>
        /// <returns>Un objet contenant le code de plan</returns>
        ReponseService<DeterminerCodePlanReponse> DeterminerCodePlanMG(DeterminerCodePlanRequete requete);
    }
}
