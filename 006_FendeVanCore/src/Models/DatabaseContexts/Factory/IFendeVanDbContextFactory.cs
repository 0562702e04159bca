using FendeVan.Shared.Models.Constants;
using FendeVan.Shared.Models.DatabaseContexts.Factory;

namespace FendeVan.Core.Models.DatabaseContexts.Factory
{
    /// <summary>
    /// Contract for building the data-store context; the schema argument defaults to
    /// SchemaName.Unknown when a caller names none.
    /// </summary>
    public interface IFendeVanDbContextFactory : IDbContextFactory
    {
        /// <summary>
        /// Gets the database context.
        /// </summary>
        /// <returns>The database context.</returns>
        IFendeVanDbContext Get(SchemaName schema = SchemaName.Unknown);
    }
}
