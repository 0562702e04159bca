/*
 * Drops the test catalog and runs every migration through the desktop's migrator, resolved from
 * the desktop kernel. It then checks that no configuration has a pending migration and that the
 * reference rows can be read through the IPA contexts.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Linq;
using FendeVan.Desktop.CoreNew.Providers.Databases;
using Ninject;
using Xunit;

namespace Desktop.Tests
{
    public class DatabaseMigrationProviderTests
    {
        /// <summary>
        /// The test drops and rebuilds this catalog, so it must be one used for nothing else.
        /// </summary>
        private const string ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=FendeVanMigrationTests;User ID=sa;Password=sa";

        /// <summary>
        /// The desktop's migrator (from its kernel, as the start takes it) makes a new catalog: every
        /// migration of the five contexts is applied, and the reference rows their scripts and seeds
        /// load are there.
        /// </summary>
        [Fact]
        public void Migrations_make_a_new_catalog_with_its_reference_rows()
        {
            var kernel = DesktopKernelTests.DesktopKernel();
            // Starting with no catalog makes the migrator create it and apply every migration from
            // the first.
            Database.Delete(ConnectionString);
            var connectionInfo = new DbConnectionInfo(ConnectionString, "System.Data.SqlClient");

            kernel.Get<IDatabaseMigrationProvider>().RunMigrations(connectionInfo);

            foreach (var configuration in new DbMigrationsConfiguration[]
            {
                new FendeVan.Core.Migrations.Common.Configuration(), new FendeVan.Core.Migrations.Snapshot.Configuration(),
                new FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration(),
                new FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext.Configuration(),
                new FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext.Configuration()
            })
            {
                // Each configuration points at the same catalog; an empty pending list means all
                // of its migrations are in the migration history.
                configuration.TargetDatabase = connectionInfo;
                Assert.Empty(new DbMigrator(configuration).GetPendingMigrations());
            }

            // The reference rows the screens list, in the tables as the contexts map them.
            using (var context = new FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAFendeVanDbContext())
            {
                // Set before the first query, so the context reads the migrated catalog rather
                // than its default connection.
                context.Database.Connection.ConnectionString = ConnectionString;
                // The English network names must be exactly ids 1 to 8 once sorted.
                Assert.Equal(Enumerable.Range(1, 8), context.IPAReseauNom.Where(n => n.IPA_CodeLangue == "en").Select(n => n.IdReseau).OrderBy(i => i));
                Assert.Equal(16, context.IPAReseauNom.Count());
                Assert.True(context.IPACentreFinancier.Any(c => c.IPA_EstDefaut) && context.IPADesignationProNom.Any());
                // Five active product versions with NoVersion 3 are expected, and below, five
                // projection columns named Duree.
                Assert.Equal(5, context.IPAVersionProduitActive.Where(v => v.NoVersion == 3).Count());
                Assert.True(context.IPAFondsNom.Any() && context.IPAFondsPortefeuille.Any());
                Assert.Equal(5, context.IPAColonneProjection.Where(c => c.Nom == "Duree").Count());
                // At least one occupation name must carry keywords.
                Assert.True(context.IEBT1019_IndustrieNom.Any() && context.IEBT1021_ProfessionNom.Any(n => n.MotsCles != null));
                Assert.True(context.IPAReportOptionEx.Any(o => o.ReportOptionKey == "CoverPage" && o.PolicyProductCode == "1037400005"));
                // Single throws if the Guest agent is missing or doubled, or if it has other than
                // one role.
                Assert.Equal("Guest", context.IPAAgentEx.Single(a => a.Code == "Guest").AgentRoles.Single().Role.Name);
            }
            using (var context = new FendeVan.Clients.Quanedor.Core.Models.DatabaseContext.IPAConceptDbContext())
            {
                // The concept context is checked on the same catalog, for a French concept shell
                // and an English comparison shell.
                context.Database.Connection.ConnectionString = ConnectionString;
                Assert.True(context.IPACoquilleConcept.Any(c => c.CodeLangue == "fr") && context.IPACoquilleComparaison.Any(c => c.CodeLangue == "en"));
            }
        }
    }
}
