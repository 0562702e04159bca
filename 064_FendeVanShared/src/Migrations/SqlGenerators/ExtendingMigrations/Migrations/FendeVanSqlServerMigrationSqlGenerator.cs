using System.Data.Entity.SqlServer;

namespace FendeVan.Shared.Migrations.SqlGenerators.ExtendingMigrations.Migrations
{
    /// <summary>
    /// The SQL Server migration generator the FendeVan migration configurations set for
    /// System.Data.SqlClient; the migrations use nothing beyond what the SQL Server generator writes.
    /// </summary>
    public class FendeVanSqlServerMigrationSqlGenerator : SqlServerMigrationSqlGenerator
    {
    }
}
