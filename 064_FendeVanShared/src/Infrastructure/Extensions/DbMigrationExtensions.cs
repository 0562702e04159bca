using System.Data.Entity.Migrations;
using System.IO;
using System.Reflection;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    /// <summary>
    /// Runs SQL scripts embedded in an assembly as part of a migration.
    /// </summary>
    public static class DbMigrationExtensions
    {
        private static readonly MethodInfo SqlMethod = typeof(DbMigration).GetMethod("Sql", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Queues each embedded script, whole, in the migration (as DbMigration.Sql does), in the
        /// order given. A missing resource throws.
        /// </summary>
        public static void ExecuteScripts(this DbMigration migration, Assembly assembly, params string[] resourceNames)
        {
            foreach (var resourceName in resourceNames)
            {
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null)
                    {
                        throw new FileNotFoundException("Embedded script not found.", resourceName);
                    }
                    using (var reader = new StreamReader(stream))
                    {
                        SqlMethod.Invoke(migration, new object[] { reader.ReadToEnd(), false, null });
                    }
                }
            }
        }
    }
}
