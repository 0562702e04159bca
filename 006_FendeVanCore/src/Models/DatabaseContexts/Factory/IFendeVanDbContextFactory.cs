using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Models.DatabaseContexts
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

// The factory stood in this namespace and many files still import it.
namespace FendeVan.Core.Models.DatabaseContexts.Factory
{
}
