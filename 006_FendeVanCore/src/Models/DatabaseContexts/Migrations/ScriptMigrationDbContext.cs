/*
 * Empty EF6 context with no entity sets, and database initialization turned off once in its static
 * constructor.
 */
using System.Data.Entity;

namespace FendeVan.Core.Models.DatabaseContexts.Migrations
{
    public class ScriptMigrationDbContext : DbContext
    {
        static ScriptMigrationDbContext()
        {
            Database.SetInitializer<ScriptMigrationDbContext>(null);
        }

        public ScriptMigrationDbContext() : base()
        {
        }
    }
}
