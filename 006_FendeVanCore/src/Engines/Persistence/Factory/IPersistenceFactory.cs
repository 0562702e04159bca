using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Factory
{
    /// <summary>
    /// Transient factory for entity persistence handlers.
    /// </summary>
    public interface IPersistenceFactory : ITransientDependency
    {
        /// <summary>
        /// Named TryGet, so a lookup may find no handler; optional arguments default to empty
        /// strings or null.
        /// </summary>
        IEntityPersistence<T> TryGetEntityPersistence<T>(string policyProductCode = "",
            PolicyProductGroupCode? policyProductGroupCode = null, string name = "");
    }
}
