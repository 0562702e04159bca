/*
 * Checks the issue-age rule of AdmissibiliteOptions. A helper binds a fresh kernel and mocks the
 * age method, then builds an insured born forty years and ten days ago and an option with a single
 * underwriting class. It asks ValiderAdmissibiliteAssureSurOption whether that insured fits the
 * class. The tests only vary the class's minimum and maximum ages.
 */
using System;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Infrastructure.Ninject.Modules;
using FendeVan.Core.Tools;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Moq;
using Ninject;
using Ninject.Extensions.Conventions.BindingGenerators;
using VALVIVIO.IPA.Service.Protection.BusinessComponent.Helper;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// 049's issue-age rule of an option: the insured's age, by the coverage's method, must lie
    /// within the bounds of one of the option's underwriting classes.
    /// </summary>
    public class AdmissibiliteOptionsTests
    {
        /// <summary>
        /// Fixes the minimum at 18, so a test moves only the upper bound.
        /// </summary>
        private static bool Admissible(int ageMaximum) => Admissible(18, ageMaximum);

        /// <summary>
        /// Every call builds its own kernel and assigns it to the static
        /// FendeVanStaticKernel.Kernel, so the last call leaves its kernel there for whatever runs
        /// next.
        /// </summary>
        private static bool Admissible(int? ageMinimum, int ageMaximum)
        {
            // The insured's age reads the kernel's date helper, as the hosts bind it.
            var kernel = new StandardKernel();
            // The generator is bound under this name before the assembly's modules load, so
            // modules that look it up by that name can find it.
            kernel.Bind<IBindingGenerator>().To<SharedBindingGenerator>().Named("SharedBindingGenerator");
            kernel.Load(typeof(AttributeBindingModule).Assembly);
            FendeVanStaticKernel.Kernel = kernel;
            var methode = new Mock<IMethodeCalculAge>();
            // Every coverage is given age last birthday, so the insured below counts as 40
            // whatever the run date.
            methode.Setup(m => m.ObtenirMethode(It.IsAny<IPACoverageEx>())).Returns(AgeCalculationMethod.AgeLastBirthday);
            // Going ten days past the fortieth birthday keeps the age at 40 on every run date,
            // never 39 on the eve of a birthday.
            var assure = new Insured { Participant = new Participant { HasDateOfBirth = true, DateOfBirth = DateTime.Today.AddYears(-40).AddDays(-10) } };
            var option = new CovOptionProduct();
            // This is the option's only class, so its bounds alone decide: 18 to 45 holds 40, 18
            // to 35 does not.
            option.UnderwritingClassProductList.Add(new UnderwritingClassProduct { MinIssueAge = ageMinimum, MaxIssueAge = ageMaximum });
            var couverture = new InsuredCoverage { Insured = assure, Coverage = new Coverage { CoverageType = CoverageType.Coverage } };

            return new AdmissibiliteOptions(new DateTool(), methode.Object).ValiderAdmissibiliteAssureSurOption(option, couverture, new IPACoverageEx(), false);
        }

        [Fact]
        public void InsuredOfForty_FitsAClassUpTo45_NotOneUpTo35()
        {
            Assert.True(Admissible(45));
            Assert.False(Admissible(35));
        }

        [Fact]
        public void Insured_of_forty_does_not_fit_a_class_without_minimum_age_up_to_35()
        {
            // With no minimum only the maximum decides: 40 is above 35, so it is refused, and 40
            // is within 45, so it is kept.
            Assert.False(Admissible(null, 35));
            Assert.True(Admissible(null, 45));
        }
    }
}
