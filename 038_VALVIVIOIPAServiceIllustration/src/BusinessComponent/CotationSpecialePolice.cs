/*
 * Reads and updates a policy's special quotation through Entity Framework on the IPA schema. Each
 * method opens its own context from the factory, turns off proxies and lazy loading, and loads the
 * policy by its id; if no policy is found, it throws a ServiceException. The read path loads the
 * policy untracked and hands it to the quotation assembler to build the response. The update path
 * loads the policy tracked and lets the other assembler apply the requested quotation to it. Only
 * when that assembler reports changes does it flag the calculations as stale, mark the policy
 * obsolete and save.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using VALVIVIO.IPA.Service.Illustration.Interface.Assembleur;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Properties;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using VALVIVIO.IPA.Service.Utilitaire.Interface.BusinessComponent;
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Exceptions;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using ShortBus;

namespace VALVIVIO.IPA.Service.Illustration.BusinessComponent
{
    public class CotationSpecialePolice : ICotationSpecialePolice
    {

        private readonly IObtenirCotationSpecialeRequete _asObtenirCotationsSpecialesRequete;
        private readonly Interface.Assembleur.IModifierCotationSpecialePoliceRequete _asModifierCotationSpecialePoliceRequete;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IUtilitaireIllustration _bcUtilitaireIllustration;
        private readonly IOutilsEstObsolete _outilsEstObsolete;
        private readonly IProduitProtection _produitProtection;

        private readonly IMediator _mediator;

        public CotationSpecialePolice(
            IObtenirCotationSpecialeRequete asObtenirCotationsSpecialesRequete,
            Interface.Assembleur.IModifierCotationSpecialePoliceRequete asModifierCotationSpecialePoliceRequete,
            ICurrentInformationService currentInformationService, IMediator mediator,
            IFendeVanDbContextFactory dbContextFactory,
            IUtilitaireIllustration bcUtilitaireIllustration,
            IOutilsEstObsolete outilsEstObsolete,
            IProduitProtection produitProtection)
        {
            _asObtenirCotationsSpecialesRequete = asObtenirCotationsSpecialesRequete;
            _asModifierCotationSpecialePoliceRequete = asModifierCotationSpecialePoliceRequete;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _bcUtilitaireIllustration = bcUtilitaireIllustration;
            _outilsEstObsolete = outilsEstObsolete;
            _produitProtection = produitProtection;

            _mediator = mediator;
        }

        /// <summary>
        /// Obtenir la cotation speciale de la police
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService<IObtenirCotationSpecialePoliceReponse>> ObtenirCotationSpecialePolice(IObtenirCotationSpecialePoliceRequete requete)
        {
            // The factory result is cast to IPAFendeVanDbContext to reach the IPAPolicyEx set, and
            // the using block disposes the context once the response is built.
            using (IPAFendeVanDbContext contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                // With proxies and lazy loading off, the policy entity holds only its own loaded
                // values, and touching a navigation property will not query the database.
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                var policyId = requete.PoliceId;
                // AsNoTracking fits here because this path never saves, so the context does not
                // need to track the entity.
                var policyEF = await contexteBD.IPAPolicyEx.AsNoTracking().FirstOrDefaultAsync(c => c.PolicyId == policyId);

                // A missing policy is signalled by an exception rather than a response with
                // EstSucces false.
                if (policyEF is null)
                    throw new ServiceException(Resources.journal_0007);

                return new ReponseService<IObtenirCotationSpecialePoliceReponse>
                {
                    EstSucces = true,
                    Donnees = _asObtenirCotationsSpecialesRequete.AssemblerCotationsSpeciales(policyEF)
                };
            }
        }

        /// <summary>
        /// Modifier la cotation speciale de la police
        /// </summary>
        /// <param name="requete"></param>
        /// <returns></returns>
        public async Task<ReponseService> ModifierCotationSpecialPolice(Interface.BusinessEntity.Requete.IModifierCotationSpecialePoliceRequete requete)
        {
            var reponse = new ReponseService();
            using (var contexteBD = (IPAFendeVanDbContext)_dbContextFactory.Get(SchemaName.IPA))
            {
                contexteBD.Configuration.ProxyCreationEnabled = false;
                contexteBD.Configuration.LazyLoadingEnabled = false;
                // The entity is tracked so that SaveChangesAsync picks up the edits the assembler
                // makes to it; SingleOrDefaultAsync also throws if two rows share the id.
                var policyEF = await contexteBD.IPAPolicyEx.SingleOrDefaultAsync(c => c.PolicyId == requete.PoliceId);

                if (policyEF is null)
                    throw new ServiceException(Resources.journal_0007);

                // The assembler changes policyEF in place and returns a description of each
                // change; an empty result means the request matched what was stored.
                IEnumerable<string> changements = _asModifierCotationSpecialePoliceRequete.AjusterCotationSpecialePolice(requete.CotationSpecialePolice, policyEF);

                // When nothing changed, the calculation flag, the obsolete marking and the save
                // are all skipped, so a no-op request writes nothing.
                if (changements.Any())
                {
                    // Pour mettre l'indicateur comme quoi les calculs du PA ne sont plu a jour
                    policyEF.CalcResultsAreUpToDate = false;

                    // Marque la police comme étant obsolete
                    _outilsEstObsolete.RendreObsolete(requete.PoliceId);

                    // One save writes both the assembler's edits and the reset
                    // CalcResultsAreUpToDate flag.
                    await contexteBD.SaveChangesAsync();                    
                }
            }
            // Success is set whether or not anything changed; failures reach the caller only as
            // exceptions.
            reponse.EstSucces = true;

            return reponse;
        }
    }
}
