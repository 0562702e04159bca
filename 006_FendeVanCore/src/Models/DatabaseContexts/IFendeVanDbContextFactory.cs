using FendeVan.Core.Models.Constants;
using System;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// Hands out database contexts by requested interface type or by schema. The schema overload
    /// defaults to the common schema when none is given.
    /// </summary>
    public interface IFendeVanDbContextFactory
    {
        /// <summary>
        /// Gets a specific <see cref="IFendeVanDbContext"/> instance. Must be an interface type
        /// that is already registered in the container. Useful for getting a
        /// filtered db context such as a client specific context instance
        /// </summary>
        /// <typeparam name="T">Type of context</typeparam>
        /// <returns>New Database Context instance</returns>
        T Get<T>();

        /// <summary>
        /// Return a new <see cref="IFendeVanDbContext"/> based on the schema
        /// </summary>
        /// <param name="schema">Schema to return a context for</param>
        /// <returns>Instance of a <see cref="IFendeVanDbContext"/></returns>
        IFendeVanDbContext Get(SchemaName schema = SchemaName.Common);
    }
}
