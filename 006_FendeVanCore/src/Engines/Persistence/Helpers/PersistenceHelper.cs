/*
 * Selects a database context by schema and copies entity sets into a context generically, keyed on
 * a property named by an expression. SaveChangesAsync picks the path from the context's runtime
 * type. Snapshot and case-template contexts only get the source rows added or updated. Any other
 * context first has destination rows missing from the source deleted and saved, and then gets the
 * same add-or-update. RemoveEntites only marks rows deleted; the caller saves.
 */
using System.Data.Entity.Migrations;
using System.Linq.Dynamic.Core;
using AutoMapper;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Engines.Persistence.Extensions;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace FendeVan.Core.Engines.Persistence.Helpers
{
    [Bind]
    public class PersistenceHelper : IPersistenceHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        public PersistenceHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public IFendeVanDbContext GetFendeVanPortfolioDbContext(SchemaName? schema)
        {
            switch (schema)
            {
                case SchemaName.Snapshot:
                    return _dbContextFactory.Get<ISnapshotDbContext>();
                case SchemaName.CaseTemplate:
                    return _dbContextFactory.Get<ICaseTemplateDbContext>();
                // A null schema, and any schema other than Snapshot or CaseTemplate, falls to the
                // factory's default context.
                default:
                    return _dbContextFactory.Get();
            }
        }

        public async Task SaveChangesAsync<T>(IFendeVanDbContext dbContext, IEnumerable<T> source, IEnumerable<T> dest,
            Expression<System.Func<T, object>> identifierExpression, bool preserveDates = false) where T : class
        {
            // A subclass of either context (the web's IPASnapshotDbContext) is that schema too.
            if (dbContext is FendeVanSnapshotDbContext ||
                dbContext is FendeVanCaseTemplateDbContext)
            {
                await CopyEntitiesToNoneIdentityInsertSchema(dbContext, source, identifierExpression, preserveDates);
            }
            else
            {
                await CopyEntitiesToCommonSchema(dbContext, source, dest, identifierExpression, preserveDates);
            }
        }

        public void RemoveEntites<T>(IFendeVanDbContext dbContext,
            Expression<System.Func<T, object>> identifierExpression, int identifierValue) where T : class
        {
            // The lambda is turned into a property name, and a Dynamic LINQ text predicate is
            // built from it: x => x.GraphId with 7 gives "GraphId = 7". Matching rows are loaded
            // and each is marked removed. Nothing is saved here, and a context without a set for T
            // does nothing.
            var identifierName = identifierExpression.GetPropertyNameFromExpression();
            var dbSet = dbContext.DbSet<T>();

            dbSet?.Where($"{identifierName} = {identifierValue}").ToList().ForEach(entity => dbSet.Remove(entity));
        }

        private async Task CopyEntitiesToCommonSchema<T>(IFendeVanDbContext dbContext, IEnumerable<T> source, IEnumerable<T> dest,
             Expression<System.Func<T, object>> identifierExpression, bool preserveDates = false) where T : class
        {
            List<T> dataToRemove;

            if (dest != null)
            {
                // Rows in dest whose identifier, compared as a string, appears nowhere in source
                // are deleted, by their identifier (dest is often read untracked, and the entity's
                // own persistence may have deleted them already); the source rows are then added or
                // updated on their identifier, as in the snapshot (opening a saved case puts it back
                // over the working copy).
                dataToRemove = dest.Where(d => source.All(s => s.GetType().GetProperty(identifierExpression.GetPropertyNameFromExpression()).GetValue(s, null).ToString() !=
                                                               d.GetType().GetProperty(identifierExpression.GetPropertyNameFromExpression()).GetValue(d, null).ToString()))
                    .ToList();
                // Each removed row's identifier is unboxed as int, so this path needs an int
                // identifier; any other type throws InvalidCastException. The save below commits
                // these deletions before the upsert.
                dataToRemove.ForEach(d => RemoveEntites(dbContext, identifierExpression, (int)d.GetType().GetProperty(identifierExpression.GetPropertyNameFromExpression()).GetValue(d, null)));
                await dbContext.SaveChangesAsync();
            }

            await CopyEntitiesToNoneIdentityInsertSchema(dbContext, source, identifierExpression, preserveDates);
        }

        private async Task CopyEntitiesToNoneIdentityInsertSchema<T>(IFendeVanDbContext dbContext, IEnumerable<T> source,
            Expression<System.Func<T, object>> identifierExpression, bool preserveDates = false) where T : class
        {
            var destinationDbSet = dbContext.DbSet<T>();

            if (destinationDbSet != null)
            {
                //Fill entities with data and save to the destination database
                var mappedEntities = source.Select(Mapper.Map<T>).ToArray();
                destinationDbSet.AddOrUpdate(identifierExpression, mappedEntities);

                await dbContext.SaveChangesAsync(preserveDates);
            }
        }

    
    }
}
