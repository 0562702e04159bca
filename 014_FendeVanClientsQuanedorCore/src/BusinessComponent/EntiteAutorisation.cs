using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    /// <summary>
    /// Classe d'autorisation IoC 
    /// </summary>
    public class EntiteAutorisation : IEntiteAutorisation
    {
        /// <summary>
        /// Each check opens and disposes its own context, so no tracked state is kept between
        /// calls.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        /// <summary>
        /// Constructeur dans le but de permettre l'injection de dépendances
        /// </summary>
        /// <param name="dbContextFactory"></param>
        public EntiteAutorisation(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory; 
        }

        /// <summary>
        /// Vérifier si un assuré est bien relié à une police.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="entityId"></param>
        public bool EstValideInsured(int policyId, int entityId)
        {
            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                // True only if the insured exists and its participant's portfolio contains the
                // policy; an insured on another portfolio returns false.
                return IoElementsContext.Insureds.AsNoTracking().Any(i => i.InsuredId == entityId && i.Participant.Portfolio.Policies.Any(x => x.PolicyId == policyId));
            }
        }

        /// <summary>
        /// Checks that the participant belongs to the portfolio that holds the policy.
        /// </summary>
        public bool EstValideParticipant(int policyId, int entityId)
        {
            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.Participants.AsNoTracking().Any(p => p.ParticipantId == entityId && p.Portfolio.Policies.Any(x => x.PolicyId == policyId));
            }
        }

        /// <summary>
        /// A policy is valid only as itself: the ids must be equal and the policy must exist.
        /// </summary>
        public bool EstValidePolicy(int policyId, int entityId)
        {
            if (policyId != entityId)
            {
                return false;
            }

            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.Policies.AsNoTracking().Any(x => x.PolicyId == entityId);
            }
        }

        /// <summary>
        /// Vérifier si une couverture est bien associé à une police.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public bool EstValideCoverage(int policyId, int entityId)
        {
            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                // Coverage must carry this PolicyId directly.
                return IoElementsContext.Coverages.AsNoTracking().Any(x => x.PolicyId == policyId && x.CoverageId == entityId);
            }
        }

        /// <summary>
        /// Vérifier si un employé est bien associé à un dossier.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public bool EstValideIPAEntreprise(int policyId, int entityId)
        {
            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.DbSet<Models.IPAEntreprise>().AsNoTracking().Any(x => x.IPA_PolicyId == policyId && x.IPA_EntrepriseId == entityId);
            }
        }


        /// <summary>
        /// Vérifier si un portfolio est bien associé à un dossier.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public bool EstValidePortfolio(int policyId, int entityId)
        {
            using (var IoElementsContext = _dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.Policies.AsNoTracking().Any(x => x.PolicyId == policyId && x.PortfolioId == entityId);
            }
        }

        /// <summary>
        /// Vérifier si le lien PolicyId/Placement existe.
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public bool EstValidePlacement(int policyId, int entityId)
        {
            // Hard cast to the IPA context type; an InvalidCastException is thrown if the factory
            // returns another type.
            using (var IoElementsContext = (IPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.IPAPlacement.AsNoTracking().Any(x => x.IdPolice == policyId && x.IdPlacement == entityId);
            }
        }


        /// <summary>
        /// Vérifier si le lien PolicyId/Epargne existe.
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        public bool EstValideEpargne(int policyId, int entityId)
        {
            using (var IoElementsContext = (IPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.FendeVan))
            {
                return IoElementsContext.IPAPolicyEx.AsNoTracking().Any(x => x.PolicyId == policyId && x.IdEpargne == entityId);
            }
        }
    }

}
