/*
 * Write-side facade that creates, modifies, deletes and refreshes a policy's professional
 * information by delegating to one workflow per operation. Each operation has an overload that
 * takes a context owned by the caller and one that opens its own context from the factory and
 * disposes it at the end. Only Creer calls SaveChanges in this class; for Modifier, Supprimer and
 * Actualiser, any saving happens inside the workflows. The own-context overload of Modifier turns
 * off proxy creation and lazy loading before it delegates. Actualiser returns the workflow's
 * response unchanged, while the other operations build a response with EstSucces set to true.
 * Exceptions are not caught.
 */
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.RenseignementsProfessionnels.Interface.Service;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.RenseignementsProfessionnels.Service
{
    /// <summary>
    /// Service pour les renseignements professionnels
    /// </summary>
    public class RenseignementsProfessionnels : IRenseignementsProfessionnels
    {
        /// <summary>
        /// The class is bound as a singleton, so it stores only the factory and never a context;
        /// contexts live for one call.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICreationRenseignementsProfessionnels _creationRenseignementsProfessionnels;
        private readonly IModificationRenseignementsProfessionnels _modificationRenseignementsProfessionnels;
        private readonly ISupprimerRenseignementsProfessionnels _supprimerRenseignementsProfessionnels;
        private readonly IObtenirListeProfession _obtenirListeProfession;
        private readonly IActualisationProfession _actualisationProfession;

        public RenseignementsProfessionnels(IFendeVanDbContextFactory dbContextFactory, ICreationRenseignementsProfessionnels creationRenseignementsProfessionnels, IModificationRenseignementsProfessionnels modificationRenseignementsProfessionnels, ISupprimerRenseignementsProfessionnels supprimerRenseignementsProfessionnels, IObtenirListeProfession obtenirListeProfession, IActualisationProfession actualisationProfession)
        {
            _dbContextFactory = dbContextFactory;
            _creationRenseignementsProfessionnels = creationRenseignementsProfessionnels;
            _modificationRenseignementsProfessionnels = modificationRenseignementsProfessionnels;
            _supprimerRenseignementsProfessionnels = supprimerRenseignementsProfessionnels;
            _obtenirListeProfession = obtenirListeProfession;
            _actualisationProfession = actualisationProfession;
        }

        #region Creer

        /// <summary>
        /// SaveChanges commits everything the context is tracking, which includes any changes the
        /// caller made to the same context before this call.
        /// </summary>
        public ReponseService Creer(int policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD)
        {
            _creationRenseignementsProfessionnels.Creer(policeId, plateforme, famille, contexteBD);
            // Without this save, the entities added by the creation workflow would remain only in
            // the context's change tracker and be lost when the context is disposed.
            contexteBD.SaveChanges();

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public ReponseService Creer(int policeId, string plateforme, PolicyProductType famille)
        {
            // Casting through object lets the code compile whatever static type the factory
            // returns, but it throws InvalidCastException at run time if the instance does not
            // implement IIPAFendeVanDbContext.
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)(object)_dbContextFactory.Get(default(SchemaName)))
            {
                return Creer(policeId, plateforme, famille, contexteBD);
            }
        }

        #endregion Creer

        #region Modifier

        /// <summary>
        /// No SaveChanges is called here, so persisting the changes is left to the modification
        /// workflow or to the caller that owns contexteBD.
        /// </summary>
        public async Task<ReponseService> Modifier(RenseignementsProfessionnelsRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            await _modificationRenseignementsProfessionnels.Modifier(requete, contexteBD);

            return new ReponseService
            {
                EstSucces = true,
            };
        }

        public async Task<ReponseService> Modifier(RenseignementsProfessionnelsRequete requete)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)(object)_dbContextFactory.Get(default(SchemaName)))
            {
                // With proxies and lazy loading off, loaded entities are plain classes and
                // navigation properties stay empty unless the workflow loads them explicitly.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // The await keeps the using block open until the workflow's task finishes, so the
                // context is not disposed while the modification is still running.
                return await Modifier(requete, contexteBD);
            }
        }

        #endregion Modifier

        #region Supprimer

        /// <summary>
        /// Unlike Creer, this overload does not call SaveChanges after delegating.
        /// </summary>
        public ReponseService Supprimer(int policeId, IIPAFendeVanDbContext contexteBD)
        {
            _supprimerRenseignementsProfessionnels.Supprimer(policeId, contexteBD);

            return new ReponseService
            {
                EstSucces = true
            };
        }

        public ReponseService Supprimer(int policeId)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)(object)_dbContextFactory.Get(default(SchemaName)))
            {
                return Supprimer(policeId, contexteBD);
            }
        }

        #endregion Supprimer

        #region Actualiser

        /// <summary>
        /// The workflow's ReponseService is returned as is, so EstSucces reflects whatever the
        /// refresh workflow sets.
        /// </summary>
        public async Task<ReponseService> Actualiser(int policeId, string plateforme, PolicyProductType famille, IIPAFendeVanDbContext contexteBD)
        {
            return await _actualisationProfession.Actualiser(policeId, plateforme, famille, contexteBD);
        }

        public async Task<ReponseService> Actualiser(int policeId, string plateforme, PolicyProductType famille)
        {
            using (IIPAFendeVanDbContext contexteBD = (IIPAFendeVanDbContext)(object)_dbContextFactory.Get(default(SchemaName)))
            {
                // Awaiting inside the using block keeps the context alive until the refresh
                // completes, and only then is it disposed.
                return await Actualiser(policeId, plateforme, famille, contexteBD);
            }
        }

        #endregion Actualiser
    }
}
