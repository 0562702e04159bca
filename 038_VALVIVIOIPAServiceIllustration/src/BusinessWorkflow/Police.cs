/*
 * Workflow layer over the policy business component. Most methods forward their arguments
 * unchanged to _policeBC. ModifierRabaisSoinsSante and ModifierProvince also open an IPA database
 * context from the factory when the caller gives none. ModifierRabaisSoinsSante loads the policy,
 * sets AppliquerRabais, marks the platform obsolete, then invalidates calculations and saves with
 * notification. Contexts made here are disposed once the awaited call finishes, while contexts
 * passed in stay the caller's to dispose.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Illustration.BusinessWorkflow
{
    public class Police : Interface.BusinessWorkflow.IPolice
    {
        /// <summary>
        /// Business component that does the real policy work; every method of this class reaches
        /// it.
        /// </summary>
        private readonly IPolice _policeBC;

        /// <summary>
        /// Used only by the overloads that take no context, to open one over SchemaName.IPA.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Both dependencies are injected and stored as given; they are not checked for null.
        /// </summary>
        public Police(IPolice policeBC, IFendeVanDbContextFactory dbContextFactory)
        {
            _policeBC = policeBC;
            _dbContextFactory = dbContextFactory;
        }

        /// <summary>
        /// Async forwarder; the context and notification flag go through unchanged, and so does the
        /// result.
        /// </summary>
        public async Task<BaseReponse> InvaliderCalculsEtSauvegarder(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification)
        {
            return await _policeBC.InvaliderCalculsEtSauvegarder(police, contexteBD, doitEffectuerNotification);
        }

        /// <summary>
        /// Blocking variant of the forwarder above, for callers that cannot await.
        /// </summary>
        public BaseReponse InvaliderCalculsEtSauvegarderSynchrone(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD, bool doitEffectuerNotification)
        {
            return _policeBC.InvaliderCalculsEtSauvegarderSynchrone(police, contexteBD, doitEffectuerNotification);
        }

        /// <summary>
        /// Overload by id that returns nothing, so the caller gets no BaseReponse.
        /// </summary>
        public void InvaliderCalculsEtSauvegarder(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            _policeBC.InvaliderCalculsEtSauvegarder(policeId, contexteBD);
        }

        /// <summary>
        /// Marks the platform obsolete through the caller's context and returns the component's
        /// response.
        /// </summary>
        public BaseReponse RendrePlateformeObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            return _policeBC.RendrePlateformeObsolete(police, contexteBD);
        }

        /// <summary>
        /// Overload by id with no response.
        /// </summary>
        public void RendrePlateformeObsolete(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            _policeBC.RendrePlateformeObsolete(policeId, contexteBD);
        }

        /// <summary>
        /// Async reverse of RendrePlateformeObsolete, using the caller's context.
        /// </summary>
        public async Task<BaseReponse> RendrePlateformeNonObsolete(IPAPolicyEx police, IIPAFendeVanDbContext contexteBD)
        {
            return await _policeBC.RendrePlateformeNonObsolete(police, contexteBD);
        }

        /// <summary>
        /// Forwards only the id; no context is passed from this layer.
        /// </summary>
        public async Task<BaseReponse> RendrePlateformeNonObsolete(int policeId)
        {
            return await _policeBC.RendrePlateformeNonObsolete(policeId);
        }

        /// <summary>
        /// Convenience overload that owns its context for the length of the update.
        /// </summary>
        public async Task<ReponseService> ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique)
        {
            // The factory result is cast to IIPAFendeVanDbContext; awaiting inside the using keeps
            // the context alive until the update completes, while returning the task unawaited
            // would dispose it too early.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                return await ModifierRabaisSoinsSante(policeId, estRabaisApplique, contexteBD);
            }
        }

        /// <summary>
        /// The context belongs to the caller, who must keep it open until this task completes.
        /// </summary>
        public async Task<ReponseService> ModifierRabaisSoinsSante(int policeId, bool estRabaisApplique, IIPAFendeVanDbContext contexteBD)
        {
            // Find returns null for an unknown id, and the assignment below then throws before
            // anything is saved.
            var police = contexteBD.IPAPolicyEx.Find(policeId);
            police.AppliquerRabais = estRabaisApplique;

            // Runs on the same tracked entity and context before the save step, so both steps see
            // the new AppliquerRabais value.
            _policeBC.RendrePlateformeObsolete(police, contexteBD);
            // Passes true, so notification is requested; success is reported whenever these calls
            // finish without throwing, and their BaseReponse values are not read.
            await _policeBC.InvaliderCalculsEtSauvegarder(police, contexteBD, true);

            return new ReponseService { EstSucces = true };
        }

        /// <summary>
        /// Opens its own context and returns the component's ReponseService as is; the context is
        /// disposed after the await.
        /// </summary>
        public async Task<ReponseService> ModifierProvince(int policeId, int codeProvince)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                return await _policeBC.ModifierProvince(policeId, codeProvince, contexteBD);
            }
        }
    }
}
