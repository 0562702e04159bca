using System;
using System.Data;
using System.Data.SqlClient;
using FendeVan.Desktop.CoreNew.Providers.Databases;

namespace FendeVan.Desktop.CoreNew.BusinessWorkflow
{
    /// <summary>
    /// The business workflow of the Concept Concierge
    /// </summary>
    public class ConciergeConcept : IConciergeConcept
    {

        /// <summary>
        /// The connection string to the DB.
        /// </summary>
        private readonly string _chaineConnexion;

        /// <summary>
        /// Time delay before the file is considered expired. 
        /// </summary>
        private readonly TimeSpan _delaiExpiration = TimeSpan.FromMinutes(30);

        /// <summary>
        /// The constructor of the ConciergeConcept class 
        /// </summary>
        /// <param name="dbProvider">The database provider</param>
        public ConciergeConcept(IDatabaseProvider dbProvider)
        {
            // The connection string is read once, at construction.
            _chaineConnexion = dbProvider.GetConnectionString();
        }

        /// <summary>
        /// Interface of the ConciergeConcept class Nettoyer methode.
        /// </summary>
        public void Nettoyer()
        {

            // Local time. At 14:00, rows added at 13:30 or earlier are deleted.
            var difference = DateTime.Now.Add(-_delaiExpiration);
            using (var connexion = new SqlConnection(_chaineConnexion))
            {
                var commandeSql = new SqlCommand("DELETE FROM Concept.IEBT1016_FichierConcept WHERE DateAjout <= @DATEEXP", connexion);
                // The cutoff is passed as a typed parameter rather than formatted into the SQL.
                commandeSql.Parameters.Add("@DATEEXP", SqlDbType.DateTime).Value = difference;
                ExecuterNonQuery(commandeSql);
            }
        }

        /// <summary>
        /// Execute the query
        /// </summary>
        /// <param name="commandeSql">the sql command</param>
        private void ExecuterNonQuery(SqlCommand commandeSql)
        {
            // If ExecuteNonQuery throws, Close is skipped; the using block in Nettoyer still
            // disposes the connection.
            commandeSql.Connection.Open();
            commandeSql.ExecuteNonQuery();
            commandeSql.Connection.Close();
        }
    }
}
