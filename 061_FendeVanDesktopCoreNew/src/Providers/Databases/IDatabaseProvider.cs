/*
 * Declares control of a database instance through start, stop and a status check, along with
 * database creation, migrations and connection strings.
 */
namespace FendeVan.Desktop.CoreNew.Providers.Databases
{
    public interface IDatabaseProvider
    {
        void Start();
        void Stop();
        bool IsInstanceStarted();
        void CreateUserDatabase();
        void RunMigrations();
        /// <summary>
        /// When databaseName is omitted, it defaults to null.
        /// </summary>
        string GetConnectionString(string databaseName = null);
    }
}
