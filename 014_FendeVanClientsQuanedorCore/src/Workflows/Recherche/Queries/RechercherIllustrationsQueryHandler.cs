/*
 * Searches saved illustrations (portfolios) for the connected agent and returns at most a
 * configured number of them with a total count. HandleAsync opens a snapshot context for the
 * requested schema and builds one composable query of portfolio and case-name pairs. It then
 * narrows that query in order with access-right filters, the basic name filters and, when any
 * advanced field is filled, the advanced filters. The count runs first, and rows are projected and
 * read only when the count does not exceed the platform limit. Every helper only composes the
 * IQueryable, so nothing reaches the database before the count and the final ToListAsync, both
 * inside the context's using block.
 */
using VALVIVIO.IPA.Service.Core.Models.Models;
using EntityFramework.Extensions;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Tools.Extensions;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;


namespace FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries
{
    /// <summary>
    /// Resolved as a ShortBus async handler that turns a RechercherIllustrationsQuery into a
    /// response holding RechercherIllustrationsInfo rows.
    /// </summary>
    public class RechercherIllustrationsQueryHandler : IAsyncRequestHandler<RechercherIllustrationsQuery, RechercherIllustrationsQueryResponse
        <RechercherIllustrationsInfo>>
    {
        /// <summary>
        /// The portfolio helper supplies the database context, the configuration service supplies
        /// the result limit, and the protection-product service maps a product search term to
        /// product codes.
        /// </summary>
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit _serviceConfigurationProduit;
        private readonly VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection _serviceProduitProtection;

        public RechercherIllustrationsQueryHandler(IPortfolioHelper portfolioHelper,
            VALVIVIO.IPA.Service.Produit.Interface.Service.IConfigurationProduit serviceConfigurationProduit,
            VALVIVIO.IPA.Service.Produit.Interface.Service.IProduitProtection serviceProduitProtection)
        {
            _portfolioHelper = portfolioHelper;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceProduitProtection = serviceProduitProtection;
        }

        [Logging]
        public virtual async Task<RechercherIllustrationsQueryResponse<RechercherIllustrationsInfo>> HandleAsync(RechercherIllustrationsQuery
            rechercherPortfolioQuery)
        {
            // The context is disposed at the end of this block, so the count and the list below
            // must both be executed before returning.
            using (IPASnapshotDbContext dbContext = (IPASnapshotDbContext)_portfolioHelper.GetFendeVanPortfolioDbContext
                (rechercherPortfolioQuery.SourceSchema))
            {
                // The base query differs only in whether portfolios are restricted to those with a
                // proposition document, for zip searches.
                IQueryable<RecherchePortfolioCritere>
                requete = ObtenirPortfolioQuery(rechercherPortfolioQuery.EstRecherchePourZip, dbContext);

                // Access rights are applied before the search criteria, so every later filter
                // works on portfolios the user may already see.
                requete = AjouterCriteresDroitRecherche(requete, rechercherPortfolioQuery, dbContext);
                requete = AjouterCriteresPortfolioSimple(requete, rechercherPortfolioQuery);
                // Advanced filters are added only if at least one of birth date, product,
                // representative last name or first name is non-empty, or a policy id is given.
                if ((!(
                    string.IsNullOrEmpty(rechercherPortfolioQuery.DateNaissance) &&
                    string.IsNullOrEmpty(rechercherPortfolioQuery.Produit) &&
                    string.IsNullOrEmpty(rechercherPortfolioQuery.NomRepresentant) &&
                    string.IsNullOrEmpty(rechercherPortfolioQuery.PrenomRepresentant))) ||
                    rechercherPortfolioQuery.IdPolice.HasValue)
                {
                    requete = AjouterCriteresPortfolioAvance(requete, rechercherPortfolioQuery);
                }

                // The count is deferred and runs when Value is first read below.
                var resultsCount = requete.FutureCount();

                // The limit comes from the configuration of the default platform and caps both the
                // rows returned and the count that is considered acceptable.
                int maxNbResultatRecherche = _serviceConfigurationProduit.ObtenirLimites(_serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees).Donnees.IPAMaxNbResultRecherche;

                IEnumerable<RechercherIllustrationsInfo> searchQueryResults = Enumerable.Empty<RechercherIllustrationsInfo>();
                // With a limit of 200, a count of 250 returns no rows, NombreResultats 250 and
                // PossedeMaximumResultatPossible true; a count of 200 loads the rows.
                if (resultsCount.Value <= maxNbResultatRecherche)
                {
                    // The page size is overwritten with the limit, so the skip in
                    // ExecuteRechercheQuery becomes PageIndex times the limit and the take becomes
                    // the limit.
                    rechercherPortfolioQuery.ItemsPerPage = maxNbResultatRecherche;
                    searchQueryResults = await ExecuteRechercheQuery(requete, rechercherPortfolioQuery).ToListAsync();
                }

                return new RechercherIllustrationsQueryResponse<RechercherIllustrationsInfo>()
                {
                    Resultats = searchQueryResults,
                    NombreResultats = resultsCount.Value,
                    PossedeMaximumResultatPossible = resultsCount.Value > maxNbResultatRecherche
                };
            }
        }

        /// <summary>
        /// Projects each match into a RechercherIllustrationsInfo, then applies ordering and paging
        /// from the query object; the result is still an unexecuted query.
        /// </summary>
        private static IQueryable<RechercherIllustrationsInfo> ExecuteRechercheQuery(IQueryable<RecherchePortfolioCritere> requete, RechercherIllustrationsQuery recherchePortfolioQuery)
        {
            // Most fields read the portfolio's first policy; the policyholder fields use the first
            // insured flagged as holder and fall back to an empty string when none is flagged,
            // while the insured fields use the first insured regardless of flag.
            return requete.Select(c => new RechercherIllustrationsInfo()
            {
                PortfolioId = c.Portfolio.PortfolioId,
                Description = c.CaseName,
                ModifiedDate = c.Portfolio.ModifiedDate,
                PremierPreneurFirstName = c.Portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur) ? c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.FirstName : String.Empty,
                PremierPreneurLastName = c.Portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur) ? c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.LastName : String.Empty,
                PremierPreneurInitiale = c.Portfolio.Policies.FirstOrDefault().Insureds.Any(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur) ? c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault(i => (i.Participant as IPAParticipantEx).IPA_EstPreneur).Participant.MiddleName : String.Empty,
                PremierAssureFirstName = c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.FirstName,
                PremierAssureLastName = c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.LastName,
                PremierAssureInitiale = c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.MiddleName,
                RaisonSocialeNom = (c.Portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_PersonnesMorales.Any(p => p.IPA_EstPreneur) ? (c.Portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_PersonnesMorales.FirstOrDefault(p => p.IPA_EstPreneur).IPA_RaisonSocialeNom : String.Empty,
                PolicyProductCode = c.Portfolio.Policies.Select(p => p.PolicyProductCode).FirstOrDefault(),
                PolicyId = c.Portfolio.Policies.Select(p => p.PolicyId).FirstOrDefault(),
                RepresentantFirstName = c.Portfolio.BusinessCard.FirstName,
                RepresentantLastName = c.Portfolio.BusinessCard.LastName,
                EstCotationSpeciale = (c.Portfolio.Policies.FirstOrDefault() as IPAPolicyEx).EstCotationSpeciale,
                ProductCodePremiereProtection =
                        c.Portfolio.Policies.FirstOrDefault().Coverages.Where(x => x.CoverageType == CoverageType.Coverage).
                        Select(x => x.ProductCode).FirstOrDefault(),
                StatutIllustration = (c.Portfolio as IPAPortfolioEx).StatutIllustration,
                AgentId = c.Portfolio.AgentId,
                NomFichierZip = recherchePortfolioQuery.EstRecherchePourZip ?
                (c.Portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_DocumentProposition.FirstOrDefault().NomDocumentProposition : string.Empty,
            })
            .DefaultOrderByIf(recherchePortfolioQuery, q => q.ModifiedDate)
            .OrderByIf(recherchePortfolioQuery, q => q.Description)
            .SkipIfNotNullOrZero(recherchePortfolioQuery.PageIndex * recherchePortfolioQuery.ItemsPerPage)
            .TakeIfNotNull(recherchePortfolioQuery.ItemsPerPage);
        }

        /// <summary>
        /// Restricts portfolios by what the user may see: no restriction with all-network access
        /// and at least one filled field, all agents of the user's network with my-network access
        /// and a filled field, and otherwise only the connected agent's own portfolios.
        /// </summary>
        private static IQueryable<RecherchePortfolioCritere> AjouterCriteresDroitRecherche(IQueryable<RecherchePortfolioCritere> requete,
            RechercherIllustrationsQuery searchPortfolioQuery, IPASnapshotDbContext dbContext)
        {
            if (searchPortfolioQuery.AAccesIllustrationTousReseau && searchPortfolioQuery.PossedeUnChampAvecInformation)
            {
                return requete;
            }
            else if (searchPortfolioQuery.AAccesIllustrationMonReseau && searchPortfolioQuery.PossedeUnChampAvecInformation)
            {
                // First throws if the connected agent is not found in the agent table.
                var agent = dbContext.IPAAgentEx
                    .Include(i => i.IPAReseau)
                    .First(i => i.AgentId == searchPortfolioQuery.AgentConnecte);

                if (searchPortfolioQuery.AAccesIllustrationMonReseau && searchPortfolioQuery.PossedeUnChampAvecInformation)
                {
                    // The network's agent ids are loaded into memory here so the Contains below
                    // works against a plain list of ints.
                    List<int> listeAgentDuReseau = dbContext.IPAAgentEx.Where(i => i.IPA_ReseauId == agent.IPA_ReseauId)
                        .Select(c => c.AgentId).ToList();

                    requete = requete.AddCriteria(listeAgentDuReseau,
                        c => listeAgentDuReseau.Contains(c.Portfolio.AgentId));
                }

                return requete;
            }
            else
                return requete.AddCriteria(searchPortfolioQuery.AgentConnecte, c => c.Portfolio.AgentId == searchPortfolioQuery.AgentConnecte);
        }

        /// <summary>
        /// Applies the name-based filters and keeps only portfolios that have at least one policy.
        /// </summary>
        private static IQueryable<RecherchePortfolioCritere> AjouterCriteresPortfolioSimple(IQueryable<RecherchePortfolioCritere> requete,
            RechercherIllustrationsQuery searchPortfolioQuery)
        {
            // The cutoff is one year before today's date, so with no text terms a portfolio last
            // modified thirteen months ago is left out.
            DateTime modifiedDateMin = VALVIVIO.IPA.Service.Core.Models.Tools.DateTimeIPA.Now.Date.AddYears(-1);
            // Special characters are removed from the search terms, and each term is compared
            // against the corresponding search column of the illustration, participant or legal
            // person.
            string nomIllustrationRecherche = searchPortfolioQuery.NomIllustration.RetirerCaracteresSpeciaux();
            string nomRecherche = searchPortfolioQuery.Nom.RetirerCaracteresSpeciaux();
            string prenomRecherche = searchPortfolioQuery.Prenom.RetirerCaracteresSpeciaux();

            IQueryable<RecherchePortfolioCritere> requetePortfolio = requete.Where(c => c.Portfolio.Policies.Any());

            // The last name matches an insured of the first policy or one of its legal persons,
            // while the first name matches insureds only; the date cutoff applies only when all
            // three terms are blank.
            var requetePortfolioSearch = requetePortfolio.AddCriteria(nomIllustrationRecherche, c => (c.Portfolio as IPAPortfolioEx).IPA_NomIllustrationRecherche.Contains(nomIllustrationRecherche))
                .AddCriteria(nomRecherche, c => c.Portfolio.Policies.FirstOrDefault().Insureds.Any(p => (p.Participant as IPAParticipantEx).IPA_NomRecherche.Contains(nomRecherche)) ||
                   (c.Portfolio.Policies.FirstOrDefault() as IPAPolicyEx).IPA_PersonnesMorales.Any(p => p.IPA_NomRecherche.Contains(nomRecherche)))
               .AddCriteria(prenomRecherche, c => c.Portfolio.Policies.FirstOrDefault().Insureds.Any(p => (p.Participant as IPAParticipantEx).IPA_PrenomRecherche.Contains(prenomRecherche)))
               .AddCriteriaIf(string.IsNullOrWhiteSpace(nomRecherche) && string.IsNullOrWhiteSpace(prenomRecherche) && string.IsNullOrWhiteSpace(nomIllustrationRecherche), c => c.Portfolio.ModifiedDate > modifiedDateMin);

            return requetePortfolioSearch;
        }

        /// <summary>
        /// Adds optional filters on insured birth date, product, representative names and policy
        /// id; each is added only when its input is present.
        /// </summary>
        private IQueryable<RecherchePortfolioCritere> AjouterCriteresPortfolioAvance(IQueryable<RecherchePortfolioCritere> requete,
            RechercherIllustrationsQuery searchPortfolioQuery)
        {
            // DateTime.MinValue marks that no birth date was given, and the birth-date filter is
            // skipped in that case.
            DateTime dateNaissanceRecherche = DateTime.MinValue;
            if (!string.IsNullOrEmpty(searchPortfolioQuery.DateNaissance))
            {
                // Convert.ToDateTime parses with the current culture and throws a FormatException
                // on text it cannot read.
                dateNaissanceRecherche = Convert.ToDateTime(searchPortfolioQuery.DateNaissance);
            }
            string produitRecherche = searchPortfolioQuery.Produit.RetirerCaracteresSpeciaux();
            string nomRepresentantRecherche = searchPortfolioQuery.NomRepresentant.RetirerCaracteresSpeciaux();
            string prenomRepresentantRecherche = searchPortfolioQuery.PrenomRepresentant.RetirerCaracteresSpeciaux();
            int? idPolice = searchPortfolioQuery.IdPolice;

            HashSet<CoverageProductCode> productCodesRecherches = null;
            // The product term is resolved through the product service into a set of product
            // codes, which the coverage filter below matches against.
            if (!string.IsNullOrEmpty(produitRecherche))
            {
                productCodesRecherches = new HashSet<CoverageProductCode>(_serviceProduitProtection.ObtenirProduits(produitRecherche, false).Donnees.Select(x => x.ProductCode));
            }

            // Birth date and product are matched on the first policy only, whereas the policy id
            // may match any policy of the portfolio.
            IQueryable<RecherchePortfolioCritere> requetePortfolioSearch = requete
                .AddCriteriaIf(dateNaissanceRecherche != DateTime.MinValue, c => c.Portfolio.Policies.FirstOrDefault().Insureds.Any(p => (p.Participant as IPAParticipantEx).DateOfBirth == dateNaissanceRecherche))
                .AddCriteriaIf(!string.IsNullOrEmpty(produitRecherche), c => c.Portfolio.Policies.FirstOrDefault().Coverages.Any(p => productCodesRecherches.Contains(p.ProductCode)))
                .AddCriteriaIf(!string.IsNullOrEmpty(nomRepresentantRecherche), c => (c.Portfolio.Agent as IPAAgentEx).IPANomRecherche.Contains(nomRepresentantRecherche))
                .AddCriteriaIf(!string.IsNullOrEmpty(prenomRepresentantRecherche), c => (c.Portfolio.Agent as IPAAgentEx).IPAPrenomRecherche.Contains(prenomRepresentantRecherche))
                // Afficher seulement les illus pour lesquel le no police existe.
                .AddCriteriaIf(idPolice.HasValue, x => x.Portfolio.Policies.Any(y => y.PolicyId == idPolice.Value));

            return requetePortfolioSearch;
        }

        /// <summary>
        /// Builds the starting query that pairs each portfolio with its name as the case name.
        /// </summary>
        private IQueryable<RecherchePortfolioCritere> ObtenirPortfolioQuery(bool estRecherchePourZip,
            IPASnapshotDbContext dbContext)
        {
            IQueryable<RecherchePortfolioCritere> requete = null;

            if (estRecherchePourZip)
            {
                // This is only a subquery of policy ids that have a proposition document; it is
                // composed into the portfolio filter and not executed on its own.
                var listeNoPoliceAvecZip = dbContext.IEBT2010_DocumentProposition.Select(x => x.PolicyId);

                var requeteFichierZip = dbContext.IPAPortfolioEx.Where(portfolio => portfolio.Policies.Any(l => listeNoPoliceAvecZip.Contains(l.PolicyId)));

                requete = requeteFichierZip.Select(portfolio =>
                                new RecherchePortfolioCritere()
                                {
                                    Portfolio = portfolio,
                                    CaseName = portfolio.Name
                                });
            }
            else
            {
                // Without a zip search every portfolio in the context is a candidate before the
                // filters are applied.
                requete = dbContext.IPAPortfolioEx.Select(portfolio =>
                                new RecherchePortfolioCritere()
                                {
                                    Portfolio = portfolio,
                                    CaseName = portfolio.Name,
                                });
            }

            return requete;
        }
        /// <summary>
        /// Carries the portfolio and its case name through the criteria methods so they can chain
        /// on a single element type before the final projection.
        /// </summary>
        private class RecherchePortfolioCritere
        {
            public Portfolio Portfolio { get; set; }
            public string CaseName { get; set; }
        }
    }
}
