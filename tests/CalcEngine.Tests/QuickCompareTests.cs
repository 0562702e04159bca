/*
 * Checks that the quick-compare copybook labels each output column with the short name of the plan
 * whose premiums it holds. The context carries three plan codes in BaseSegmentQCArray, matching
 * premium arrays and one QCn premium entry per column. After Process, each QCn_ShortName is paired
 * with the n-th yearly total premium. The three premiums differ (100, 150, 110), so a name
 * attached to the wrong column yields a wrong pair.
 */
using System.Collections.Generic;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_CII;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_CII;
using Xunit;

namespace CalcEngine.Tests
{
    public class QuickCompareTests
    {
        [Fact]
        public void Limited_pay_columns_carry_the_names_of_the_plans_they_show()
        {
            NoAdminDatabase.UseLibraryKernel();
            // A T100 LimPay10 base: Function_CIIIllustrationQCSegmentArray hands in T75 LimPay15,
            // T100 LimPay15, then the base. Their first-year premiums are 100, 150 and 110.
            List<double?> premiums() => new List<double?> { 100, 150, 110 };
            var genCtx = new GeneratedContext
            {
                BaseSegmentQCArray = new List<string> { "SELDEVEX_CII_T75_LIMPAY15", "SELDEVEX_CII_T100_LIMPAY15", "SELDEVEX_CII_T100_LIMPAY10" },
                QCMonthlyTotalPremiumArray = premiums(), QCYearlyTotalPremiumArray = premiums(),
                QCMonthlyROPCPremiumArray = premiums(), QCYearlyROPCPremiumArray = premiums(),
                PolicyAgeArray = new List<int?> { 40 },
                PremiumsDataCollection = new Dictionary<string, object>
                {
                    ["QC1_TotalPremiumArrayKey"] = new List<double?> { 100 }, ["QC1_ROPCPremiumArrayKey"] = new List<double?> { 100 },
                    ["QC2_TotalPremiumArrayKey"] = new List<double?> { 150 }, ["QC2_ROPCPremiumArrayKey"] = new List<double?> { 150 },
                    ["QC3_TotalPremiumArrayKey"] = new List<double?> { 110 }, ["QC3_ROPCPremiumArrayKey"] = new List<double?> { 110 },
                    ["YearsToIllustrateKey"] = 1,
                },
            };

            new CopyBook_CIIIllustrationGetOutputQCData().Process(null, genCtx);

            // Built with indexer initialisers, so two columns with the same short name overwrite
            // one entry and the dictionary ends with fewer than three pairs, failing the
            // comparison.
            var shown = new Dictionary<string, double?>
            {
                [genCtx.QC1_ShortName] = genCtx.OUTPUT_QCYearlyTotalPremiumArray[0],
                [genCtx.QC2_ShortName] = genCtx.OUTPUT_QCYearlyTotalPremiumArray[1],
                [genCtx.QC3_ShortName] = genCtx.OUTPUT_QCYearlyTotalPremiumArray[2],
            };
            Assert.Equal(new Dictionary<string, double?>
            {
                ["SELDEVEX_CII_T75_LIMPAY15"] = 100, ["SELDEVEX_CII_T100_LIMPAY15"] = 150, ["SELDEVEX_CII_T100_LIMPAY10"] = 110,
            }, shown);
        }
    }
}
