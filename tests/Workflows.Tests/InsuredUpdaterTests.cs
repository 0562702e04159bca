using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Commands;
using FendeVan.Core.Workflows.Insureds.Commands.Information;
using FendeVan.Core.Workflows.Insureds.Commands.Updaters;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using Xunit;

namespace Workflows.Tests
{
    public class InsuredUpdaterTests
    {
        /// <summary>
        /// UpdateInsuredCommand finds its field updater by the field's name; the risk class field
        /// carries the class packed in an identifier ("NS_3": non-smoker, class 3), which the
        /// updater unpacks into the insured's class and marks the calculation out of date.
        /// </summary>
        [Fact]
        public async Task UnderwritingRiskClass_updater_unpacks_the_class_of_a_non_smoker_identifier()
        {
            var kernel = new StandardKernel();
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            FendeVanStaticKernel.Kernel = kernel;
            var updater = kernel.Get<IFendeVanKernel>().TryGet<IInsuredFieldUpdater>("UnderwritingRiskClass");
            var insured = new Insured { UwClass = (UnderwritingClassType)1, Policy = new Policy { CalcResultsAreUpToDate = true } };

            await updater.Update(new UpdateInsuredCommand { FieldName = "UnderwritingRiskClass", FieldValue = "NS_3" },
                insured, null, new InsuredUpdaterInformation());

            Assert.Equal((UnderwritingClassType)3, insured.UwClass);
            Assert.False(insured.Policy.CalcResultsAreUpToDate);
        }
    }
}
