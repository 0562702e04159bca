using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace FendeVan.Core.Engines.Persistence.Helpers
{
    /// <summary>
    /// Scoped helper for portfolio database work.
    /// </summary>
    public interface IPersistenceHelper : IScopedDependency
    {
        /// <summary>
        /// schema is nullable; it chooses which portfolio schema the context targets.
        /// </summary>
        IFendeVanDbContext GetFendeVanPortfolioDbContext(SchemaName? schema);

        /// <summary>
        /// Save changes at the database for the enities returned by the given dest param.
        /// It will use the source param to compare and update the dest values which will be used to update the dbContext.
        /// The identifier expression is used here to map which entity(ixrarix) should be managed by the dbContext.
        /// </summary>
        /// <typeparam name="T">Entity which should be manage by the dbContext</typeparam>
        /// <param name="dbContext">dbContext to be used to save the changes</param>
        /// <param name="source">Source of data used to determine the update of Dest object.</param>
        /// <param name="dest">Target object to update.</param>
        /// <param name="identifierExpression">An Expression to find the entity in the database.</param>
        /// <param name="preserveDates">Value that indicates if it should update the date fields and created on service if exists.</param>
        Task SaveChangesAsync<T>(IFendeVanDbContext dbContext, IEnumerable<T> source, IEnumerable<T> dest, Expression<System.Func<T, object>> identifierExpression, bool preserveDates = false) where T : class;
        /// <summary>
        /// Removes the entities whose identifier, given by the expression, equals identifierValue.
        /// </summary>
        void RemoveEntites<T>(IFendeVanDbContext dbContext, Expression<System.Func<T, object>> identifierExpression,
            int identifierValue) where T : class;
    }
}
