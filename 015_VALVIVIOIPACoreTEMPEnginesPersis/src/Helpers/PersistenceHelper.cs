/*
 * Resolves a portfolio context for a schema and copies entity sets into it. Snapshot and
 * case-template contexts receive an upsert of mapped source entities, keyed by the identifier
 * expression. Every other context is handed to CopyEntitiesToCommonSchema with both source and
 * dest. RemoveEntites queues deletions by id through a dynamic LINQ predicate and leaves the save
 * to the caller, and one mapping engine built in the constructor serves every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AutoMapper;
using VALVIVIO.IPA.Core.TEMP.Linq.Dynamic;
using FendeVan.Core.Engines.Persistence.Common;
using FendeVan.Core.Engines.Persistence.Extensions;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace VALVIVIO.IPA.Core.TEMP.Engines.Persistence.Helpers
{
    public partial class PersistenceHelper : IPersistenceHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly MappingEngine mappingEngine;

        public PersistenceHelper(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;

            mappingEngine = MappingEngineFactory.Build();
        }

        public IFendeVanPortfolioDbContext GetFendeVanPortfolioDbContext(SchemaName? schema)
        {
            // A null schema, CommonSchema or any value other than the two listed falls through to
            // the common context.
            switch (schema)
            {
                case SchemaName.SnapshotSchema:
                    return this._dbContextFactory.Get<ISnapshotDbContext>();
                case SchemaName.CaseTemplateSchema:
                    return this._dbContextFactory.Get<ICaseTemplateDbContext>();
                default:
                    return this._dbContextFactory.Get(SchemaName.CommonSchema);
            }
        }

        public async Task SaveChangesAsync<T>(IFendeVanPortfolioDbContext dbContext, IEnumerable<T> source, IEnumerable<T> dest, Expression<Func<T, object>> identifierExpression) where T : class
        {
            // The path is chosen from the concrete context class, not from a schema value, and
            // dest is not used on the upsert path.
            if (dbContext is FendeVanSnapshotDbContext || dbContext is FendeVanCaseTemplateDbContext)
            {
                await CopyEntitiesToNoneIdentityInsertSchema(dbContext, source, identifierExpression);
            }
            else
            {
                await CopyEntitiesToCommonSchema(dbContext, source, dest, identifierExpression);
            }
        }

        public void RemoveEntites<T>(IFendeVanPortfolioDbContext dbContext, Expression<Func<T, object>> identifierExpression, int identifierValue) where T : class
        {
            var idPropertyName = identifierExpression.GetPropertyNameFromExpression<T>();
            var dbSet = dbContext.DbSet<T>();
            if(dbSet == null) return;
            // The property name read from the expression is written into the predicate string,
            // while the id goes in as parameter @0; a missing DbSet makes the call do nothing.
            dbSet.Where($"{idPropertyName}= @0", identifierValue).ToList().ForEach(entity => dbSet.Remove(entity));
        }

        private async Task CopyEntitiesToNoneIdentityInsertSchema<T>(IFendeVanPortfolioDbContext dbContext, IEnumerable<T> source, Expression<Func<T, object>> identifierExpression) where T : class
        {
            var destDbSet = dbContext.DbSet<T>();

            if (destDbSet != null)
            {
                if (source.Any())
                {
                    // The first element's runtime type is used as both the source and the target
                    // of the mapping, so a derived entity type is mapped as itself rather than as
                    // T.
                    var elementType = source.First().GetType();

                    var entitiesToAdd = source.Select(x => mappingEngine.Map(x, elementType, elementType)).Cast<T>().ToArray();

                    // AddOrUpdate matches existing rows on the identifier and updates them,
                    // inserting the rest; an empty source skips both this and the save.
                    destDbSet.AddOrUpdate(identifierExpression, entitiesToAdd);

                    await dbContext.SaveChangesAsync();
                }
            }
        }


    }
}
