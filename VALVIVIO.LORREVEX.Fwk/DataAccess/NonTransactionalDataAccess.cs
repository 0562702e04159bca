using System.Data;
using System.Data.SqlClient;

namespace VALVIVIO.LORREVEX.Fwk.DataAccess.UtilitaireBD.DataAccess.SqlServer
{
    /// <summary>
    /// Exécute des commandes SQL Server hors transaction, chacune sur sa propre connexion.
    /// </summary>
    public static class NonTransactionalDataAccess
    {
        /// <summary>
        /// Exécute une commande qui ne retourne pas de données et retourne le nombre de lignes
        /// touchées. La connexion est fermée au retour.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] parameters)
        {
            using (SqlConnection connexion = new SqlConnection(connectionString))
            using (SqlCommand commande = CreerCommande(connexion, commandType, commandText, parameters))
            {
                connexion.Open();
                return commande.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Exécute une requête et retourne un lecteur; la connexion se ferme avec le lecteur.
        /// </summary>
        public static IDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] parameters)
        {
            SqlConnection connexion = new SqlConnection(connectionString);
            SqlCommand commande = CreerCommande(connexion, commandType, commandText, parameters);
            connexion.Open();
            return commande.ExecuteReader(CommandBehavior.CloseConnection);
        }

        private static SqlCommand CreerCommande(SqlConnection connexion, CommandType commandType, string commandText, SqlParameter[] parameters)
        {
            SqlCommand commande = new SqlCommand(commandText, connexion) { CommandType = commandType };
            if (parameters != null)
            {
                commande.Parameters.AddRange(parameters);
            }
            return commande;
        }
    }
}
