/*
 * Declares two operations, creating a user database and running migrations, each against an Entity
 * Framework DbConnectionInfo passed in by the caller.
 */
using System.Data.Entity.Infrastructure;

namespace FendeVan.Desktop.CoreNew.Providers.Databases
{
    public interface IDatabaseMigrationProvider
    {
        void CreateUserDatabase(DbConnectionInfo connectionInfo);
        void RunMigrations(DbConnectionInfo connectionInfo);
    }
}
