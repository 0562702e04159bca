/*
 * Police maintenance contract: invalidate calculations and save, mark the platform obsolete or
 * not, and change the health discount flag or the province. Most operations come as overloads
 * taking either a police id or a loaded IPAPolicyEx, and most take an IIPAFendeVanDbContext from
 * the caller.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface IPolice
    {
        /// <summary>
        /// doitEffectuerNotification defaults to true, so callers that omit it get true.
        /// </summary>
        Task<BaseReponse> InvaliderCalculsEtSauvegarder(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification = true);
        void InvaliderCalculsEtSauvegarder(int policeId, IIPAFendeVanDbContext contexteBD);

        void RendrePlateformeObsolete(int policeId, IIPAFendeVanDbContext contexteBD);

        BaseReponse RendrePlateformeObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD);

        Task<BaseReponse> RendrePlateformeNonObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD);

        /// <summary>
        /// Unlike the overload above, takes only an id and no database context.
        /// </summary>
        Task<BaseReponse> RendrePlateformeNonObsolete(int policeId);

        /// <summary>
        /// Blocking counterpart of the async entity overload, with the same default for the
        /// notification flag.
        /// </summary>
        BaseReponse InvaliderCalculsEtSauvegarderSynchrone(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification = true);

        Task<ReponseService> ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique);
        /// <summary>
        /// Same as the overload above but works against a caller-supplied context.
        /// </summary>
        Task<ReponseService> ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique, IIPAFendeVanDbContext contexteBD);
        Task<ReponseService> ModifierProvince(int policeId, int codeProvince);
    }
}
