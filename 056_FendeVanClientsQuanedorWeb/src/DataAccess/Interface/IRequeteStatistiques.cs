using System;
using System.Collections.Generic;
using System.Data;

namespace FendeVan.Clients.Quanedor.Web.DataAccess.Interface
{
    /// <summary>
    /// Runs a statistics SQL query over a date range, optionally filtered by network.
    /// </summary>
    public interface IRequeteStatistiques
    {
        /// <summary>
        /// Exécution d'une requête SQL
        /// </summary>
        /// <param name="requeteSql">Requête SQL</param>
        /// <param name="dateDebut">Date de début</param>
        /// <param name="dateFin">Date de fin</param>
        /// <returns>Résultat généré par la requête</returns>
        IEnumerable<IDataRecord> Obtenir(string requeteSql, DateTime dateDebut, DateTime dateFin);

        /// <summary>
        /// Exécution d'une requête SQL
        /// </summary>
        /// <param name="requeteSql">Requête SQL</param>
        /// <param name="dateDebut">Date de début</param>
        /// <param name="dateFin">Date de fin</param>
        /// <param name="idReseau">Identifiant du réseau sur lequel faire un filtre</param>
        /// <returns>Résultat généré par la requête</returns>
        IEnumerable<IDataRecord> Obtenir(string requeteSql, DateTime dateDebut, DateTime dateFin, int idReseau);
    }
}
