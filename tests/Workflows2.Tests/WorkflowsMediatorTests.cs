using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.ProductPermissions.Queries.Helpers;
using FendeVan.Core.Workflows.Tools.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using ShortBus;
using Xunit;

namespace Workflows2.Tests
{
    public class WorkflowsMediatorTests
    {
        /// <summary>
        /// Loads FendeVan.Core's modules as a host does and binds the mediator as the desktop's
        /// CoreModule does; it resolves handlers through the core's [Bind] dependency resolver.
        /// </summary>
        private static IMediator LoadMediator()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            kernel.Bind<IMediator>().To<Mediator>().InSingletonScope();
            // As the desktop's DbContextModule binds it, pointed at a port of this machine where no
            // database answers.
            kernel.Bind<ICommonDbContext>().ToMethod(context =>
            {
                var result = new FendeVanDbContext();
                result.Database.Connection.ConnectionString = "Data Source=127.0.0.1,9;Initial Catalog=FendeVan;User ID=sa;Password=none;Connect Timeout=5";
                return result;
            });
            FendeVanStaticKernel.Kernel = kernel;
            return kernel.Get<IMediator>();
        }

        /// <summary>
        /// The products helper that PolicyProductsQuery's handler takes is bound as the program
        /// binds it ([Bind] on ProductsQueryHelper, over the products cache), so the kernel gives it.
        /// </summary>
        [Fact]
        public void Products_query_helper_of_policy_products_query_is_bound()
        {
            LoadMediator();

            var helper = FendeVanStaticKernel.Kernel.Get<FendeVan.Shared.Workflows.Products.Queries.Helpers.IProductsQueryHelper>();

            Assert.IsType<ProductsQueryHelper>(helper);
        }

        /// <summary>
        /// With no database answering, the environment status reports both databases as used and
        /// down with the error that stopped them, and leaves out the servers that have no address.
        /// </summary>
        [Fact]
        public async Task Environment_status_reports_unreachable_databases_and_skips_unconfigured_servers()
        {
            var mediator = LoadMediator();

            var response = await mediator.RequestAsync(new EnvironmentStatusQuery());

            Assert.Null(response.Exception);
            var statuses = response.Data.ComponentStatusList;
            Assert.Equal(new[] { "FendeVan DB", "OIPA DB" }, statuses.Select(s => s.ComponentName));
            Assert.All(statuses, s => Assert.True(s.IsUsed));
            Assert.All(statuses, s => Assert.False(s.IsRunning));
            Assert.All(statuses, s => Assert.False(string.IsNullOrEmpty(s.ErrorMsg)));
        }
    }
}
