/*
 * Migration context that builds the common model under the Snapshot schema.
 */
namespace FendeVan.Core.Models.DatabaseContexts.Migrations
{
    public class SnapshotMigrationDbContext : CommonMigrationDbContext
    {
        public SnapshotMigrationDbContext() : base("Snapshot")
        {
        }
    }
}
