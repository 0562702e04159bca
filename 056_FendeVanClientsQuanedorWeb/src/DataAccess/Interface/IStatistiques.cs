/*
 * Data-access contract that returns statistics rows as IDataRecord sequences for a date range. It
 * offers five queries (summary, local-mode agent summary, platform summary, protections and
 * agents), and each one also has a FiltreReseau variant.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FendeVan.Clients.Quanedor.Web.DataAccess.Interface
{
    public interface IStatistiques
    {
        IEnumerable<IDataRecord> ObtenirSommaire(DateTime dateDebut, DateTime dateFin);
        IEnumerable<IDataRecord> ObtenirSommaireAgentsModeLocal(DateTime dateDebut, DateTime dateFin);
        IEnumerable<IDataRecord> ObtenirSommairePlateforme(DateTime dateDebut, DateTime dateFin);
        IEnumerable<IDataRecord> ObtenirProtections(DateTime dateDebut, DateTime dateFin);
        IEnumerable<IDataRecord> ObtenirAgents(DateTime dateDebut, DateTime dateFin);
        /// <summary>
        /// The FiltreReseau methods mirror the five above one for one, taking the same dates
        /// followed by an idReseau.
        /// </summary>
        IEnumerable<IDataRecord> ObtenirSommaireFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau);
        IEnumerable<IDataRecord> ObtenirSommaireAgentsModeLocalFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau);
        IEnumerable<IDataRecord> ObtenirSommairePlateformeFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau);
        IEnumerable<IDataRecord> ObtenirProtectionsFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau);
        IEnumerable<IDataRecord> ObtenirAgentsFiltreReseau(DateTime dateDebut, DateTime dateFin, int idReseau);
    }
}
