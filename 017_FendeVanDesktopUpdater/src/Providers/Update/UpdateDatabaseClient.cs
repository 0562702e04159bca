/*
 * Reads and writes the dbo.tblUpdate history table through ADO.NET, using the connection string
 * named in the application configuration. Each method opens its own connection, runs one statement
 * and closes it in a finally block, so nothing is shared between calls. SqlExceptions are logged
 * and turned into a neutral result, an empty version string or false, instead of being rethrown.
 * The provider reads the highest recorded version to ask for an update plan and inserts one row
 * per applied update.
 */
using FendeVan.Desktop.Updater.Models;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;

namespace FendeVan.Desktop.Updater.Providers.Update
{
    /// <summary>
    /// Represents a client for the update database.
    /// </summary>
    public class UpdateDatabaseClient : IUpdateDatabaseClient
    {
        private readonly Common.Logging.ILog _log = Common.Logging.LogManager.GetLogger<UpdateDatabaseClient>();

        /// <summary>
        /// Sorting each part descending and taking the top row gives the highest recorded version,
        /// compared part by part.
        /// </summary>
        private const string GetCurrentVersionQuery = "SELECT TOP 1 MajorVersion, MinorVersion, PatchVersion FROM dbo.tblUpdate ORDER BY MajorVersion DESC, MinorVersion DESC, PatchVersion DESC";
        private const string InsertUpdateQuery = "INSERT INTO dbo.tblUpdate (ApplicationTag ,Creator ,Comment ,CreatedOn ,IsMandatory ,MajorVersion ,MinorVersion ,PatchVersion) VALUES (@appTag, @creator, @comment, @createdOn, @isMandatory, @majorVersion, @minorVersion, @patchVersion)";
        private const string DeleteAllUpdatesQuery = "DELETE FROM dbo.tblUpdate";

        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <returns></returns>
        public string GetCurrentVersion()
        {
            //Open a DB Connection
            using (var dbConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                //Prepare a new dbCommand
                using (var dbCommand = new SqlCommand(GetCurrentVersionQuery))
                {
                    // The command is bound to the connection before it is opened, because
                    // SqlCommand needs an open connection only when it executes.
                    dbCommand.Connection = dbConnection;

                    try
                    {
                        //Open the DB connection
                        dbConnection.Open();

                        //Execute the Query
                        var sqlDataReader = dbCommand.ExecuteReader();

                        // No row means nothing was ever recorded. Otherwise the three int columns
                        // are joined, so 2, 5 and 13 give "2.5.13".
                        if (sqlDataReader.Read())
                        {
                            var currentVersion = new { MajorVersion = sqlDataReader.GetInt32(0), MinorVersion = sqlDataReader.GetInt32(1), PatchVersion = sqlDataReader.GetInt32(2) };
                            return string.Join(".", currentVersion.MajorVersion, currentVersion.MinorVersion, currentVersion.PatchVersion);
                        }
                    }
                    catch (SqlException e)
                    {
                        // Only SqlException is caught here; the method then falls through to
                        // return an empty string, the same as for an empty table.
                        _log.Error(e);
                    }
                    finally
                    {
                        dbConnection.Close();
                    }
                }
            }


            // An empty string tells GetCurrentVersion in the provider to fall back to the
            // configured version.
            return string.Empty;
        }

        /// <summary>
        /// Inserts the update.
        /// </summary>
        /// <param name="update">The update.</param>
        /// <returns></returns>
        public bool InsertUpdate(Models.Update update)
        {
            // This stays false unless the insert reports exactly one affected row.
            var success = false;

            //Open a DB Connection
            using (var dbConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                //Prepare a new dbCommand
                using (var dbCommand = new SqlCommand(InsertUpdateQuery))
                {
                    dbCommand.Connection = dbConnection;

                    //Set the Command Parameters
                    dbCommand.Parameters.Add("@appTag", System.Data.SqlDbType.VarChar, 30).Value = update.ApplicationTag;
                    dbCommand.Parameters.Add("@creator", System.Data.SqlDbType.VarChar, 30).Value = update.Creator;
                    dbCommand.Parameters.Add("@comment", System.Data.SqlDbType.VarChar, 30).Value = update.Comment;
                    dbCommand.Parameters.Add("@createdOn", System.Data.SqlDbType.DateTime).Value = update.CreatedOn;
                    dbCommand.Parameters.Add("@isMandatory", System.Data.SqlDbType.VarChar, 30).Value = update.IsMandatory;
                    dbCommand.Parameters.Add("@majorVersion", System.Data.SqlDbType.VarChar, 30).Value = update.MajorVersion;
                    dbCommand.Parameters.Add("@minorVersion", System.Data.SqlDbType.VarChar, 30).Value = update.MinorVersion;
                    dbCommand.Parameters.Add("@patchVersion", System.Data.SqlDbType.VarChar, 30).Value = update.PatchVersion;

                    // A SqlException is logged and leaves success false, so callers see false
                    // instead of an exception.
                    try
                    {
                        //Open the DB connection
                        dbConnection.Open();

                        //Execute the Query
                        success = dbCommand.ExecuteNonQuery() == 1;
                    }
                    catch (SqlException e)
                    {
                        _log.Error(e);
                    }
                    finally
                    {
                        dbConnection.Close();
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Deletes all updates.
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllUpdates()
        {
            // This becomes true whenever the delete runs without a SqlException, even when the
            // table was already empty and no rows were removed.
            var success = false;

            //Open a DB Connection
            using (var dbConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                //Prepare a new dbCommand
                using (var dbCommand = new SqlCommand(DeleteAllUpdatesQuery))
                {
                    dbCommand.Connection = dbConnection;

                    try
                    {
                        //Open the DB connection
                        dbConnection.Open();

                        //Execute the Query
                        dbCommand.ExecuteNonQuery();
                        success = true;
                    }
                    catch (SqlException e)
                    {
                        _log.Error(e);
                    }
                    finally
                    {
                        dbConnection.Close();
                    }
                }
            }

            return success;
        }
    }
}
