/*
 * Workflow for creating, modifying and deleting riders. Creation returns a CreerAvenantReponse,
 * while modify and delete return only a ReponseService status. Reading riders is offered only by
 * the Services.IAvenant contract.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IAvenant
    {
        Task<ReponseService<CreerAvenantReponse>> CreerAvenant(CreerAvenantRequete requete);
        Task<ReponseService> ModifierAvenant(ModifierAvenantRequete requete);
        Task<ReponseService> SupprimerAvenant(SupprimerAvenantRequete requete);
    }
}
