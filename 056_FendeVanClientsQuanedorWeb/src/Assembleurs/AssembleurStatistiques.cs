/*
 * Turns statistics query rows into result objects and summary lines. Row mappers read columns by
 * position from an IDataRecord, so each mapper must match the column order of the query that
 * produced the row. Summary-line builders keep one value per network ID and add them into a total.
 * They either take one field per row, filter rows by platform, or sum rows across platforms for
 * each network. The network list for the selector is fetched from the illustration workflow.
 */
using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.Properties;
using VALVIVIO.IPA.Service.Illustration.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;

namespace FendeVan.Clients.Quanedor.Web.Assembleurs
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using FendeVan.Clients.Quanedor.Web.BusinessEntities;

    public class AssembleurStatistiques : IAssembleurStatistiques
    {
        /// <summary>
        /// The illustration workflow is used only to fetch the network list.
        /// </summary>
        private readonly IIllustration _businessWorkflowIllustration;

        public AssembleurStatistiques(IIllustration businessWorkflowIllustration)
        {
            _businessWorkflowIllustration = businessWorkflowIllustration;
        }

        /// <summary>
        /// Column 0 is the network ID and must not be null. A null in either agent count becomes 0.
        /// </summary>
        public ResultatStatistiquesSommaire AssemblerResultatSommaire(IDataRecord donnee)
        {
            return new ResultatStatistiquesSommaire()
                   {
                       IdReseau = donnee.GetInt32(0),
                       NombreAgentsAuthentifies = donnee.IsDBNull(1) ? 0 : donnee.GetInt32(1),
                       NombreAgentsInvites = donnee.IsDBNull(2) ? 0 : donnee.GetInt32(2),
                   };
        }

        /// <summary>
        /// Both columns must be non-null for GetInt32 to read them.
        /// </summary>
        public ResultatStatistiquesSommaireAgentsModeLocal AssemblerResultatSommaireAgentsModeLocal(IDataRecord donnee)
        {
            return new ResultatStatistiquesSommaireAgentsModeLocal()
            {
                IdReseau = donnee.GetInt32(0),
                NombreAgentsModeLocal = donnee.GetInt32(1),
            };
        }

        /// <summary>
        /// Expected column order is saved, DSignP, special quote and synchronized counts, then
        /// platform text, then network ID. All of these columns must be non-null.
        /// </summary>
        public ResultatStatistiquesSommairePlateforme AssemblerResultatSommairePlateforme(IDataRecord donnee)
        {
            return new ResultatStatistiquesSommairePlateforme
                   {
                       IllustrationsSauvegardees = donnee.GetInt32(0),
                       IllustrationsDSignP = donnee.GetInt32(1),
                       IllustrationsCotationSpeciale = donnee.GetInt32(2),
                       IllustrationsSynchronisees = donnee.GetInt32(3),
                       Plateforme = donnee.GetString(4),
                       IdReseau = donnee.GetInt32(5)
                   };
        }

        /// <summary>
        /// Each result must have a distinct IdReseau, because ToDictionary throws on a duplicate
        /// key. Example: networks 1 and 2 with selected values 4 and 6 give Valeurs {1:4, 2:6} and
        /// Total 10. No results give an empty map and a Total of 0.
        /// </summary>
        public StatistiquesLigneSommaire AssemblerLigneSommaire<T>(IEnumerable<T> resultats, string titre, Func<T, int> selecteur)
            where T : IResultatStatistiqueSommaire
        {
            var valeur = resultats.ToDictionary(x => x.IdReseau, selecteur);
            return new StatistiquesLigneSommaire
                   {
                       Titre = titre,
                       Valeurs = valeur,
                       Total = valeur.Values.Sum()
                   };
        }

        /// <summary>
        /// Only rows whose platform string is exactly equal (case-sensitive) are kept. Within that
        /// platform, each network must appear only once.
        /// </summary>
        public StatistiquesLigneSommaire AssemblerLigneSommairePlateforme(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre, string plateforme, Func<ResultatStatistiquesSommairePlateforme, int> selecteur)
        {
            var valeur = resultats.Where(x => x.Plateforme == plateforme).ToDictionary(x => x.IdReseau, selecteur);
            return new StatistiquesLigneSommaire
                   {
                       Titre = titre,
                       Valeurs = valeur,
                       Total = valeur.Values.Sum()
                   };
        }

        /// <summary>
        /// Rows are grouped by network before summing, so a network with rows on several platforms
        /// gets one combined value. Example: network 3 with 2 on one platform and 5 on another
        /// gives 7.
        /// </summary>
        public StatistiquesLigneSommaire AssemblerLigneSommaireCotationSpeciale(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre)
        {
            var valeur = resultats.GroupBy(x => x.IdReseau).ToDictionary(x => x.Key, x => x.Sum(y => y.IllustrationsCotationSpeciale));
            return new StatistiquesLigneSommaire
                   {
                       Titre = titre,
                       Valeurs = valeur,
                       Total = valeur.Values.Sum()
                   };
        }

        /// <summary>
        /// Uses the same grouping as the special-quote line but sums synchronized illustrations
        /// instead.
        /// </summary>
        public StatistiquesLigneSommaire AssemblerLigneSommaireSynchronisees(IEnumerable<ResultatStatistiquesSommairePlateforme> resultats, string titre)
        {
            var valeur = resultats.GroupBy(x => x.IdReseau).ToDictionary(x => x.Key, x => x.Sum(y => y.IllustrationsSynchronisees));
            return new StatistiquesLigneSommaire
                   {
                       Titre = titre,
                       Valeurs = valeur,
                       Total = valeur.Values.Sum()
                   };
        }

        /// <summary>
        /// Boolean flags become 1 or 0. The parent product and parent coverage columns may be null
        /// and then stay null; every other column must be present.
        /// </summary>
        public StatistiquesLigneProtection AssemblerLigneProtection(IDataRecord donnee)
        {
            return new StatistiquesLigneProtection
                   {
                       ProductCode = donnee.GetInt32(0),
                       IdReseau = donnee.GetInt32(1),
                       EnregistreDSingP = donnee.GetInt32(2),
                       EstCotationSpeciale = donnee.GetBoolean(3) ? 1 : 0,
                       EstTransformation = donnee.GetBoolean(4) ? 1 : 0,
                       OffrePreferentielle = donnee.GetBoolean(5) ? 1 : 0,
                       ParentProductCode = !donnee.IsDBNull(6) ? (int?)donnee.GetInt32(6) : null,
                       CoverageId = donnee.GetInt32(7),
                       ParentCoverageId = !donnee.IsDBNull(8) ? (int?)donnee.GetInt32(8) : null
                   };
        }

        /// <summary>
        /// Optional text columns become empty strings when null. Province is stored as a number and
        /// looked up under the Labels resource key province.N, so code 5 reads province.5. A
        /// missing key makes ResourceManager return null.
        /// </summary>
        public StatistiquesLigneAgent AssemblerLigneAgent(IDataRecord donnee)
        {
            return new StatistiquesLigneAgent
                   {
                       Prenom = donnee.GetString(0),
                       Nom = donnee.GetString(1),
                       NombreIllustrationsSauvegardes = donnee.GetInt32(2),
                       NombreIllustrationsSauvegardesDSignP = donnee.GetInt32(3),
                       CodeCentreFinancier = donnee.IsDBNull(4) ? string.Empty : donnee.GetString(4),
                       CentreFinancierFR = donnee.IsDBNull(5) ? string.Empty : donnee.GetString(5),
                       CentreFinancierEN = donnee.IsDBNull(6) ? string.Empty : donnee.GetString(6),
                       IdReseau = donnee.GetInt32(7),
                       Cabinet = donnee.IsDBNull(8) ? string.Empty : donnee.GetString(8),
                       TelephoneTravail = donnee.IsDBNull(9) ? string.Empty : donnee.GetString(9),
                       Extension = donnee.IsDBNull(10) ? string.Empty : donnee.GetString(10),
                       Cellulaire = donnee.IsDBNull(11) ? string.Empty : donnee.GetString(11),
                       Telecopieur = donnee.IsDBNull(12) ? string.Empty : donnee.GetString(12),
                       Courriel = donnee.IsDBNull(13) ? string.Empty : donnee.GetString(13),
                       AdresseLigne1 = donnee.IsDBNull(14) ? string.Empty : donnee.GetString(14),
                       AdresseLigne2 = donnee.IsDBNull(15) ? string.Empty : donnee.GetString(15),
                       Ville = donnee.IsDBNull(16) ? string.Empty : donnee.GetString(16),
                       CodePostal = donnee.IsDBNull(17) ? string.Empty : donnee.GetString(17),
                       Province = donnee.IsDBNull(18) ? string.Empty : Labels.ResourceManager.GetString($"province.{donnee.GetInt32(18)}"),
                       DesignationProfessionnelleFR = donnee.IsDBNull(19) ? string.Empty : donnee.GetString(19),
                       DesignationProfessionnelleEN = donnee.IsDBNull(20) ? string.Empty : donnee.GetString(20)
                   };
        }

        /// <summary>
        /// Entries are added in this order: the -1 prompt, then the networks sorted by name, then
        /// the empty key that stands for all networks.
        /// </summary>
        public Dictionary<string, string> ObtenirListeReseaux()
        {
            var resultatDictionnaire = new Dictionary<string, string>();
            var dictionnaireReseaux = this.ObtenirReseaux();
            resultatDictionnaire.Add("-1", Properties.Labels.illustration_selectionner);

            foreach (var d in dictionnaireReseaux)
                resultatDictionnaire.Add(d.Key, d.Value);

            resultatDictionnaire.Add("", Properties.Labels.illustration_tous);
            return resultatDictionnaire;
        }

        /// <summary>
        /// Calls the workflow on every call, then sorts networks by name and keys them by the
        /// string form of their ID. Duplicate IDs make ToDictionary throw.
        /// </summary>
        private Dictionary<string, string> ObtenirReseaux()
        {
            var dictionnaireReseaux = _businessWorkflowIllustration.ObtenirReseaux(new ObtenirReseauxRequete()).Donnees;

            return dictionnaireReseaux.OrderBy(o => o.Nom)
                .ToDictionary(d => d.Id.ToString(), d => d.Nom);
        }
    }
}
