using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models;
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

        /// <summary>
        /// The persistence bound for the policy's product code or product group code, else the
        /// default one; without a policy, the default one. Null when none is bound.
        /// </summary>
        T GetInstance<T>(Policy policy = null);

        /// <summary>
        /// The persistence bound for the product code or the product group code, else the default
        /// one. Null when none is bound.
        /// </summary>
        T GetInstance<T>(string policyProductCode, PolicyProductGroupCode? policyProductGroupCode);
    }
}
