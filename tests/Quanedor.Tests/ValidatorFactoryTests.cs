using System.Linq;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Engines.Validation;
using FluentValidation;
using Ninject;
using Xunit;

namespace Quanedor.Tests
{
    public class ValidatorFactoryTests
    {
        /// <summary>
        /// The coverage validators are bound twice under names (coverage and optional benefit), as
        /// the web's validation module binds them: a named lookup gets only its own, an unnamed one
        /// gets both.
        /// </summary>
        [Fact]
        public void Named_lookup_returns_only_the_validators_bound_under_that_name()
        {
            var garantie = new InlineValidator<IPACoverageEx>();
            var avenant = new InlineValidator<IPACoverageEx>();
            var kernel = new StandardKernel();
            kernel.Bind<IValidator<IPACoverageEx>>().ToMethod(c => garantie).Named(nameof(IPACoverageEx));
            kernel.Bind<IValidator<IPACoverageEx>>().ToMethod(c => avenant).Named("OptionalBenefit");
            IFendeVanValidatorFactory factory = new ValidatorFactory(null, kernel);

            Assert.Same(avenant, Assert.Single(factory.GetValidators<IPACoverageEx>("OptionalBenefit")));
            Assert.Equal(2, factory.GetValidators<IPACoverageEx>().Count());
        }
    }
}
