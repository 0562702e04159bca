using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject;

namespace FendeVan.Core.Engines.Persistence.Factory
{
    public class PersistenceFactory : IPersistenceFactory
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public PersistenceFactory(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// name is never used; the binding is looked up by the entity type's simple name, product
        /// group and product code.
        /// </summary>
        public IEntityPersistence<T> TryGetEntityPersistence<T>(string policyProductCode = "", PolicyProductGroupCode? policyProductGroupCode = null, string name = "")
        {
            // TryGet is expected to give null when no binding exists, and PersistPolicy calls
            // CopyEntities on the result without checking for that.
            return _fendeVanKernel.TryGet<IEntityPersistence<T>>((int?) policyProductGroupCode, policyProductCode, typeof(T).Name);
        }

    }
}
