/*
 * A single async search returning a sequence of BusinessEntity.IUtilisateur in ReponseService; the
 * entity name is qualified because this workflow interface is also named IUtilisateur.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface IUtilisateur
    {
        Task<ReponseService<IEnumerable<BusinessEntity.IUtilisateur>>> RechercherUtilisateurs(IRechercheUtilisateursRequete requete);
    }
}
