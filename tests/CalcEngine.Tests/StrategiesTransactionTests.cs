/*
 * Builds an illustration request for the strategies product as an AsXML document and parses it
 * with IllustrationContext.BuildFromXml. It copies the first request's transactions and bases into
 * a GeneratedContext, runs the generated transaction on both contexts, and checks the OUTPUT_
 * columns that the run writes. The second test feeds a quadratic to the generated Sturm sequence
 * function, then counts its roots in an interval with the companion function. Each test calls
 * NoAdminDatabase.UseLibraryKernel() before touching any generated code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_Strategies;
using FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_Strategies;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using Xunit;

namespace CalcEngine.Tests
{
    public class StrategiesTransactionTests
    {
        // Policy fields that the strategies product reads: (field type code, value). 02 is text,
        // 03 an integer, 04 a float; yearly product results are "[y1,y2,...]" lists.
        static readonly Dictionary<string, (string, string)> PolicyFields = new Dictionary<string, (string, string)>
        {
            // EffIssueAge 45 and YearsToIllustrate 5 drive the expected ages, while
            // InitialInvestmentBalance, InitialACB and AnnualPortfolioTurnover drive the expected
            // ACB column.
            ["EffIssueAge"] = ("03", "45"), ["YearsToIllustrate"] = ("03", "5"), ["DebugMode"] = ("03", "0"),
            ["KillYear"] = ("03", "0"), ["KillMonth"] = ("03", "0"), ["KillIteration"] = ("03", "0"),
            ["InitialInvestmentBalance"] = ("04", "100000"), ["InitialACB"] = ("04", "0"), ["AnnualPortfolioTurnover"] = ("04", "0.2"),
            ["CapitalGainsInclusionRatio"] = ("04", "0.5"), ["InitialCDA"] = ("04", "0"), ["InitialRDTOH"] = ("04", "0"),
            ["InitialAlternateInvestmentBalance"] = ("04", "0"), ["CSVCollateralPercentage"] = ("04", "0.9"), ["MaxCollateralAge"] = ("03", "100"),
            ["GuaranteedInterestFee"] = ("04", "0"), ["LoanInterestRateSpread"] = ("04", "0"), ["SettlementAmt"] = ("04", "0"),
            ["SettlementFirstAmt"] = ("04", "0"), ["CostPctOnFirstAmt"] = ("04", "0"), ["CostPctOnBalance"] = ("04", "0"),
            ["PartIVTax"] = ("04", "0.3833"), ["DividendRefundRate"] = ("04", "0.3833"), ["RDTOHCreditRate"] = ("04", "0.3067"),
            ["ProductShortName"] = ("02", "STRAT"), ["PremiumMode"] = ("02", "01"), ["ProductType"] = ("02", "01"),
            ["StrategyType"] = ("02", "01"), ["OwnershipType"] = ("02", "01"), ["CompanyType"] = ("02", "01"),
            ["BorrowingType"] = ("02", "01"), ["FundPremiumsFromInvestments"] = ("02", "00"), ["DeductLoanInterest"] = ("02", "01"),
            ["DeductNCPI"] = ("02", "00"), ["SettlementSelected"] = ("02", "00"),
        };

        /// <summary>
        /// Each name becomes a text policy field ProductResult_&lt;name&gt; holding five yearly
        /// amounts of 1,000, one per year of YearsToIllustrate.
        /// </summary>
        static readonly string[] ProductResults =
        {
            "AdjustedCostBasisArray", "CDACreditArray", "CashSurrenderValueArray", "DeathBenefitArray", "DepositsAmountArray",
            "NCPIArray", "PositivePremiumOutlay", "PreTaxLoanArray", "PreTaxWithdrawalArray", "ServiceAccountArray",
            "ServiceAccountInterestEarnedArray", "TaxablePortionOfCSVArray", "TaxablePortionOfLoanArray", "TaxablePortionOfWithdrawalArray",
        };

        static XDocument Request()
        {
            // The ProductResult_ prefix keeps these names apart from the PolicyFields keys, so
            // every FieldName appears once in the document.
            var fields = PolicyFields.Concat(ProductResults.Select(r => new KeyValuePair<string, (string, string)>("ProductResult_" + r, ("02", "[1000,1000,1000,1000,1000]"))));
            // Type 02 goes to TextValue and 03 to IntValue; every other code, here only 04, goes
            // to FloatValue.
            string valueTag(string type) => type == "02" ? "TextValue" : type == "03" ? "IntValue" : "FloatValue";
            // The parts are linked only by GUIDs: the activity, the policy, its fields and the
            // request all name P1, and the basis names the request I1.
            return new XDocument(new XElement("AsXML",
                new XElement("AsActivityQuote", new XElement("AsActivity",
                    new XElement("ActivityGuid", "A1"), new XElement("TransactionGuid", "c6c2a49a-81a6-4be5-a9fb-60dca428f184"),
                    new XElement("PolicyGuid", "P1"), new XElement("EffectiveDate", "2024-01-01"))),
                new XElement("AsPolicy", new XElement("PolicyGuid", "P1"), new XElement("PlanGuid", "PLAN"),
                    new XElement("PolicyFields", fields.Select(f => new XElement("AsPolicyField",
                        new XElement("PolicyGuid", "P1"), new XElement("FieldName", f.Key), new XElement("FieldTypeCode", f.Value.Item1),
                        new XElement(valueTag(f.Value.Item1), f.Value.Item2))))),
                new XElement("AsIllustrationRequest", new XElement("IllustrationRequestGuid", "I1"), new XElement("PolicyGuid", "P1"),
                    new XElement("StartDate", "2024-01-01")),
                new XElement("AsIllustrationBasis", new XElement("IllustrationBasisGuid", "B1"), new XElement("IllustrationRequestGuid", "I1"))));
        }

        /// <summary>
        /// The expected ACB has a closed form: with no starting ACB, year n gives 100,000 × (1 −
        /// 0.8^n), and for n = 4 that is 100,000 × (1 − 0.4096) = 59,040.
        /// </summary>
        [Fact]
        public void Strategies_transaction_projects_the_investment_ACB_from_the_portfolio_turnover()
        {
            // Called before BuildFromXml, as in every test of this set.
            NoAdminDatabase.UseLibraryKernel();
            // The context is filled as Engine fills it for the transaction it runs.
            var illusCtx = IllustrationContext.BuildFromXml(Request());
            // Only the first illustration request is used, and the document holds just one;
            // IllusResultMapping starts as an empty list rather than null.
            var genCtx = new GeneratedContext
            {
                IllusResultMapping = new List<IllustrationResultMapping>(),
                IllustrationRequest = illusCtx.Policy.IllustrationRequests,
                IllustrationTransaction = illusCtx.Policy.IllustrationRequests.First().IllustrationTransactions,
                IllustrationBasis = illusCtx.Policy.IllustrationRequests.First().IllustrationBases,
            };

            // Process reads the policy from illusCtx and leaves its projections in the OUTPUT_
            // lists of genCtx, which are what the asserts read.
            new transactionIllustration().Process(illusCtx, genCtx);

            // Five years asked below the age-100 cap give four illustrated years, from age 46.
            Assert.Equal(new int?[] { 46, 47, 48, 49 }, genCtx.OUTPUT_Age);
            // Each year 20% of the portfolio turns over and realizes its gain, so the ACB grows by
            // a fifth of the gap to the 100,000 balance: 20,000, then +16,000, +12,800, +10,240.
            Assert.Equal(new double?[] { 20000, 36000, 48800, 59040 }, genCtx.OUTPUT_InvestmentBalance_InvestmentACB);
        }

        [Fact]
        public void Sturm_count_finds_two_roots_between_0_and_1()
        {
            // The call passes a null context, 3 (the length of both lists), the coefficients, and
            // their exponents as a parallel list. At 0 the polynomial is 0.18 and at 1 it is 0.18
            // − 0.9 + 1 = 0.28, both positive, so the signs at the ends give no hint of the roots.
            NoAdminDatabase.UseLibraryKernel();
            // (x - 0.3)(x - 0.6) = 0.18 - 0.9x + x², lowest degree first: the same sign at 0 and
            // at 1, with two roots between them.
            var sequence = Function_CalcSturmSequence.Execute(null, 3, new List<double?> { 0.18, -0.9, 1 }, new List<double?> { 0, 1, 2 });

            // By Sturm's theorem, the sign changes of the sequence at 0 minus those at 1 equal the
            // distinct real roots in the interval: here 0.3 and 0.6.
            Assert.Equal(2, Function_CalcSturmNumberOfSolutions.Execute(null, sequence, 0, 1));
        }
    }
}
