/*
 * Builds the rows of the statistics summary for the web view and for local mode, and leaves the
 * assembly of each row to IAssembleurStatistiques. It also reads network names for the current UI
 * language from the IPA database. Platform codes are fetched once in the constructor, sorted and
 * reused on every call. As a result, one instance keeps the platform list it saw when it was
 * created.
 */
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IPAReseauNom = FendeVan.Clients.Quanedor.Core.Models.IPAReseauNom;

namespace FendeVan.Clients.Quanedor.Web.BusinessComponents
{
    public class Statistiques : IStatistiques
    {
        #region Champs

        /// <summary>
        /// Sorted with the default string comparer and materialized with ToList, so the product
        /// service is queried only once per instance.
        /// </summary>
        private readonly IEnumerable<string> _plateformes;
        private readonly IAssembleurStatistiques _assembleurStatistiques;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        #endregion Champs

        #region Constructeur

        public Statistiques(IAssembleurStatistiques assembleurStatistiques, IFendeVanDbContextFactory dbContextFactory, IProduitPolice serviceProduitPolice)
        {
            _assembleurStatistiques = assembleurStatistiques;
            _dbContextFactory = dbContextFactory;
            // A failure of ObtenirCodesPateforme here stops the object from being constructed.
            _plateformes = serviceProduitPolice.ObtenirCodesPateforme().Donnees.OrderBy(x => x).ToList();
        }

        #endregion Constructeur

        #region Méthodes publiques

        /// <summary>
        /// Each call opens its own context, which the using block disposes. ToDictionary runs the
        /// query before that disposal. It throws ArgumentException if two rows for the same
        /// language share an IdReseau. AsNoTracking skips change tracking because the rows are only
        /// read.
        /// </summary>
        public Dictionary<int, string> ObtenirReseaux()
        {
            using (IPAFendeVanDbContext dbContext = (IPAFendeVanDbContext)_dbContextFactory.Get(FendeVan.Core.Models.Constants.SchemaName.IPA))
            {
                // The two-letter code of the current culture is used. For example, fr-CA gives
                // "fr", which must match IPA_CodeLangue.
                string codeLangue = LocalizationHelper.GetCurrentCulture().TwoLetterISOLanguageName;
                return dbContext.IPAReseauNom.AsNoTracking()
                    .Where(x => x.IPA_CodeLangue == codeLangue)
                    .ToDictionary(x => x.IdReseau, x => x.IPA_Nom);
            }
        }

        /// <summary>
        /// Rows come in a fixed order: invited agents, authenticated agents, then one
        /// saved-illustration row per platform, then one signed-proposal row per platform, then the
        /// special-quote row. With platforms A and B this gives 2 + 2 + 2 + 1 = 7 rows.
        /// </summary>
        public IEnumerable<StatistiquesLigneSommaire> ObtenirLignesSommaireWeb(IEnumerable<ResultatStatistiquesSommaire> entitesSommaire, IEnumerable<ResultatStatistiquesSommairePlateforme> entitesPlateforme)
        {
            var statistiquesLigneSommaire = new List<StatistiquesLigneSommaire>
            {
                _assembleurStatistiques.AssemblerLigneSommaire(entitesSommaire, Labels.statistiques_mode_invite, x => x.NombreAgentsInvites),
                _assembleurStatistiques.AssemblerLigneSommaire(entitesSommaire, Labels.statistiques_agents_connectes, x => x.NombreAgentsAuthentifies),
            };

            foreach (string plateforme in _plateformes)
            {
                // The platform code fills the placeholder of the localized label.
                string Label = string.Format(Labels.statistiques_illustrations_sauvegardees_plateforme, plateforme);
                statistiquesLigneSommaire.Add(_assembleurStatistiques.AssemblerLigneSommairePlateforme(entitesPlateforme, Label, plateforme, x => x.IllustrationsSauvegardees));
            }

            foreach (string plateforme in _plateformes)
            {
                string Label = string.Format(Labels.statistiques_illustrations_sauvegardees_propo_plateforme, plateforme);
                statistiquesLigneSommaire.Add(_assembleurStatistiques.AssemblerLigneSommairePlateforme(entitesPlateforme, Label, plateforme, x => x.IllustrationsDSignP));
            }

            statistiquesLigneSommaire.Add(_assembleurStatistiques.AssemblerLigneSommaireCotationSpeciale(entitesPlateforme, Labels.statistiques_illustrations_cot_speciale));

            return statistiquesLigneSommaire;
        }

        /// <summary>
        /// Local mode produces exactly two rows: agents working in local mode, followed by
        /// synchronized illustrations.
        /// </summary>
        public IEnumerable<StatistiquesLigneSommaire> ObtenirLignesSommaireModelLocal(
                                                    IEnumerable<ResultatStatistiquesSommaire> entitesSommaire,
                                                    IEnumerable<ResultatStatistiquesSommaireAgentsModeLocal> entitesSommaireAgentsModeLocal,
                                                    IEnumerable<ResultatStatistiquesSommairePlateforme> entitesPlateforme)
        {
            var statistiquesLigneSommaire = new List<StatistiquesLigneSommaire>
            {
                _assembleurStatistiques.AssemblerLigneSommaire(entitesSommaireAgentsModeLocal, Labels.statistiques_agents_mode_local, x => x.NombreAgentsModeLocal),
                _assembleurStatistiques.AssemblerLigneSommaireSynchronisees(entitesPlateforme, Labels.statistiques_illustrations_synchronisees)
            };

            return statistiquesLigneSommaire;
        }

        #endregion Méthodes publiques
    }
}
