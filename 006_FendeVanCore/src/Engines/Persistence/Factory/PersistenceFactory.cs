using FendeVan.Core.Infrastructure.Ninject;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using Ninject;
using Ninject.Extensions.ChildKernel;

namespace FendeVan.Core.Engines.Persistence.Factory
{
    public class PersistenceFactory : IPersistenceFactory
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IKernel _kernel;
        private readonly ICurrentInformationService _currentInformationService;

        public PersistenceFactory(IFendeVanKernel fendeVanKernel, IKernel kernel, ICurrentInformationService currentInformationService)
        {
            _fendeVanKernel = fendeVanKernel;
            _kernel = kernel;
            _currentInformationService = currentInformationService;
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

        public T GetInstance<T>(Policy policy = null)
        {
            return GetInstance<T>(policy?.PolicyProductCode, policy?.PolicyProductGroupCode);
        }

        /// <summary>
        /// The persistences are bound in the persistence child kernel, which the kernel holds under
        /// the name "PersistenceChildKernel"; it is searched as FendeVanKernel searches a kernel:
        /// product code, then product group code, then the unnamed binding.
        /// </summary>
        public T GetInstance<T>(string policyProductCode, PolicyProductGroupCode? policyProductGroupCode)
        {
            var persistenceKernel = _kernel.Get<IChildKernel>("PersistenceChildKernel");
            return new FendeVanKernel(persistenceKernel, _currentInformationService).TryGet<T>((int?) policyProductGroupCode, policyProductCode);
        }

    }
}
