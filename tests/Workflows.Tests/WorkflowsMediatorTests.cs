using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Portfolios.Queries;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using ShortBus;
using Xunit;
using FendeVan.Core.Workflows.Insureds.Commands;

namespace Workflows.Tests
{
    public class WorkflowsMediatorTests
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
        public async Task CreateNewPortfolioQuery_goes_through_the_product_mediator_to_its_bound_handler()
        {
            var kernel = LoadCoreKernel();
            var mediator = kernel.Get<IMediatorRepository>().GetInstance(null, null);

            var response = await mediator.RequestAsync(new CreateNewPortfolioQuery { AgentName = "agent" });

            Assert.Null(response.Exception);
            Assert.IsType<CreateNewPortfolioQueryResponse>(response.Data);
            Assert.Empty(response.Data.Messages);
        }

        /// <summary>
        /// The TalbeRio variant of a handler is bound under the group's name, which the TalbeRio
        /// mediator's resolver asks for first; the default one stays unnamed.
        /// </summary>
        [Fact]
        public void TalbeRio_handler_is_bound_by_name_beside_the_default_one()
        {
            var kernel = LoadCoreKernel();

            var names = kernel.GetBindings(typeof(IAsyncRequestHandler<CreateInsuredCommand, CreateInsuredCommandResponse>))
                .Select(binding => binding.Metadata.Name)
                .ToList();

            Assert.Equal(2, names.Count);
            Assert.Contains(PolicyProductGroupCode.TalbeRio.ToString(), names);
            Assert.Contains(names, string.IsNullOrEmpty);
        }
    }
}
