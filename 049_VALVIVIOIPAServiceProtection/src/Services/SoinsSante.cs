/*
 * Exposes health-care (soins santé) coverage operations as a service: creation, family-situation
 * change, protection-regime change and insured replacement, each backed by its own workflow. Every
 * operation comes in two overloads. One takes a database context from the caller, so several calls
 * can share it. The other opens its own Ipa-schema context from the factory and delegates to the
 * first. Creation and insured replacement return the workflow's response as is. The two
 * modification methods return a fixed success once the workflow call completes.
 */
using System.Threading.Tasks;
using BusinessEntity = VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using BusinessWorkflow = VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using System;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Services
{
    public class SoinsSante : Interface.Services.ISoinsSante
    {
        #region Fields
        /// <summary>
        /// Each workflow field serves exactly one operation pair below; none is null-checked in the
        /// constructor.
        /// </summary>
        private readonly Interface.BusinessWorkflow.ICreationSoinsSante _creationSoinsSante;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly Interface.BusinessWorkflow.IModifierSituationFamiliale _modifierSituationFamiliale;
        private readonly Interface.BusinessWorkflow.IModificationRegimeProtection _modifierRegimeProtection;
        private readonly Interface.BusinessWorkflow.IRemplacementAssureSoinsSante _remplacementAssureSoinsSante;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur de la classe qui instancie les dépendances de la classe.
        /// </summary>
        /// <param name="creationSoinsSante">Classe contenant le BWorkflow de soins de santé.</param>
        /// <param name="dbContextFactory">Factory pour instancier des contextes de BD</param>
        public SoinsSante(
            Interface.BusinessWorkflow.ICreationSoinsSante creationSoinsSante,
            IFendeVanDbContextFactory dbContextFactory,
            Interface.BusinessWorkflow.IModifierSituationFamiliale modificationSituationFamiliale,
            Interface.BusinessWorkflow.IModificationRegimeProtection modificationRegimeProtection,
            Interface.BusinessWorkflow.IRemplacementAssureSoinsSante remplacementAssureSoinsSante)
        {
            _creationSoinsSante = creationSoinsSante;
            _dbContextFactory = dbContextFactory;
            _modifierSituationFamiliale = modificationSituationFamiliale;
            _modifierRegimeProtection = modificationRegimeProtection;
            _remplacementAssureSoinsSante = remplacementAssureSoinsSante;
        }
        #endregion

        /// <summary>
        /// Creation Soins Sante
        /// </summary>
        /// <param name="requete">Donnees pour la creation</param>
        /// <returns>Id du SoinsSante cree</returns>
        public async Task<ReponseService<string>> Creer(Interface.BusinessEntity.Requete.CreationSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // Returns the workflow's response unchanged, including its success flag and the
            // created id.
            return await _creationSoinsSante.Creer(requete, contexteBD);
        }

        /// <summary>
        /// Creation Soins Sante
        /// </summary>
        /// <param name="requete">Donnees pour la creation</param>
        /// <returns>Id du SoinsSante cree</returns>
        public async Task<ReponseService<string>> Creer(Interface.BusinessEntity.Requete.CreationSoinsSanteRequete requete)
        {
            // The context is disposed when the using block ends, after the awaited creation
            // finishes; the cast requires the factory to return an IIPAFendeVanDbContext for Ipa.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                return await Creer(requete, contexteBD);
            }
        }
        /// <summary>
        /// Permet de modifier la situation familiale
        /// </summary>
        public async Task<ReponseService> ModifierSituationFamiliale(Interface.BusinessEntity.Requete.ModifierSituationFamilialeRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // The workflow call returns no result that is examined here. Success is reported
            // whenever it completes without throwing, and any exception reaches the caller instead
            // of a failed ReponseService.
            await _modifierSituationFamiliale.Modifier(requete, contexteBD); 

            return new ReponseService
            {
                EstSucces = true
            };
        }

        /// <summary>
        /// Permet de modifier la situation familiale
        /// </summary>
        public async Task<ReponseService> ModifierSituationFamiliale(Interface.BusinessEntity.Requete.ModifierSituationFamilialeRequete requete)
        {
            // Same pattern as creation: own context per call, disposed only after the awaited
            // modification completes.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                return await ModifierSituationFamiliale(requete, contexteBD);
            }
        }
        /// <summary>
        /// Mettre à jour le régime protection
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService> ModifierRegimeProtection(Interface.BusinessEntity.Requete.ModifierRegimeProtectionRequete requete)
        {
            // Opens a context only for this one call; callers that already hold a context should
            // use the two-argument overload to share it.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                return await ModifierRegimeProtection(requete, contexteBD);
            }
        }

        public async Task<ReponseService> ModifierRegimeProtection(Interface.BusinessEntity.Requete.ModifierRegimeProtectionRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // Only PoliceId and RegimeProtection are read from the request, so other request
            // fields have no effect. A null requete throws NullReferenceException before the
            // workflow is called.
            await _modifierRegimeProtection.Modifier(requete.PoliceId, requete.RegimeProtection, contexteBD);

            // As with the family-situation change, success is fixed to true and carries no
            // messages; failures surface only as exceptions.
            return new ReponseService
            {
                EstSucces = true
            };
        }

        public async Task<ReponseService> RemplacerAssure(Interface.BusinessEntity.Requete.RemplacerAssureSoinsSanteRequete requete)
        {
            // Owns and disposes its context like the other single-argument overloads.
            using (var contexteBD = (IIPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.Ipa))
            {
                return await RemplacerAssure(requete, contexteBD);
            }
        }

        public async Task<ReponseService> RemplacerAssure(Interface.BusinessEntity.Requete.RemplacerAssureSoinsSanteRequete requete, IIPAFendeVanDbContext contexteBD)
        {
            // Unlike the two modification methods, this returns the workflow's own response, so
            // the workflow decides the success flag and messages.
            return await _remplacementAssureSoinsSante.RemplacerAssure(requete, contexteBD);
        }
    }
}
