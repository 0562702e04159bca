/*
 * Exposes benefit (prestation) operations as a service by handing each request to a workflow, a
 * business component or a dedicated read component. Most calls pass the request through and return
 * the delegate's response as is. Reading benefits is the exception: this class opens its own
 * database context on the Ipa schema and configures it before handing it to the read component.
 * The context lives only for the duration of that one read.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Services
{
    public class Prestation : Interface.Services.IPrestation
    {
        private readonly Interface.BusinessWorkflow.IPrestation _prestationBW;
        private readonly Interface.BusinessComponent.IPrestation _prestationBC;
        /// <summary>
        /// Read component used only by ObtenirPrestations; it is separate from _prestationBC and
        /// receives a context supplied by this class.
        /// </summary>
        private readonly IObtenirPrestations _obtenirPrestationsBc;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public Prestation(
            Interface.BusinessWorkflow.IPrestation prestationBW,
            Interface.BusinessComponent.IPrestation prestationBC,
            IObtenirPrestations obtenirPrestationsBC,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _prestationBW = prestationBW;
            _prestationBC = prestationBC;
            _obtenirPrestationsBc = obtenirPrestationsBC;
            _dbContextFactory = dbContextFactory;
        }

        #region IPrestation
        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>> ObtenirPrestations(
            ObtenirPrestationsRequete requete)
        {
            // The cast assumes the factory returns an IIPAFendeVanDbContext for the Ipa schema;
            // any other type throws InvalidCastException. The using block disposes the context
            // once the awaited read completes, so the read must finish inside it.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                // With Entity Framework proxies and lazy loading off, returned entities are plain
                // objects whose related data is loaded only if the read component asks for it
                // explicitly. This keeps navigation properties from trying to query through the
                // context after it has been disposed.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;

                // ConfigureAwait(false) resumes on any thread instead of the captured context; the
                // await stays inside the using so disposal waits for the result.
                return await _obtenirPrestationsBc.Obtenir(requete, contexteBD).ConfigureAwait(false);
            }
        }

        public async Task<ReponseService<ModifierStructurePrimeReponse>> ModifierStructurePrime(
            ModifierStructurePrimeRequete requete)
        {
            // Premium structure changes go to the business component, not the workflow like the
            // other writes.
            return await _prestationBC.ModifierStructurePrime(requete);
        }

        public async Task<ReponseService<IEnumerable<Interface.BusinessEntity.Protection>>> ReinitialiserPrestations(
            ReinitialiserPrestationsRequete requete)
        {
            return await _prestationBW.ReinitialiserPrestations(requete);
        }

        public async Task<ReponseService<CreerPrestationReponse>> CreerPrestation(
            CreerPrestationRequete requete)
        {
            return await _prestationBW.CreerPrestation(requete);
        }

        public async Task<ReponseService<Interface.BusinessEntity.Protection>> ModifierSurprime(
            ModifierSurprimePrestationRequete requete)
        {
            return await _prestationBW.ModifierSurprime(requete);
        }

        public async Task<ReponseService<DefinirProtectionsAccidentMaladieReponse>> DefinirProtectionsAccidentMaladie(
            DefinirProtectionsAccidentMaladieRequete requete)
        {
            return await _prestationBW.DefinirProtectionsAccidentMaladie(requete);
        }
        #endregion
    }
}
