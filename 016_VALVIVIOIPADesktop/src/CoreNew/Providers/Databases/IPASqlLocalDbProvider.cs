using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Logging;
using FendeVan.Desktop.CoreNew.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using LocalDbApi;
using LocalDbApi.Models;

namespace VALVIVIO.IPA.Desktop.CoreNew.Providers.Databases
{
    /// <summary>
    /// Keeps a per-user LocalDB instance named Calcul running and attaches the newest bundled mdf
    /// from the BD folder next to the assembly, copied into the data folder; with the
    /// LocalDb:ServerConnectionString setting, makes the catalog on that server from the BD folder's
    /// Calcul script instead.
    /// </summary>
    public class IPASqlLocalDbProvider : IDatabaseProvider
    {
        private readonly Common.Logging.ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly Instance _localDb;

        /// <summary>
        /// Default data folder under roaming AppData; a non-empty LocalDbPath app setting replaces
        /// it in the constructor.
        /// </summary>
        private readonly string _dbBasePath =
            $"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\Quanedor\\Illustration\\Database\\";

        /// <summary>
        /// A non-empty LocalDb:ServerConnectionString app setting (server and login, no catalog)
        /// points the Calcul connection at that server instead of the LocalDB file, as
        /// SqlLocalDbProvider does for the FendeVan database.
        /// </summary>
        private readonly string _serverConnectionString = ConfigurationManager.AppSettings["LocalDb:ServerConnectionString"];

        /// <summary>
        /// The script that makes the calculation catalog's tables and rows, in the BD folder.
        /// </summary>
        private const string ScriptCalcul = "Calcul.sql";

        private const string DbName = "IPALocal";

        private const string DbInstanceName = "Calcul";

        /// <summary>
        /// Placeholders are instance name, mdf path without extension and catalog name; ".mdf" is
        /// appended here, so callers pass a path with no extension.
        /// </summary>
        private const string ConnectionStringIntegratedSecurity =
			@"Data Source=(LocalDb)\{0};AttachDBFileName={1}.mdf;Initial Catalog={2};Integrated Security=true";

        private const string ConnectionStringMaster =
			@"Data Source=(LocalDB)\{0};Initial Catalog=master;Integrated Security=True";

        public IPASqlLocalDbProvider()
        {
            _localDb = new Instance();

            var setDbPath = ConfigurationManager.AppSettings["LocalDbPath"];
            if (!string.IsNullOrEmpty(setDbPath))
                _dbBasePath = setDbPath.ReplaceConfigurationVars();
        }

        public void Start()
        {
            // A missing data file means any existing Calcul instance is stale, so it is stopped
            // and deleted to start over; failures are only logged so startup can go on.
            if (!IsDatabasePresent())
            {
                _log.Debug(@"Database mdf is missing. Removing the instance Calcul");

                try
                {
                    _localDb.StopInstance(DbInstanceName);
                }
                catch (Exception ex)
                {
                    _log.Error(@"Failed to stop instance, continuing", ex);
                }

                try
                {
                    _localDb.Delete(DbInstanceName);
                }
                catch (Exception ex)
                {
                    _log.Error(@"Failed to delete instance Calcul, continuing", ex);
                }
            }

            // Create the Instance if it doesn't already exist
            if (!_localDb.ListInstances().Contains(DbInstanceName))
            {
                _log.Debug(@"LocalDB instance Calcul doesn't exist, creating instance.");
                _localDb.Create(DbInstanceName);
            }

            // Start the Instance if it's not already running
            _log.Debug(@"Starting LocalDB Instance Calcul");
            _localDb.StartInstance(DbInstanceName);

            // Prepare directory structure for default database
            Directory.CreateDirectory(_dbBasePath);

            // Runs before the database is attached so the config already targets the copied file
            // when it is created.
            UpdateConnectionString();

            if (!IsDatabasePresent())
            {
                CreateUserDatabase();
            }
        }

        public void Stop()
        {
            var info = _localDb.GetInstance(DbInstanceName);
            // Stopping is only attempted while the instance is running or starting.
            if (info.State == State.Running || info.State == State.Starting)
            {
                _localDb.StopInstance(DbInstanceName);
            }
        }

        public bool IsInstanceStarted()
        {
            _log.Debug("IsInstanceStarted Calcul");
            // Reports false when the data files are missing even if the instance is running, so
            // callers treat that as not ready.
            if (!IsDatabasePresent()) return false;

            if (!_localDb.ListInstances().Contains(DbInstanceName)) return false;

            var isInstanceStarted = false;
            try
            {
                _log.Debug("Try GetInstance");
                var info = _localDb.GetInstance(DbInstanceName);
                isInstanceStarted = info.State == State.Running;
                _log.DebugFormat("IsInstanceStarted {0}", info.State);
            }
            catch (Exception ex)
            {
                _log.DebugFormat("Erreur GetInstance LocalDbApi : ", ex);
            }

            return isInstanceStarted;
        }

        public void CreateUserDatabase()
        {
            if (!string.IsNullOrEmpty(_serverConnectionString))
            {
                CreateServerDatabase();
                return;
            }

            try
            {
                var latestDbPath = GetLatestDatabase();

                // Copy bundled database to APPDATA folder
                var localeDbPath = Path.Combine(GetSourceDbPath(), latestDbPath);
                // Keeps the bundled file name, so a newer bundled version lands beside older
                // copies rather than over them.
                var destinationDbPath = Path.Combine(_dbBasePath, latestDbPath);
                File.Copy(localeDbPath, destinationDbPath, true);

                // Attach the database (and it's corresponding log file)
                var masterConnectionString = GetMasterConnectionString();
                using (var connection = new SqlConnection(masterConnectionString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText =
                        $"CREATE DATABASE {DbName} ON (FILENAME = '{destinationDbPath.Replace("'", "''")}')  FOR ATTACH_REBUILD_LOG";
                    command.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the catalog on the server when it is missing, then runs the Calcul script in it
        /// (the script drops and makes its tables again, so each start loads it whole).
        /// </summary>
        private void CreateServerDatabase()
        {
            using (var connection = new SqlConnection(string.Format("{0};Initial Catalog=master", _serverConnectionString)))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = $"IF DB_ID(@nom) IS NULL CREATE DATABASE [{DbName}]";
                command.Parameters.AddWithValue("@nom", DbName);
                command.ExecuteNonQuery();
            }

            using (var connection = new SqlConnection(GetConnectionString(DbName)))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(GetSourceDbPath(), ScriptCalcul));
                command.ExecuteNonQuery();
            }
        }

        public void RunMigrations()
        {
            throw new NotSupportedException();
        }

        public void UpdateConnectionString()
        {
            _log.Debug(@"Updating connection strings.");

            var connectionStringInConfig = ConfigurationManager.ConnectionStrings[DbInstanceName];
            // Does nothing when no connection string named Calcul is configured.
            if (connectionStringInConfig == null) return;

            // Configuration elements loaded from file are read-only; clearing this private flag by
            // reflection lets the connection string be changed in memory.
            var configProperty = typeof(ConfigurationElement).GetField("_bReadOnly",
                BindingFlags.NonPublic | BindingFlags.Instance);

            // Allow property changes in sections (Mono's elements have no such field and are
            // writable as loaded)
            configProperty?.SetValue(connectionStringInConfig, false);

            // Replace DB Name and path
            connectionStringInConfig.ConnectionString =
                GetConnectionString(Path.GetFileNameWithoutExtension(GetLatestDatabase()));
            connectionStringInConfig.ProviderName = "System.Data.SqlClient";
        }

        private string GetSourceDbPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\BD";
        }

        private string GetLatestDatabase()
        {
            var path = GetSourceDbPath();
            var files = Directory.GetFiles(path, "*.mdf");
            // Ordinal sort of file names; the last one counts as newest, so version parts in names
            // must sort correctly as text.
            Array.Sort(files);

            if (files.Length > 0)
            {
                return Path.GetFileName(files[files.Count() - 1]);
            }

            // An empty result means no bundled mdf; callers treat that as absent.
            return "";
        }

        public bool IsDatabasePresent()
        {
            var latestDbPath = GetLatestDatabase();
            if (string.IsNullOrWhiteSpace(latestDbPath)) return false;

            // Presence is judged by the log file, e.g. "IPA_3.mdf" is checked as "IPA_3_log.ldf"
            // in the data folder, which the rebuild-log attach produces.
            var logFilePath = latestDbPath.Substring(0, latestDbPath.LastIndexOf('.')) + "_log.ldf";
            
            return !string.IsNullOrWhiteSpace(latestDbPath) && File.Exists(Path.Combine(_dbBasePath, logFilePath));
        }

        public string GetConnectionString(string databaseFileName)
        {
            if (!string.IsNullOrEmpty(_serverConnectionString))
                return string.Format("{0};Initial Catalog={1}", _serverConnectionString, DbName);

            return string.Format(ConnectionStringIntegratedSecurity, DbInstanceName,
                Path.Combine(_dbBasePath, databaseFileName), DbName);
        }

        public string GetMasterConnectionString()
        {
            return string.Format(ConnectionStringMaster, DbInstanceName);
        }
    }
}
