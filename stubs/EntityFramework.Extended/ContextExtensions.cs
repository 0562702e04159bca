// Stands in for EntityFramework.Extended's GetContext on a DbSet: the DbContext that owns the set,
// read through EF6's internal set and context.
using System.Data.Entity;
using System.Reflection;

namespace EntityFramework.Extensions
{
    public static class ContextExtensions
    {
        public static DbContext GetContext<TEntity>(this DbSet<TEntity> dbSet) where TEntity : class
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var internalSet = dbSet.GetType().GetProperty("InternalSet", flags).GetValue(dbSet);
            var internalContext = internalSet.GetType().GetProperty("InternalContext", flags).GetValue(internalSet);
            return (DbContext)internalContext.GetType().GetProperty("Owner", flags).GetValue(internalContext);
        }
    }
}
