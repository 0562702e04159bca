/*
 * Builds an Excel statistics workbook with EPPlus and returns it as bytes. Produire reads which
 * tabs are requested and adds a summary, a protections and an agents worksheet, in that order.
 * Each tab follows the same path. It fetches data records through _statistiquesDA, for all
 * networks or for one network. It turns each record into a line object with
 * _assembleurStatistiques. It then hands the lines to _statistiquesExcel, which writes the dates
 * on row 1 and a header on row 2, with the data below. If the protections query returns too many
 * lines, production stops and a warning is returned instead of the file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using OfficeOpenXml;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Clients.Quanedor.Web.Assembleurs.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using IStatistiquesBC = FendeVan.Clients.Quanedor.Web.BusinessComponents.Interface.IStatistiques;
using IStatistiquesDA = FendeVan.Clients.Quanedor.Web.DataAccess.Interface.IStatistiques;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public class Statistiques : Interface.IStatistiques
    {
        /// <summary>
        /// Line limit for the protections tab, read once in the static constructor. A missing
        /// MaxProtectionsStats key gives null, which Convert.ToInt32 turns into 0; the strict test
        /// in AjouterOngletProtection then fails for every count, so that tab is never written. A
        /// non-numeric value throws while the type is initialized.
        /// </summary>
        private static readonly int NOMBRE_MAX_PROTECTIONS;

        private readonly IStatistiquesBC _statistiquesBC;
        private readonly IStatistiquesDA _statistiquesDA;
        private readonly IAssembleurStatistiques _assembleurStatistiques;
        private readonly IStatistiquesExcel _statistiquesExcel;
        /// <summary>
        /// Shift added to both bounds of the local-mode agent queries only. For example, a setting
        /// of 30 turns a midnight-to-midnight range into 00:30 to 00:30.
        /// </summary>
        private readonly TimeSpan _delaiSoftAgentsModeLocal;

        /// <summary>
        /// Maps a network id (key) to its display position (value), used as a sort key and passed
        /// to the Excel writer. Ids 4, 5 and 6 come third, fourth and fifth, and id 3 comes sixth.
        /// A record whose network id is not a key makes OrderBy throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<int, int> _ordreReseaux = new Dictionary<int, int>
        {
            { 1, 1 },
            { 2, 2 },
            { 4, 3 },
            { 5, 4 },
            { 6, 5 },
            { 3, 6 },
            { 7, 7 },
            { 8, 8 },
        };

        /// <summary>
        /// Evaluates to 8. It must stay declared after _ordreReseaux, because static initializers
        /// run in textual order; placed earlier, it would read a null dictionary and fail type
        /// initialization.
        /// </summary>
        public static readonly int _nbColonnesReseau = _ordreReseaux.Count;

        static Statistiques()
        {
            NOMBRE_MAX_PROTECTIONS = Convert.ToInt32(ConfigurationManager.AppSettings["MaxProtectionsStats"]);
        }

        public Statistiques(IStatistiquesBC statistiquesBC, IStatistiquesDA statistiquesDA, IAssembleurStatistiques assembleurStatistiques, IStatistiquesExcel statistiquesExcel)
        {
            _statistiquesBC = statistiquesBC;
            _statistiquesDA = statistiquesDA;
            _assembleurStatistiques = assembleurStatistiques;
            _statistiquesExcel = statistiquesExcel;
            // As with the static limit, a missing setting yields 0 minutes, so the local-mode
            // queries use the unshifted dates.
            _delaiSoftAgentsModeLocal = TimeSpan.FromMinutes(Convert.ToInt32(ConfigurationManager.AppSettings["ExpirationDateSoftLimitDelayInMinutes"]));
        }

        #region Sommaire

        /// <summary>
        /// Runs the three summary queries for all networks. Only the local-mode query gets the
        /// shifted dates; the general and platform queries use the range as given.
        /// </summary>
        private (IEnumerable<IDataRecord>, IEnumerable<IDataRecord>, IEnumerable<IDataRecord>) ObtenirDonneesSommaire(DateTime dateDebut, DateTime dateFin)
        {
            return (_statistiquesDA.ObtenirSommaire(dateDebut, dateFin),
                        _statistiquesDA.ObtenirSommaireAgentsModeLocal(dateDebut + _delaiSoftAgentsModeLocal, dateFin + _delaiSoftAgentsModeLocal),
                        _statistiquesDA.ObtenirSommairePlateforme(dateDebut, dateFin));
        }

        /// <summary>
        /// Same three queries as the unfiltered overload, each restricted to idReseau, with the
        /// same date shift on the local-mode one.
        /// </summary>
        private (IEnumerable<IDataRecord>, IEnumerable<IDataRecord>, IEnumerable<IDataRecord>) ObtenirDonneesSommaire(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            return (_statistiquesDA.ObtenirSommaireFiltreReseau(dateDebut, dateFin, idReseau),
                        _statistiquesDA.ObtenirSommaireAgentsModeLocalFiltreReseau(dateDebut + _delaiSoftAgentsModeLocal, dateFin + _delaiSoftAgentsModeLocal, idReseau),
                        _statistiquesDA.ObtenirSommairePlateformeFiltreReseau(dateDebut, dateFin, idReseau));
        }

        private (IEnumerable<StatistiquesLigneSommaire>, IEnumerable<StatistiquesLigneSommaire>) ObtenirLignesSommaire(IEnumerable<IDataRecord> donneesSommaire, IEnumerable<IDataRecord> donneesSommaireAgentsModeLocal,
                                                IEnumerable<IDataRecord> donneesSommairePlateforme)
        {
            // Each record set is assembled, sorted by display position and materialized with
            // ToList, so every query result is enumerated once here.
            var sommaire = donneesSommaire.Select(_assembleurStatistiques.AssemblerResultatSommaire).OrderBy(x => _ordreReseaux[x.IdReseau]).ToList();
            var sommaireAgentsModeLocal = donneesSommaireAgentsModeLocal.Select(_assembleurStatistiques.AssemblerResultatSommaireAgentsModeLocal).OrderBy(x => _ordreReseaux[x.IdReseau]).ToList();
            var sommairePlateforme = donneesSommairePlateforme.Select(_assembleurStatistiques.AssemblerResultatSommairePlateforme).OrderBy(x => _ordreReseaux[x.IdReseau]).ToList();
            // The web block combines the general and platform lines, while the local-mode block on
            // the next line also takes the agent lines.
            var lignesSommaire = _statistiquesBC.ObtenirLignesSommaireWeb(sommaire, sommairePlateforme);
            var lignesSommaireAgentsModeLocal = _statistiquesBC.ObtenirLignesSommaireModelLocal(sommaire, sommaireAgentsModeLocal, sommairePlateforme);

            return (lignesSommaire, lignesSommaireAgentsModeLocal);
        }
        public void AjouterOngletSommaire(ExcelWorksheet workSheet, DateTime dateDebut, DateTime dateFin, int? idReseau, Dictionary<int, string> nomReseaux)
        {
            IEnumerable<IDataRecord> donneesSommaire;
            IEnumerable<IDataRecord> donneesSommaireAgentsModeLocal;
            IEnumerable<IDataRecord> donneesSommairePlateforme;
            Dictionary<int,int> ordreReseauxSelectionnes;
            // With one network selected, the column order holds only that network, at position 1.
            // The header and both blocks then receive a single network column instead of all
            // eight.
            if (idReseau != null)
            {
                ordreReseauxSelectionnes = new Dictionary<int, int>()
                {
                    { (int)idReseau, 1 }
                };
                (donneesSommaire, donneesSommaireAgentsModeLocal, donneesSommairePlateforme) = ObtenirDonneesSommaire(dateDebut, dateFin, (int)idReseau);
            }
            else
            {
                ordreReseauxSelectionnes = _ordreReseaux;
                (donneesSommaire, donneesSommaireAgentsModeLocal, donneesSommairePlateforme) = ObtenirDonneesSommaire(dateDebut, dateFin);
            }

            var (lignesSommaire, lignesSommaireAgentsModeLocal) = ObtenirLignesSommaire(donneesSommaire, donneesSommaireAgentsModeLocal, donneesSommairePlateforme);

            // rangee is the current row. The pre-increments put the header on row 2 and the web
            // label on row 3. Each AjouterBlocSommaire return value becomes the current row, so
            // the local-mode label goes on the row after the first block.
            int rangee = 1;
            _statistiquesExcel.AjouterDates(rangee, dateDebut, dateFin, workSheet);
            _statistiquesExcel.AjouterEnteteColonnesSommaire(++rangee, workSheet, ordreReseauxSelectionnes, nomReseaux);

            workSheet.SetValue(++rangee, 1, Properties.Labels.statistiques_application_web);
            rangee = _statistiquesExcel.AjouterBlocSommaire(lignesSommaire, rangee, workSheet, ordreReseauxSelectionnes);
            workSheet.SetValue(++rangee, 1, Properties.Labels.statistiques_mode_local);
            rangee = _statistiquesExcel.AjouterBlocSommaire(lignesSommaireAgentsModeLocal, rangee, workSheet, ordreReseauxSelectionnes);

            // Always widens 8 + 2 = 10 columns, even when a single network was selected.
            _statistiquesExcel.AjusterLargeurColonnes(workSheet, _nbColonnesReseau + 2);
        }
        #endregion

        #region Protections

        private IEnumerable<IDataRecord> ObtenirDonneesProtection(DateTime dateDebut, DateTime dateFin)
        {
            return _statistiquesDA.ObtenirProtections(dateDebut, dateFin);
        }

        private IEnumerable<IDataRecord> ObtenirDonneesProtection(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            return _statistiquesDA.ObtenirProtectionsFiltreReseau(dateDebut, dateFin, idReseau);
        }

        private IEnumerable<StatistiquesLigneProtection> ObtenirLignesProtection(IEnumerable<IDataRecord> donnees)
        {
            return donnees.Select(_assembleurStatistiques.AssemblerLigneProtection).ToList();
        }

        public ICollection<Message> AjouterOngletProtection(ExcelWorksheet workSheet, DateTime dateDebut, DateTime dateFin, int? idReseau, Dictionary<int, string> nomReseaux)
        {
            var donnees = idReseau == null ? ObtenirDonneesProtection(dateDebut, dateFin) : ObtenirDonneesProtection(dateDebut, dateFin, (int)idReseau);
            // ObtenirLignesProtection returns a materialized list, so the two Count() calls below
            // do not rerun the query.
            var lignes = ObtenirLignesProtection(donnees);

            // Strict comparison: with a limit of 500, 499 lines are written and 500 lines produce
            // the warning.
            if (lignes.Count() < NOMBRE_MAX_PROTECTIONS)
            {
                int rangee = 1;
                _statistiquesExcel.AjouterDates(rangee, dateDebut, dateFin, workSheet);
                _statistiquesExcel.AjouterEnteteColonnesProtection(++rangee, workSheet);
                // Unlike the summary tab, the protections rows always get the full network order,
                // even when the data was filtered to one network.
                rangee = _statistiquesExcel.AjouterProtections(lignes, rangee, workSheet, _ordreReseaux, nomReseaux);

                _statistiquesExcel.AjusterLargeurColonnes(workSheet, 7);

                return new List<Message>();
            }

            // On overflow the worksheet, already added by the caller, stays empty. The message
            // reports the actual count and the limit.
            return new List<Message>()
                {
                    new Message()
                    {
                        Description = string.Format(Properties.Labels.message_IPA0177, lignes.Count(), NOMBRE_MAX_PROTECTIONS),
                        Severite = Message.SeveriteEnum.Avertissement
                    }
                };
        }

        #endregion

        #region Agents

        private IEnumerable<IDataRecord> ObtenirDonneesAgents(DateTime dateDebut, DateTime dateFin)
        {
            return _statistiquesDA.ObtenirAgents(dateDebut, dateFin);
        }

        private IEnumerable<IDataRecord> ObtenirDonneesAgents(DateTime dateDebut, DateTime dateFin, int idReseau)
        {
            return _statistiquesDA.ObtenirAgentsFiltreReseau(dateDebut, dateFin, idReseau);
        }

        private IEnumerable<StatistiquesLigneAgent> ObtenirLignesAgents(IEnumerable<IDataRecord> donnees)
        {
            return donnees.Select(_assembleurStatistiques.AssemblerLigneAgent).ToList();
        }

        public void AjouterOngletAgents(ExcelWorksheet workSheet, DateTime dateDebut, DateTime dateFin, int? idReseau, Dictionary<int, string> nomReseaux)
        {
            var donnees = idReseau == null ? ObtenirDonneesAgents(dateDebut, dateFin) : ObtenirDonneesAgents(dateDebut, dateFin, (int)idReseau);
            var lignes = ObtenirLignesAgents(donnees);

            int rangee = 1;
            _statistiquesExcel.AjouterDates(rangee, dateDebut, dateFin, workSheet);
            _statistiquesExcel.AjouterEnteteColonnesAgents(++rangee, workSheet);
            // As with protections, the agents rows receive the full network order whatever the
            // filter.
            rangee = _statistiquesExcel.AjouterAgents(lignes, rangee, workSheet, _ordreReseaux, nomReseaux);

            _statistiquesExcel.AjusterLargeurColonnes(workSheet, 8);
        }

        #endregion

        /// <summary>
        /// The request flags select the tabs, and any combination of the three is allowed. A
        /// request with no tab throws ServiceException before any query runs.
        /// </summary>
        public ReponseService<byte[]> Produire(ProduireStatistiquesRequete requete)
        {
            if (requete.OngletsAProduire == ProduireStatistiquesRequete.Onglets.Aucun)
            {
                throw new Core.Types.Exceptions.ServiceException(Web.Properties.Journal.journal_0100);
            }

            // Network names are fetched once and shared by every tab.
            var nomReseaux = _statistiquesBC.ObtenirReseaux();
            using (ExcelPackage xlPackage = new ExcelPackage())
            {
                if (requete.OngletsAProduire.HasFlag(ProduireStatistiquesRequete.Onglets.Sommaire))
                {
                    AjouterOngletSommaire(xlPackage.Workbook.Worksheets.Add(Properties.Labels.statistiques_rapport_excel_1), requete.DateDebut, requete.DateFin, requete.IdReseau, nomReseaux);
                }

                if (requete.OngletsAProduire.HasFlag(ProduireStatistiquesRequete.Onglets.Protections))
                {
                    var messages = AjouterOngletProtection(xlPackage.Workbook.Worksheets.Add(Properties.Labels.statistiques_rapport_excel_2), requete.DateDebut, requete.DateFin, requete.IdReseau, nomReseaux);
                    // A protections warning ends production. The summary sheet already built is
                    // discarded with the package, the agents tab is skipped and no bytes are
                    // returned.
                    if (messages.Any())
                    {
                        return new ReponseService<byte[]>() { EstSucces = false, Messages = messages };
                    }

                }

                if (requete.OngletsAProduire.HasFlag(ProduireStatistiquesRequete.Onglets.Agents))
                {
                    AjouterOngletAgents(xlPackage.Workbook.Worksheets.Add(Properties.Labels.statistiques_rapport_excel_3), requete.DateDebut, requete.DateFin, requete.IdReseau, nomReseaux);
                }

                // GetAsByteArray serializes the workbook before the using block disposes the
                // package.
                return new ReponseService<byte[]>() { EstSucces = true, Donnees = xlPackage.GetAsByteArray() };
            }
        }
    }
}
