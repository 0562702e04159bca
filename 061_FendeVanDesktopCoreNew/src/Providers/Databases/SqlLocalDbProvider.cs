/*
 * Runs the application's database on a named SQL Server LocalDB instance and hands connection
 * details to the migration provider. When the LocalDb:ServerConnectionString setting is non-empty,
 * connection strings point at that server instead. Start rebuilds the instance when the .mdf file
 * is gone, creates and starts the instance, makes the base folder and rewrites the FendeVan
 * connection string in the loaded configuration. It then creates the database if the file is still
 * missing. GetConnectionString feeds configuration, creation and migrations alike, and an existing
 * database is judged only by file presence under the base path.
 */
using System;
using System.Configuration;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Logging;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Desktop.CoreNew.Extensions;
using LocalDbApi;
using LocalDbApi.Models;

namespace FendeVan.Desktop.CoreNew.Providers.Databases
{
    public class SqlLocalDbProvider : IDatabaseProvider
    {
        private readonly IDatabaseMigrationProvider _databaseMigrationProvider;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Base folder for the .mdf files under roaming application data. It ends with a backslash
        /// because file paths are built by plain concatenation with the database name.
        /// </summary>
        private readonly string _dbBasePath = string.Format(@"{0}\Quanedor\Illustration\Database\", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        /// <summary>
        /// LocalDB handle used to list, create, start, stop and delete the instance.
        /// </summary>
        private readonly Instance _localDb;

        /// <summary>
        /// A non-empty LocalDb:ServerConnectionString app setting (server and login, no catalog)
        /// points the databases at that server instead of the LocalDB file, e.g. the SQL Server
        /// stand-in "Data Source=127.0.0.1,14330;User ID=sa;Password=x".
        /// </summary>
        private readonly string _serverConnectionString = ConfigurationManager.AppSettings["LocalDb:ServerConnectionString"];

        private const string DbName = "FendeVan";
        private const string DbInstanceName = "Illustration";

        /// <summary>
        /// Slots: {0} instance name, {1} base path plus name (the .mdf extension is added here),
        /// {2} catalog name.
        /// </summary>
        private const string ConnectionStringIntegratedSecurity = @"Data Source=(LocalDb)\{0};AttachDBFileName={1}.mdf;Initial Catalog={2};Integrated Security=true";

        public SqlLocalDbProvider(IDatabaseMigrationProvider databaseMigrationProvider, IFendeVanDbContextFactory dbContextFactory)
        {
            _databaseMigrationProvider = databaseMigrationProvider;
            _localDb = new Instance();

            //Overriding default LocalDb Path.
            var localDbPath = System.Configuration.ConfigurationManager.AppSettings["LocalDbPath"];
            if (!string.IsNullOrEmpty(localDbPath))
            {
                // Replaces the default after configuration variables are expanded; it needs a
                // trailing separator too, since names are appended to it directly.
                _dbBasePath = localDbPath.ReplaceConfigurationVars();
            }

            _dbContextFactory = dbContextFactory;
        }

        public void Start()
        {
            // if Database files have been removed, modifying database will fail. delete instance so it gets created again.
            if (!IsDatabasePresent("FendeVan.mdf"))
            {
                _log.Debug("Database mdf is missing. Removing the instance.");
                try
                {
                    // Stop and delete failures are only logged, so Start still goes on to recreate
                    // the instance.
                    _localDb.StopInstance(DbInstanceName);
                }
                catch (Exception ex)
                {
                    _log.Error("Failed to stop instance, continuing", ex);
                }

                try
                {
                    _localDb.Delete(DbInstanceName);
                }
                catch (Exception ex)
                {
                    _log.Error("Failed to delete instance, continuing", ex);
                }
            }

            // Checked after the possible delete, so a removed instance is recreated here.
            if (!_localDb.ListInstances().Contains(DbInstanceName))
            {
                _log.Debug("LocalDB instance doesn't exist, creating instance.");
                CreateUserDatabaseInstance();
            }

            _log.Debug("Starting LocalDB Instance.");
            _localDb.StartInstance(DbInstanceName);

            // CreateDirectory does nothing when the folder exists; it must precede database
            // creation, which writes the .mdf there.
            Directory.CreateDirectory(_dbBasePath);
            // Rewriting the configured connection string first means later readers of
            // ConfigurationManager.ConnectionStrings get the LocalDB or server string.
            UpdateConnectionString();

            // Checked again because the first check only rebuilt the instance; the file itself
            // still has to be created.
            if (!IsDatabasePresent("FendeVan.mdf"))
            {
                CreateUserDatabase();
            }
        }

        public void Stop()
        {
            var instance = _localDb.GetInstance(DbInstanceName);
            // Stops a running instance or one still starting.
            if (instance.State == State.Running || instance.State == State.TransitioningToRunning)
            {
                _localDb.StopInstance(DbInstanceName);
            }
        }

        public bool IsInstanceStarted()
        {
            _log.Debug("IsInstanceStarted");

            // Returns false early when the database file or the instance is missing.
            if (!IsDatabasePresent("FendeVan.mdf")) 
                return false;

            if (!_localDb.ListInstances().Contains(DbInstanceName)) 
                return false;

            bool isStarted = false;
            try
            {
                var instance = _localDb.GetInstance(DbInstanceName);
                _log.DebugFormat("IsInstanceStarted {0}", instance.State);
                // Only the exact Running state counts, so an instance still starting reports false
                // here while Stop would still stop it.
                isStarted = instance.State == State.Running;
            }
            catch (Exception ex)
            {
                // Any failure reading the state is logged at debug level and reported as not
                // started.
                _log.DebugFormat("Erreur GetInstance LocalDbApi : ", ex);
            }

            return isStarted;
        }

        public void CreateUserDatabase()
        {
            _databaseMigrationProvider.CreateUserDatabase(new DbConnectionInfo(GetConnectionString(DbName), "System.Data.SqlClient"));
        }

        public void RunMigrations()
        {
            _databaseMigrationProvider.RunMigrations(new DbConnectionInfo(GetConnectionString(DbName), "System.Data.SqlClient"));
        }

        public void UpdateConnectionString()
        {
            _log.Debug("Updating connection strings.");
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[DbName];

            if (connectionStringSettings == null)
            {
                // With no FendeVan entry in the configuration there is nothing to rewrite, and the
                // method returns silently.
                return;
            }

            // Make connection settings writable (Mono's elements have no such field and are
            // writable as loaded).
            FieldInfo fi = typeof(ConfigurationElement).GetField("_bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance);
            fi?.SetValue(connectionStringSettings, false);

            // Changes the loaded configuration in memory only; nothing is saved to the config
            // file.
            connectionStringSettings.ConnectionString = GetConnectionString(DbName);
            connectionStringSettings.ProviderName = "System.Data.SqlClient";
        }

        public void CreateUserDatabaseInstance()
        {
            _localDb.Create(DbInstanceName);
        }

        public bool IsDatabasePresent(string databaseName)
        {
            // Blank names return false without touching the disk; other names are appended to the
            // base path, for example FendeVan.mdf.
            return !string.IsNullOrWhiteSpace(databaseName) &&
                   File.Exists($@"{_dbBasePath}{databaseName}");
        }

        /// <summary>
        /// A blank name falls back to the main database. Example: with name FendeVan the
        /// file is {base path}FendeVan.mdf.
        /// </summary>
        public string GetConnectionString(string databaseName)
        {
            if (string.IsNullOrWhiteSpace(databaseName))
                databaseName = DbName;

            // The server form appends a catalog, for example ;Initial Catalog=FendeVan, and
            // attaches no file.
            if (!string.IsNullOrEmpty(_serverConnectionString))
                return string.Format("{0};Initial Catalog={1}", _serverConnectionString, databaseName);

            // For FendeVan this gives Data Source=(LocalDb)\Illustration, the .mdf under the base
            // path as the attached file, and Initial Catalog=FendeVan.
            return string.Format(ConnectionStringIntegratedSecurity, DbInstanceName,
                string.Format($@"{_dbBasePath}{databaseName}"), databaseName);
        }
    }
}
