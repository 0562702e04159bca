using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence.Extensions
{
    public static class DbContextExtension
    {
        /// <summary>
        /// The context's set of T, found among its IDbSet properties; null when the context holds no
        /// set of T.
        /// </summary>
        public static IDbSet<T> DbSet<T>(this IFendeVanDbContext dbContext) where T : class
        {
            return dbContext.GetType().GetProperties()
                .Where(p => p.PropertyType == typeof(IDbSet<T>) || p.PropertyType == typeof(DbSet<T>))
                .Select(p => (IDbSet<T>)p.GetValue(dbContext))
                .FirstOrDefault();
        }
    }
}
