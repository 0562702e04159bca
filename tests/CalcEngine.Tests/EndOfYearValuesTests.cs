/*
 * Runs one year-end scenario through the generated SSPUL and SUL illustration functions and checks
 * that both record the pre-test dump-out impact. Each test first initialises the output arrays
 * from the scenario. It then passes the same scenario and that output to the year-end step, and
 * the assertion reads the dictionary that step returns.
 */
using System.Collections.Generic;
using Xunit;
using SSPUL = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL;
using SUL = FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL;

namespace CalcEngine.Tests
{
    public class EndOfYearValuesTests
    {
        // A blended illustration ("03") in a year after the first, not lapsed, whose pre-test put
        // 250 out of the ACB while the service account paid 40 of tax.
        static Dictionary<string, object> Scenario() => new Dictionary<string, object>
        {
            ["IllustrationStopOptionKey"] = "03", ["LapseFlagKey"] = false, ["IllustrationYearKey"] = 5,
            ["InputArraysCollectionKey"] = new Dictionary<string, object>(),
            ["SegmentsDataCollectionKey"] = new Dictionary<string, object>
            {
                ["BaseSegmentsGUIDArrayKey"] = new List<string>(), ["CovOptionsSegmentsGUIDArrayKey"] = new List<string>(),
                ["ClientsGUIDArrayKey"] = new List<string>(), ["FullYearCOIArrayKeyArrayKey"] = new List<string>(),
                ["TotalCOIArrayKeyArrayKey"] = new List<string>(), ["BenefitArrayKeyArrayKey"] = new List<string>(),
                ["FlatExtraArrayKeyArrayKey"] = new List<string>(),
            },
            ["PreTestDumpOutImpactKey"] = 250d, ["TaxOnServiceAccountKey"] = 40d,
        };

        [Fact]
        public void SSPUL_year_end_records_the_pre_test_dump_out_impact()
        {
            NoAdminDatabase.UseLibraryKernel();
            // A fresh scenario on each call, so a change one run makes to its dictionaries cannot
            // reach the other test.
            var scenario = Scenario();
            var output = SSPUL.Function_ULIllustrationInitOutputArrays.Execute(null, scenario);

            // The year-end step returns the output dictionary, and the variable takes it in place
            // of the one from initialisation.
            output = SSPUL.Function_ULIllustrationCalcEOYValues.Execute(null, scenario, output);

            // One yearly entry holding the scenario's 250 as given; the 40 of
            // TaxOnServiceAccountKey is not folded into it.
            Assert.Equal(new double?[] { 250 }, output["YearlyPreTestDumpOutImpactArrayKey"]);
        }

        [Fact]
        public void SUL_year_end_records_the_pre_test_dump_out_impact()
        {
            NoAdminDatabase.UseLibraryKernel();
            var scenario = Scenario();
            var output = SUL.Function_ULIllustrationInitOutputArrays.Execute(null, scenario);

            output = SUL.Function_ULIllustrationCalcEOYValues.Execute(null, scenario, output);

            Assert.Equal(new double?[] { 250 }, output["YearlyPreTestDumpOutImpactArrayKey"]);
        }
    }
}
