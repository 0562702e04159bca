using FendeVan.Clients.Quanedor.Web.DataAccess.Interface;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace FendeVan.Clients.Quanedor.Web.DataAccess
{
    /// <summary>
    /// Espèce de requêteur SQL pour les statistiques.
    /// </summary>
    public class RequeteStatistiques : IRequeteStatistiques
    {

        /// <summary>
        /// Read once from the "FendeVan" connection string when the type is first used. If that
        /// entry is missing, the type initializer throws.
        /// </summary>
        private static readonly string _chaineDeConnection;

        static RequeteStatistiques()
        {
            _chaineDeConnection = ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
        }

        /// <summary>
        /// Obtient un IResultSet en exécuter une requête sur la BD.
        /// </summary>
        /// <param name="requeteSql">La requête à exécuter, incluant les paramètres.</param>
        /// <param name="dateDebut">La date de début, à placer dans @dateDebut.</param>
        /// <param name="dateFin">La date de fin, à placer dans @dateFin.</param>
        public IEnumerable<IDataRecord> Obtenir(string requeteSql, System.DateTime dateDebut, System.DateTime dateFin)
        {
            return Obtenir(requeteSql, new[] { new KeyValuePair<string, object>("@dateDebut", dateDebut), new KeyValuePair<string, object>("@dateFin", dateFin) });
        }

        /// <summary>
        /// Obtient un IResultSet en exécuter une requête sur la BD.
        /// </summary>
        /// <param name="requeteSql">La requête à exécuter, incluant les paramètres.</param>
        /// <param name="dateDebut">La date de début, à placer dans @dateDebut.</param>
        /// <param name="dateFin">La date de fin, à placer dans @dateFin.</param>
        /// <param name="idReseau">L'id réseau, à placer dans @idReseau.</param>
        public IEnumerable<IDataRecord> Obtenir(string requeteSql, System.DateTime dateDebut, System.DateTime dateFin, int idReseau)
        {
            return Obtenir(requeteSql, new[] { new KeyValuePair<string, object>("@dateDebut", dateDebut), new KeyValuePair<string, object>("@dateFin", dateFin), new KeyValuePair<string, object>("@idReseau", idReseau) });
        }


        /// <summary>
        /// Runs lazily because of yield return. The connection opens only when enumeration starts
        /// and closes when it ends or the enumerator is disposed.
        /// </summary>
        private IEnumerable<IDataRecord> Obtenir(string requeteSql, IEnumerable<KeyValuePair<string, object>> parametres)
        {
            using (SqlConnection connection = new SqlConnection(_chaineDeConnection))
            {
                connection.Open();
                using (SqlCommand commande = CreerCommande(requeteSql, connection, parametres))
                {
                    foreach (var parametre in parametres)
                    {
                        // Assigns again the same values AddWithValue already set in CreerCommande,
                        // so every name used here must have been added there.
                        commande.Parameters[parametre.Key].Value = parametre.Value;
                    }

                    using (SqlDataReader reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The same live reader is returned for every row. Callers must copy a
                            // row's values before moving on, and must not use a record after
                            // enumeration ends.
                            yield return reader;
                        }
                    }
                }
            }
        }
        private SqlCommand CreerCommande(string requeteSql, SqlConnection connection, IEnumerable<KeyValuePair<string, object>> parametres)
        {
            // The query text must declare every parameter name passed in. Names it does not use
            // are sent but ignored by the server.
            SqlCommand commande = new SqlCommand(requeteSql, connection);
            foreach (var parametre in parametres)
            {
                // AddWithValue infers each SQL type from the .NET value: DateTime for the dates,
                // int for @idReseau.
                commande.Parameters.AddWithValue(parametre.Key, parametre.Value);
            }
            return commande;
        }
    }
}
