using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Ninject;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Core.Tests
{
    public class CoreModulesTests
    {
        /// <summary>
        /// Loads FendeVan.Core's modules the way a host does: the "SharedBindingGenerator" bound
        /// first, then the assembly's modules.
        /// </summary>
        private static IKernel LoadCoreKernel()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            FendeVanStaticKernel.Kernel = kernel;
            return kernel;
        }

        [Fact]
        public void Core_modules_bind_the_classes_marked_with_Bind()
        {
            var kernel = LoadCoreKernel();

            Assert.IsType<FendeVanDbContextFactory>(kernel.Get<IFendeVanDbContextFactory>());
            Assert.IsType<DateTimeHelper>(FendeVanStaticKernel.GetInstance<IDateTimeHelper>());
            // [Bind("TalbeRio")] gives a named binding, the one ScopedInformationContext asks for.
            Assert.IsType<AgeCalculationMethodTalbeRioHelper>(kernel.Get<IAgeCalculationMethodHelper>("TalbeRio"));
        }

        public interface IRule { }
        public class ProductRule : IRule { }
        public class GroupRule : IRule { }
        public class DefaultRule : IRule { }

        /// <summary>
        /// FendeVanKernel prefers the binding named after the product code, then the one named
        /// after the product group, then the unnamed one.
        /// </summary>
        [Fact]
        public void FendeVanKernel_prefers_product_then_group_then_default_binding()
        {
            var kernel = LoadCoreKernel();
            kernel.Bind<IRule>().To<ProductRule>().Named("106");
            kernel.Bind<IRule>().To<GroupRule>().Named(PolicyProductGroupCode.TalbeRio.ToString());
            kernel.Bind<IRule>().To<DefaultRule>();
            var fendeVanKernel = new FendeVanKernel(kernel, null);

            Assert.IsType<ProductRule>(fendeVanKernel.TryGet<IRule>((int)PolicyProductGroupCode.TalbeRio, "106"));
            Assert.IsType<GroupRule>(fendeVanKernel.TryGet<IRule>((int)PolicyProductGroupCode.TalbeRio, "999"));
            Assert.IsType<DefaultRule>(fendeVanKernel.TryGet<IRule>(null, "999"));
        }
    }
}
