/*
 * Workflow with one async operation that modifies an insured from an IModifierAssureRequete and
 * returns a ReponseService status.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IAssure
    {
        Task<ReponseService> ModifierAssure(IModifierAssureRequete requete);
    }
}
