using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Infrastructure.Ninject;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Engines.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// FendeVan.Core's modules as a host loads them: validators are bound under their rule set
        /// name by their Bind attribute.
        /// </summary>
        private static IKernel LoadKernel()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            // The host's current information service needs the workflows, which are not in this build:
            // the calc engine extension's service stands for it, with no policy product set.
            kernel.Rebind<IFendeVanKernel>().ToMethod(c => new FendeVanKernel(kernel, new DesktopCalcEngineExtensionCurrentInformationService(null, null)));
            FendeVanStaticKernel.Kernel = kernel;
            return kernel;
        }

        [Fact]
        public async Task An_insured_without_first_name_fails_the_InsuredName_rule_set()
        {
            var kernel = LoadKernel();
            var insured = new Insured { InsuredId = 7, Participant = new Participant { LastName = "Tremblay" } };
            var policy = new Policy { PolicyId = 3 };
            policy.Insureds.Add(insured);

            var messages = await kernel.Get<IValidationHelper>().ValidateEntityAsync(policy.Insureds.First(), EntityType.Insured, new[] { "InsuredName" });

            var message = Assert.Single(messages);
            Assert.Equal("InsuredMustHaveFirstName", message.Key);
            Assert.Equal(7, message.EntityId);
            Assert.Equal(EntityType.Insured, message.EntityType);
            Assert.Equal("Tremblay", message.EntityInfo);
            Assert.Equal("InsuredFirstNameValidator_7", message.ValidationId);
        }
    }
}
