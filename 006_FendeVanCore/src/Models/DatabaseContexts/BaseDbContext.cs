using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// Base of the FendeVan contexts: every save first lets the context stamp the entity dates
    /// (UpdateEntityDates), unless the caller asks to keep the dates the entities carry.
    /// </summary>
    public abstract class BaseDbContext : DbContext
    {
        protected BaseDbContext()
        {
        }

        protected BaseDbContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// Sets the dates of the pending changes; preserveDates asks to keep the dates they carry.
        /// The base sets none: a context whose entities carry dates overrides it.
        /// </summary>
        protected virtual void UpdateEntityDates(bool preserveDates)
        {
        }

        public List<TElement> SqlQuery<TElement>(string sql, params object[] parameters)
        {
            return Database.SqlQuery<TElement>(sql, parameters).ToList();
        }

        public List<TElement> ExecuteStoredProcedure<TElement>(string sql, params object[] parameters)
        {
            return SqlQuery<TElement>(sql, parameters);
        }

        public int ExecuteNonQuery(string sql, params object[] parameters)
        {
            return Database.ExecuteSqlCommand(sql, parameters);
        }

        /// <summary>
        /// Adds the entities to their set and saves them in one call. The options of a SqlBulkCopy
        /// are not used: the rows go through the context's own insert.
        /// </summary>
        public void EntitiesBulkInsert<T>(IEnumerable<T> entities, System.Data.SqlClient.SqlBulkCopyOptions sqlBulkCopyOptions = System.Data.SqlClient.SqlBulkCopyOptions.Default)
        {
            Set(typeof(T)).AddRange(entities);
            SaveChanges();
        }

        public IDbSet<T> DbSet<T>() where T : class
        {
            return Set<T>();
        }

        public void Refesh<T>(RefreshMode refreshMode, IEnumerable<T> entities)
        {
            ((IObjectContextAdapter)this).ObjectContext.Refresh(refreshMode, entities);
        }

        public Task RefeshAsync<T>(RefreshMode refreshMode, IEnumerable<T> entities)
        {
            return ((IObjectContextAdapter)this).ObjectContext.RefreshAsync(refreshMode, entities);
        }

        public override int SaveChanges()
        {
            return SaveChanges(false);
        }

        public int SaveChanges(bool preserveDates)
        {
            UpdateEntityDates(preserveDates);
            return base.SaveChanges();
        }

        public override Task<int> SaveChangesAsync()
        {
            return SaveChangesAsync(false);
        }

        public Task<int> SaveChangesAsync(bool preserveDates)
        {
            UpdateEntityDates(preserveDates);
            return base.SaveChangesAsync();
        }
    }
}
