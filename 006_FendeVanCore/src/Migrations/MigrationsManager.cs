using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace FendeVan.Core.Migrations
{
    /// <summary>
    /// Rewrites the EF migration history from embedded insert scripts when the database's newest
    /// migration is one of two known ids.
    /// </summary>
    public class MigrationsManager
    {
        #region Member Variables

        private readonly string connectionString;

        #endregion
        #region Constructors
        /// <summary>
        /// Reads the "FendeVan" connection string. If that entry is missing from configuration, the
        /// indexer returns null and this line throws.
        /// </summary>
        public MigrationsManager()
        {
            connectionString = ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString;
        }
        public MigrationsManager(string connectionString)
        {
            this.connectionString = connectionString;
        }
        #endregion

        #region Business Functions

        public void AddOrUpdateChangesToMigrations()
        {
            // The table check must come first, because IsLastMigration queries __MigrationHistory
            // and would throw when it is absent.
            if (!IsMigrationHistoryTablePresent()) return;
            // Any other newest migration, or an empty table, leaves the history untouched.
            if (IsLastMigration("201411141855476_RemoveSalesForceIntegrationTable"))
            {
                // The scripts insert history rows, so the table is emptied first to leave only the
                // rows they add.
                ApplyCore200Migrations();
            }
            else if (IsLastMigration("201502051434209_WealthUsageStatistics"))
            {
                ApplyCore201Migrations();                
            }
        }

        private void ApplyCore200Migrations()
        {
            // Scripts are read from this assembly. A missing resource throws before any script
            // runs and before the table is truncated.
            ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(MigrationsManager).Assembly);
            
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Common_2_0_0.sql");
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Snapshot_2_0_0.sql");

            if (!helper.GetScripts().Any()) return;

            var scripts = helper.GetScripts();
            var batches = new List<string>();
            // Each script is sent as one batch, so it must not contain GO separators.
            foreach (var key in scripts.Keys)
            {
                string value;
                scripts.TryGetValue(key, out value);
                batches.Add(value);
            }
            RebuildMigrationTable(batches);

        }

        private void ApplyCore201Migrations()
        {
            ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(MigrationsManager).Assembly);

            // Because the table is emptied before these scripts run, the 2.0.1 rebuild also
            // re-inserts the 2.0.0 rows.
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Common_2_0_0.sql");
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Common_2_0_1.sql");
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Snapshot_2_0_0.sql");
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_Snapshot_2_0_1.sql");
            helper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.Insert_Migration_IE_Core_Migration_CaseTemplate_2_0_1.sql");

            if (!helper.GetScripts().Any()) return;

            var scripts = helper.GetScripts();
            var batches = new List<string>();
            foreach (var key in scripts.Keys)
            {
                string value;
                scripts.TryGetValue(key, out value);
                batches.Add(value);
            }
            RebuildMigrationTable(batches);
        }

        /// <summary>
        /// Identifies if the migration history table is present in this sql server database or not.
        /// </summary>
        /// <returns>Migration history table's presence identifier</returns>
        private bool IsMigrationHistoryTablePresent()
        {
            // Any connection or query error is reported as "no table", so an unreachable database
            // makes AddOrUpdateChangesToMigrations do nothing.
            bool present = false;
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(connectionString))
                {
                    sqlConnection.Open();
                    using (SqlCommand command = new SqlCommand("IF (OBJECT_ID(N'dbo.[__MigrationHistory]', N'U') IS NOT NULL) SELECT 'true' AS 'HasMigrationTable' ELSE SELECT 'false' AS 'HasMigrationTable'", sqlConnection))
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                Boolean.TryParse(reader["HasMigrationTable"].ToString(), out present);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return present;
        }

        /// <summary>
        /// Logic to identify if the passed migration id is the last migration stored in the migration history 
        /// database table.
        /// </summary>
        /// <param name="migrationId">Migration id to look for and compare against</param>
        /// <returns>True if migration id is the last existing migration.</returns>
        private bool IsLastMigration(string migrationId)
        {
            bool present = false;
            
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();
                // Migration ids start with a 15-digit timestamp, so descending text order puts the
                // newest first. For example, "201502051434209_..." sorts above
                // "201411141855476_...".
                using (SqlCommand command = new SqlCommand(
                    "SELECT TOP 1 CASE WHEN MigrationId = @migrationId THEN 'true' " 
                    + "ELSE 'false' END AS 'HasMigration' FROM dbo.[__MigrationHistory] ORDER BY MigrationId DESC", sqlConnection))
                {
                    command.Parameters.Add(new SqlParameter("@migrationId", SqlDbType.NVarChar, 150, "MigrationId"));
                    command.Parameters["@migrationId"].Value = migrationId;
                    using (var reader = command.ExecuteReader())
                    {
                        // An empty history table returns no row, so the result stays false.
                        if (reader.Read())
                        {
                            Boolean.TryParse(reader["HasMigration"].ToString(), out present);
                        }
                    }
                }
            }

            return present;
        }

        /// <summary>
        /// Empties the current migration history table contents.
        /// </summary>
        private void EmptyMigrationTable()
        {
            ExecuteNonQuery("TRUNCATE TABLE dbo.[__MigrationHistory]");
        }

        /// <summary>
        /// Executes a database non-query
        /// </summary>
        /// <param name="sqlCommand">Command to be executed.</param>
        private void ExecuteNonQuery(string sqlCommand)
        {
            // Each call opens its own connection with no enclosing transaction. Every statement
            // commits on its own.
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();
                using (SqlCommand command = new SqlCommand(sqlCommand, sqlConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Empties the migration history table and runs the given scripts in one transaction.
        /// </summary>
        /// <param name="scripts">Scripts to be executed after emptying the table.</param>
        private void RebuildMigrationTable(IEnumerable<string> scripts)
        {
            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();
                using (SqlTransaction transaction = sqlConnection.BeginTransaction())
                {
                    using (SqlCommand command = new SqlCommand("TRUNCATE TABLE dbo.[__MigrationHistory]", sqlConnection, transaction))
                    {
                        command.ExecuteNonQuery();
                    }
                    foreach (var script in scripts)
                    {
                        using (SqlCommand command = new SqlCommand(script, sqlConnection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
