/*
 * Declares policy operations that invalidate calculations and save, mark the platform obsolete or
 * not obsolete, read the platform, and change the province. Several come in pairs that take either
 * a policy id or a loaded policy, in synchronous or asynchronous form, and most take the caller's
 * database context.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface IPolice
    {
        Task<BaseReponse> InvaliderCalculsEtSauvegarder(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification);
        void InvaliderCalculsEtSauvegarder(int policeId, IIPAFendeVanDbContext contexteBD);
        void RendrePlateformeObsolete(int policeId, IIPAFendeVanDbContext contexteBD);
        /// <summary>
        /// This is the synchronous twin of the first overload and returns the BaseReponse directly
        /// instead of a task.
        /// </summary>
        BaseReponse InvaliderCalculsEtSauvegarderSynchrone(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification);
        BaseReponse RendrePlateformeObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD);
        Task<BaseReponse> RendrePlateformeNonObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD);
        Task<BaseReponse> RendrePlateformeNonObsolete(int policeId);
        string ObtenirPlateforme(int policeId);
        Task<ReponseService> ModifierProvince(int policeId, int codeProvince, IIPAFendeVanDbContext contexteBD);
    }
}
