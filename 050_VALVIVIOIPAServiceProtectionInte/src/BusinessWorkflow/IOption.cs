/*
 * Option workflow: list options, replace the insured on options, add, replace, delete or modify an
 * option, and read the option ids of a protection. Add, replace and modify return the resulting
 * IPACoverageEx, while delete and insured replacement return only a status.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IOption
    {
        Task<ReponseService<ObtenirOptionsReponse>> ObtenirOptions(ObtenirOptionsRequete requete);

        Task<ReponseService> RemplacerAssureOption(IOptionRemplacerAssureRequete requete);

        Task<ReponseService<IPACoverageEx>> AjouterOption(AjouterOptionRequete requete);

        Task<ReponseService<IPACoverageEx>> RemplacerOption(RemplacerOptionRequete requete);

        Task<ReponseService> SupprimerOption(SupprimerOptionRequete requete);

        Task<ReponseService<IPACoverageEx>> ModifierOption(IModifierOptionRequete requete);

        /// <summary>
        /// Returns the bare ids, with no ReponseService wrapper.
        /// </summary>
        Task<IEnumerable<int>> ObtenirOptionIds(int protectionId);
    }
}
