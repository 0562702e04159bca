using System;
using System.Reflection;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using Common.Logging;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using System.Linq;

namespace VALVIVIO.IPA.Desktop.Providers.Databases
{
    public class DatabaseMigrationProvider : IDatabaseMigrationProvider
    {
        #region Fields
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion // Fields

        #region Methodes

        /// <summary>
        /// The EF initializer is disabled so the schema is changed only by the migrations below.
        /// </summary>
        public void CreateUserDatabase(DbConnectionInfo connectionInfo)
        {
            Database.SetInitializer<FendeVanDbContext>(null);

            try
            {
                RunMigrations(connectionInfo);
            }
            catch (Exception exc)
            {
                // Logged and rethrown, so the caller still sees the failure.
                _log.Error("Exception trying to start SqlLocalDb.", exc);
                throw;
            }
        }

        /// <summary>
        /// Order matters: common and snapshot core schemas are migrated before the client-specific
        /// contexts that build on them.
        /// </summary>
        public void RunMigrations(DbConnectionInfo connectionInfo)
        {
            _log.Info("Starting migrations");

            _log.Info("Starting core migrations");

            //execute => execute les migrations dans EF6
            ExecuterMigrationsSiNecessaire<FendeVan.Core.Migrations.Common.Configuration>(connectionInfo);

            // execute => execute les migrations dans EF6
            // peuple la table EF6
            ExecuterMigrationsSiNecessaire<FendeVan.Core.Migrations.Snapshot.Configuration>(connectionInfo);

            // execute => execute les migrations dans EF6
            // peuple la table EF6
            ExecuterMigrationsSiNecessaire<FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration>(connectionInfo);

            // execute => execute les migrations dans EF6
            // peuple la table EF6
            ExecuterMigrationsSiNecessaire<FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext.Configuration>(connectionInfo);

            // execute => execute les migrations dans EF6
            // peuple la table EF6
            ExecuterMigrationsSiNecessaire<FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext.Configuration>(connectionInfo);

            _log.Info("Migrations IEB complet");
        }

        /// <summary>
        /// Each configuration targets the given connection; Update runs only when migrations are
        /// pending, so an up-to-date database is left untouched.
        /// </summary>
        private void ExecuterMigrationsSiNecessaire<TConfig>(DbConnectionInfo connectionInfo)
           where TConfig : DbMigrationsConfiguration, new()
        {
            var configuration = new TConfig();
            configuration.TargetDatabase = connectionInfo;

            var migrator = new DbMigrator(configuration);

            //S'il y a une migration en attente...
            if (migrator.GetPendingMigrations().Any())
            {
                // applique les migrations en attente
                migrator.Update();
            }
        }

        #endregion // Methodes
    }
}
