/*
 * Tests a data provider that reads calculation results out of a cached illustration response. It
 * also tests an insured coverage adjustor that rechecks the underwriting class when the insured's
 * age is worked out again. Cache holds one response and returns it for any policy id. Methode
 * always answers age last birthday. Classes records the age it is asked about and offers classes 1
 * and 3. The adjustor test registers Classes under the product code in a kernel set as the static
 * kernel, and expects the adjustor to reach Classes through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Adjustors;
using FendeVan.Clients.Quanedor.Core.Engines.Adjustment.Rules;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Responses.DataProviders;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Managers.UnderWritingClassProducts;
using FendeVan.Core.Engines.Illustration.Responses.Caches;
using FendeVan.Core.Engines.Illustration.Responses.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Managers;
using FendeVan.Shared.Infrastructure.Ninject;
using FluentValidation;
using Ninject;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow;
using Xunit;

namespace Quanedor.Tests
{
    public class DataProviderAndAdjustorTests
    {
        /// <summary>
        /// policyId is ignored both ways: there is one slot, and the last Set wins.
        /// </summary>
        private class Cache : ICalcResponseCache
        {
            public IllustrationResponseQueryResponse Response;
            public IllustrationResponseQueryResponse Get(int policyId) => Response;
            public void Set(int policyId, IllustrationResponseQueryResponse response) => Response = response;
        }

        /// <summary>
        /// A coverage's value stands under its suffixed key; an age's row is found in the age array.
        /// </summary>
        [Fact]
        public void Data_provider_reads_a_coverage_value_and_the_values_at_an_age()
        {
            var calcResponse = new CalcResponse();
            // A coverage value is stored under its name with _Coverage_ and the coverage id
            // appended. GetValue below asks by name, id 7 and EntityType.Coverage.
            calcResponse.Results.Add("PrimeAnnuelle_Coverage_7", new CalcResponseResultValue { TypeOfValue = typeof(decimal), Value = 120m });
            // The age array gives each year's age, and Prime holds its values at the same
            // positions: age 41 is at index 1, which maps to 20.
            calcResponse.Results.Add("OUTPUT_YearlyCalendarAgeArray", new CalcResponseResultValue { TypeOfValue = typeof(List<int>), Value = new List<int> { 40, 41, 42 } });
            calcResponse.Results.Add("Prime", new CalcResponseResultValue { TypeOfValue = typeof(List<decimal>), Value = new List<decimal> { 10m, 20m, 30m } });
            var provider = new DataProvider(new DataProviderHelper(null, new Cache { Response = new IllustrationResponseQueryResponse { CalcResponse = calcResponse } }));

            Assert.Equal(120m, provider.GetValue(1, "PrimeAnnuelle", 7, EntityType.Coverage).Value);
            Assert.Equal(20m, provider.GetValuesForAge(1, 41, new[] { "Prime" })["Prime"]);
            // Age 90 is not in the array, so the key is still present, with a null value.
            Assert.Null(provider.GetValuesForAge(1, 90, new[] { "Prime" })["Prime"]);
        }

        private class Methode : IMethodeCalculAge
        {
            public AgeCalculationMethod ObtenirMethode(IPACoverageEx couverture) => AgeCalculationMethod.AgeLastBirthday;
        }

        private class Classes : IUnderWritingClassProductManager
        {
            public int? Age;
            /// <summary>
            /// Only the coverage overload is expected to be called; this id overload throws, so a
            /// call to it fails the test.
            /// </summary>
            public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(int coverageId, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale) => throw new NotSupportedException();
            public IQueryable<UnderwritingClassProduct> RetrieveAvailableUnderWritingClassProductForCoverageProduct(IPACoverageEx coverage, int? age, decimal? montant, bool estFumeur, bool estCotationSpeciale)
            {
                Age = age;
                // Offers classes 1 and 3 in that order, so class 2 is not offered and 1 is the
                // first class offered.
                return new[] { "1", "3" }.Select(tc => { var c = new UnderwritingClassProduct(); c.UnderwritingClass.Attributes.tc = tc; return c; }).AsQueryable();
            }
        }

        /// <summary>
        /// A class no longer offered at the insured's age is replaced by the first one offered, and
        /// the change is reported; a class still offered is kept.
        /// </summary>
        [Fact]
        public void Insured_coverage_adjustor_replaces_a_class_not_offered_at_the_new_age()
        {
            var policyProduct = new PolicyProduct { ProductCode = "Q014", OLifEExtension = new PolicyProductOLifEExtension { PolicyProductConfiguration = new PolicyProductConfiguration { PolicyProductGroupCode = PolicyProductGroupCode.IPA } } };
            var information = new DesktopCalcEngineExtensionCurrentInformationService(null, null);
            information.SetPolicyProduct(policyProduct);
            var classes = new Classes();
            var kernel = new StandardKernel();
            kernel.Bind<IPolicyProductManagerFactory>().To<PolicyProductManagerFactory>();
            // Named Q014, the same product code as the product set on the information service.
            kernel.Bind<IUnderWritingClassProductManager>().ToConstant(classes).Named("Q014");
            FendeVanStaticKernel.Kernel = kernel;
            // The insured was born in mid-June and the policy takes effect at the start of
            // January, 46 calendar years later. The birthday has not come yet, so age last
            // birthday is 45, the age the test checks Classes received.
            var policy = new IPAPolicyEx { EffectiveDate = new DateTime(2026, 1, 1) };
            var insuredCoverage = new IPAInsuredCoverageEx
            {
                InsuredId = 5,
                IPA_UWClass = 2,
                Insured = new Insured { Participant = new Participant { DateOfBirth = new DateTime(1980, 6, 15) } },
                Coverage = new IPACoverageEx { Policy = policy, CaseTransactions = new List<CaseTransaction>() }
            };
            var adjustor = new InsuredCoverageAdjustor(information, new Methode(), new DateTool());

            // Only the InsuredBirthDate rule set runs.
            var result = adjustor.Validate(insuredCoverage, options => options.IncludeRuleSets(RuleSetType.InsuredBirthDate));

            Assert.Equal(45, classes.Age);
            // One error, the rate-changed message, and the class on the object itself is rewritten
            // from 2 to 1.
            Assert.Equal(AjustmentMessage.InsuredRateChanged, Assert.Single(result.Errors).ErrorMessage);
            Assert.Equal(1, insuredCoverage.IPA_UWClass);
            // A second run on the same object passes: class 1 is offered, so it is kept with no
            // error.
            Assert.True(adjustor.Validate(insuredCoverage, options => options.IncludeRuleSets(RuleSetType.InsuredBirthDate)).IsValid);
        }

        /// <summary>
        /// Without a calculation response every requested key still gets an entry, an empty list.
        /// </summary>
        [Fact]
        public void Data_provider_gives_empty_arrays_when_there_is_no_calculation_response()
        {
            var provider = new DataProvider(new DataProviderHelper(null, new Cache { Response = new IllustrationResponseQueryResponse { CalcResponse = null } }));

            var values = provider.GetArrayDecimalValues(1, new[] { "Prime" });

            // The key is present with an empty list, so callers can index by key without checking
            // for it first.
            Assert.Empty(values["Prime"]);
        }
    }
}
