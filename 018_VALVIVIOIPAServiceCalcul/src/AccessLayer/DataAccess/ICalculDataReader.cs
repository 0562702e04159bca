using
    System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess {
/// <summary>
    /// Interface de lecture de la base de données de protection
    /// </summary>
    public interface ICalculDataReader {
        /// <summary>
        ///     Retourne le "ConnectionString"
        /// </summary>
        /// <returns> Le "ConnectionString" </returns>
        string ObtenirConnectionString();

        /// <summary>
        ///     Executes a stored procedure on the Database, returning a data table with the results.
        /// </summary>
        /// <returns> A data table </returns>
        DataTable ExecuteReadQuery(string query, List<SqlParameter> parameters);
    }
}
