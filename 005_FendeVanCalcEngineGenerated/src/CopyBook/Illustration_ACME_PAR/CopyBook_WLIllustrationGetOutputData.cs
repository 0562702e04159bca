/*
 * Fills the output side of a whole-life illustration in the shared GeneratedContext. It first
 * loads the numeric and code constants, then resets every output scalar, flag and list, then reads
 * the stop option to decide how far to go. A number-of-years run only sets a label. A maturity run
 * builds a dotted IllustrationType label, copies premium, death-benefit, commission and tax lists
 * out of the premiums and dividends dictionaries, and derives totals from them. It then loops over
 * the scenarios, filling per-scenario fields for numbers 1 to 3, with each year masked by offset
 * and lapse trigger lists. All state lives on genCtx, so each step reads what the earlier steps
 * wrote there.
 */
using System.Linq;
using System;
using System.Collections.Generic;

using FendeVan.Engine.Library;

using FendeVan.CalcEngine.Generated.Context.Illustration_ACME_PAR;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_ACME_PAR
{
    /// <summary>
    /// Implements ICopybook through a single Process method. The class has no fields of its own, so
    /// every value it reads or writes passes through the two context arguments, and a fresh
    /// instance per call behaves the same as a reused one.
    /// </summary>
    public class CopyBook_WLIllustrationGetOutputData : FendeVan.Engine.Library.Interface.ICopybook
    {
        /// <summary>
        /// Runs in a fixed order: constants, resets, labelling, and then data copying and
        /// derivation. The resets must come first because the maturity path overwrites only some
        /// outputs, and callers see the reset values for the rest. illusCtx is only handed to the
        /// two constant copybooks; every other read and write here goes through genCtx.
        /// </summary>
        public void Process(IllustrationContext illusCtx, GeneratedContext genCtx)
        {
            // The helper is taken from the Ninject kernel wrapper once per call. Every conversion,
            // lookup, resize, rounding, min/max and clone call below goes through this one
            // instance.
            var ai = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();
            
            // Both constant copybooks run before any assignment below. ZERO_INTEGER, ZERO_DECIMAL,
            // NOT_APPLIES, TRUE, FALSE, TRIGGERED and every mode, option and method code compared
            // later are read from genCtx, so moving these calls later would make the resets and
            // comparisons use whatever those fields held before.
            new CopyBook_GlobalConstants_Numeric().Process(illusCtx, genCtx);
            new CopyBook_GlobalConstants_AllCodes().Process(illusCtx, genCtx);
            // NOT_APPLIES stays as the label when the stop option matches neither the
            // number-of-years code nor the maturity code, because only those two branches replace
            // it.
            genCtx.IllustrationType = genCtx.NOT_APPLIES;
            genCtx.JointAge = genCtx.ZERO_INTEGER;
            // Each scalar output starts from ZERO_DECIMAL or ZERO_INTEGER, so a number-of-years
            // run, which never enters the maturity block, still returns defined values. Inside
            // that block only some of them are overwritten; OUTPUT_SolvedWDLoanAmount, for
            // instance, changes only when a scenario's anchor indicator equals TRIGGERED.
            genCtx.OUTPUT_DefaultBaseCOI = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_DODInterestRate = genCtx.ZERO_DECIMAL;
            // Flags are kept as text, not bool. Convert.ToString on a string returns that same
            // string, so this stores the literal false. Later values come either from the literal
            // true or from ToText on a bool, so any consumer comparing these fields works with
            // text.
            genCtx.OUTPUT_FlagWDLoanIllustrated = System.Convert.ToString("false");
            genCtx.OUTPUT_JointRatingPercent = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_MaximumAnnualPlusPremiumPayment = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_MaximumEnhancementAmount = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_MaximumMonthlyPlusPremiumPayment = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_SolvedWDLoanAmount = genCtx.ZERO_DECIMAL;
            genCtx.OUTPUT_WDLoanFirstAgePrimary = genCtx.ZERO_INTEGER;
            genCtx.OUTPUT_WDLoanFirstYearPrimary = genCtx.ZERO_INTEGER;
            genCtx.OUTPUT_WDLoanLastAgePrimary = genCtx.ZERO_INTEGER;
            genCtx.OUTPUT_WDLoanLastYearPrimary = genCtx.ZERO_INTEGER;
            genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("false");
            // Lapse flags are overwritten per scenario from that scenario's LapseFlagKey. A
            // scenario the loop never reaches, such as scenario 3 when NumberOfScenarios is 2,
            // keeps this false text.
            genCtx.SCENARIO1_OUTPUT_LapseFlag = System.Convert.ToString("false");
            genCtx.SCENARIO2_OUTPUT_LapseFlag = System.Convert.ToString("false");
            genCtx.SCENARIO3_OUTPUT_LapseFlag = System.Convert.ToString("false");
            // The lapse, premium-offset and switch-to-cash years of all three scenarios start at
            // 101. They are replaced only when that scenario number is processed, so an
            // unprocessed scenario reports 101 for each of them.
            genCtx.SCENARIO1_OUTPUT_LapseYear = ai.ToInt(101);
            genCtx.SCENARIO2_OUTPUT_LapseYear = ai.ToInt(101);
            genCtx.SCENARIO3_OUTPUT_LapseYear = ai.ToInt(101);
            genCtx.SCENARIO1_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("false");
            genCtx.SCENARIO2_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("false");
            genCtx.SCENARIO3_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("false");
            // A processed scenario always overwrites its offset year, but its offset flag turns
            // true only after the checks inside the scenario block. A year can therefore be
            // reported while the flag stays false.
            genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear = ai.ToInt(101);
            genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear = ai.ToInt(101);
            genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear = ai.ToInt(101);
            // Switch-to-cash years are taken as stored from each scenario's SwitchToCashYearKey
            // entry. No check against YearsToIllustrate or COIDuration is applied to them.
            genCtx.SCENARIO1_OUTPUT_SwitchToCashYear = ai.ToInt(101);
            genCtx.SCENARIO2_OUTPUT_SwitchToCashYear = ai.ToInt(101);
            genCtx.SCENARIO3_OUTPUT_SwitchToCashYear = ai.ToInt(101);
            // Every list output is rebuilt as a new list of ai.ToInt(ZERO_INTEGER) entries, each
            // set to ZERO_DECIMAL. Enumerable.Repeat yields exactly that many items and throws
            // ArgumentOutOfRangeException for a negative count, so the constant must not be
            // negative. Assigning a new list object, instead of clearing the old one, leaves any
            // list handed out by an earlier call untouched.
            genCtx.AnnualTotalPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.AnnualTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  AnnualTotalPremiumArray Dimension = ai.ToDimension(0)
            genCtx.MonthlyTotalPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.MonthlyTotalPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  MonthlyTotalPremiumArray Dimension = ai.ToDimension(0)
            // The age and anniversary lists hold int? values and are filled with ZERO_INTEGER. In
            // the maturity path both are replaced wholesale by the lists stored under
            // AgeNearestArrayKey and PolicyAnniversaryArrayKey.
            genCtx.OUTPUT_AgeNearestArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_AgeNearestArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_AgeNearestArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_BaseCommissionArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_BaseCommissionArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_BaseCommissionArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_BaseDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_BaseDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_BaseDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_BenefitCommissionArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_BenefitCommissionArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_BenefitCommissionArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_GUARCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_GUARCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_GUARCSVArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_GuaranteedAnnualizedPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_GuaranteedDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_GuaranteedDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_GuaranteedDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_GuaranteedMonthlyPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_GuaranteedMonthlyPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_GuaranteedMonthlyPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_GuaranteedYearlyPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_GuaranteedYearlyPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_GuaranteedYearlyPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_MarginalTaxRateArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_MarginalTaxRateArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_MarginalTaxRateArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_OtherPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_OtherPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_OtherPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PlusPremiumCommissionArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PlusPremiumCommissionArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PlusPremiumCommissionArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PolicyAnniversaryArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PolicyAnniversaryArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PolicyAnniversaryArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PolicyFeeArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PolicyFeeArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PolicyFeeArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryAdditionalTermDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryAdditionalTotalTermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryTermDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryTermDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryTotalADBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryTotalADBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryTotalTDBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_PrimaryTotalTermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_PrimaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_PrimaryTotalTermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_ROPDDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_ROPDDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_ROPDDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryAdditionalTermDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryAdditionalTotalTermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryTermDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryTermDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryTotalADBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryTotalADBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryTotalADBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryTotalTDBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryTotalTDBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryTotalTDBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_SecondaryTotalTermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_SecondaryTotalTermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_SecondaryTotalTermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalBasePremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalBasePremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalBasePremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalBenefitPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalBenefitPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalBenefitPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalBenefitWithoutTermPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalBenefitWithoutTermPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalBVPBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalBVPBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalBVPBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalCTBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalCTBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalCommissionArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalCommissionArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalCommissionArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalGIBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalGIBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalGIBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalOWBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalOWBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalOWBPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalPolicyCompensationArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalPolicyCompensationArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalPolicyCompensationArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalPremiumArray Dimension = ai.ToDimension(0)
            genCtx.OUTPUT_TotalTermDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_TotalTermDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_TotalTermDeathBenefitArray Dimension = ai.ToDimension(0)
            // Validation message IDs are strings, so the repeated value is default(string). Every
            // entry therefore starts as null rather than empty text, until the maturity path
            // replaces the whole list.
            genCtx.OUTPUT_ValidationMessageIDArray = new List<string>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OUTPUT_ValidationMessageIDArray.AddRange(Enumerable.Repeat<string>(default(string), ai.ToInt(genCtx.ZERO_INTEGER))); //  OUTPUT_ValidationMessageIDArray Dimension = ai.ToDimension(0)
            // The scenario 1, 2 and 3 list groups are reset with identical shapes. A field added
            // to one scenario's outputs needs the same reset in the other two groups and the
            // matching read in each scenario block below.
            genCtx.SCENARIO1_OUTPUT_ACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_ACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_ACBArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_AccumulatedLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_AccumulatedLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_AccumulatedLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_AfterTaxCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_AfterTaxCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_AfterTaxCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_AfterTaxLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_AfterTaxLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_AfterTaxLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_AfterTaxWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_AfterTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_AfterTaxWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_CashDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_CashDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_CashDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_CDAArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_CDAArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_CDAArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_CSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_CSVIncreaseArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_CSVIncreaseArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_CSVIncreaseArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_DepositDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_DepositDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_DepositDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_DividendOfDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_DividendOfDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_DividendOfDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_EnhanceDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_EnhanceDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_EnhanceDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_InterestOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_InterestOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_InterestOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_IRRDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_IRRDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_IRRDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_NetYearlyPremiumArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_PlusPremiumPaymentArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_PlusPremiumPaymentArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_PlusPremiumPaymentArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_PolicyLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_PolicyLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_PolicyLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_PolicyWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_PolicyWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_PremiumPaidByDividendArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_PUADeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_PUADeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_PUADeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxableCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxableCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxableCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxableDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxableDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxableDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxableLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxableLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxableLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxableWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxableWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxableWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxOnCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxOnCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxOnCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxOnDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxOnDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxOnDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxOnDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxOnDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxOnDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TaxOnWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TaxOnWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TaxOnWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray Dimension = ai.ToDimension(0)
            // Total death benefit lists are not read from the data. Each scenario block derives
            // them from the shared base and term lists plus its own PUA, enhancement, deposit and
            // loan lists.
            genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TotalDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TotalDividendAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TotalDividendAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TotalDividendAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TotalNAARArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TotalNAARArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TotalNAARArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_TotalNCPIAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_TotalNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_TotalNCPIAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO1_OUTPUT_YearlyPaymentsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_ACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_ACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_ACBArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_AccumulatedLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_AccumulatedLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_AccumulatedLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_AfterTaxCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_AfterTaxCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_AfterTaxCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_AfterTaxLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_AfterTaxLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_AfterTaxLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_AfterTaxWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_AfterTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_AfterTaxWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_CashDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_CashDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_CashDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_CDAArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_CDAArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_CDAArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_CSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_CSVIncreaseArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_CSVIncreaseArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_CSVIncreaseArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_DepositDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_DepositDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_DepositDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_DividendOfDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_DividendOfDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_DividendOfDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_EnhanceDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_EnhanceDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_EnhanceDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_InterestOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_InterestOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_InterestOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_IRRDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_IRRDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_IRRDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_NetYearlyPremiumArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_PlusPremiumPaymentArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_PlusPremiumPaymentArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_PlusPremiumPaymentArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_PolicyLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_PolicyLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_PolicyLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_PolicyWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_PolicyWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_PremiumPaidByDividendArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_PUADeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_PUADeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_PUADeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxableCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxableCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxableCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxableDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxableDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxableDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxableLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxableLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxableLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxableWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxableWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxableWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxOnCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxOnCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxOnCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxOnDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxOnDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxOnDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxOnDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxOnDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxOnDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TaxOnWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TaxOnWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TaxOnWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TotalDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TotalDividendAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TotalDividendAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TotalDividendAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TotalNAARArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TotalNAARArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TotalNAARArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_TotalNCPIAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_TotalNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_TotalNCPIAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO2_OUTPUT_YearlyPaymentsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_ACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_ACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_ACBArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_AccumulatedLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_AccumulatedLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_AccumulatedLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_AfterTaxCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_AfterTaxCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_AfterTaxCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_AfterTaxLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_AfterTaxLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_AfterTaxLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_AfterTaxWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_AfterTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_AfterTaxWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_CashDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_CashDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_CashDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_CDAArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_CDAArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_CDAArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_CSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_CSVIncreaseArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_CSVIncreaseArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_CSVIncreaseArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_DepositDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_DepositDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_DepositDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_DividendOfDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_DividendOfDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_DividendOfDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_EnhanceDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_EnhanceDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_EnhanceDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_InterestOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_InterestOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_InterestOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_IRRDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_IRRDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_IRRDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_NetYearlyPremiumArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_PlusPremiumPaymentArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_PlusPremiumPaymentArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_PlusPremiumPaymentArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_PolicyLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_PolicyLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_PolicyLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_PolicyWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_PolicyWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_PremiumPaidByDividendArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_PUADeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_PUADeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_PUADeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxableCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxableCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxableCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxableDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxableDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxableDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxableLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxableLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxableLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxableWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxableWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxableWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxOnCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxOnCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxOnCSVArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxOnDepositArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxOnDepositArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxOnDepositArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxOnDividendsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxOnDividendsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxOnDividendsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxOnLoansArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxOnLoansArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxOnLoansArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TaxOnWithdrawalsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TaxOnWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TaxOnWithdrawalsArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TotalDeathBenefitArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TotalDividendAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TotalDividendAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TotalDividendAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TotalNAARArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TotalNAARArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TotalNAARArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_TotalNCPIAmountArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_TotalNCPIAmountArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_TotalNCPIAmountArray Dimension = ai.ToDimension(0)
            genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SCENARIO3_OUTPUT_YearlyPaymentsArray Dimension = ai.ToDimension(0)
            // JointAge is read for every stop option, before the branch. In the maturity path it
            // becomes PolicyEffIssueAge, the base of the WDLoan age outputs at the end of this
            // method.
            genCtx.JointAge = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "JointAgeKey"));
            // The stop option comes from the request object's StopOption property, converted to
            // text. The two tests below compare it with string equality, which is ordinal and
            // case-sensitive, so any difference in case or spacing matches neither code.
            genCtx.IllustrationStopOption = System.Convert.ToString(ai.GetProperty(genCtx.IllustrationRequestObject, "StopOption"));
            // A number-of-years run sets only the MINI_CALC label. Apart from the COIDuration
            // read, everything after this test is gated on the maturity code, so every output
            // keeps its reset value.
            if (genCtx.IllustrationStopOption == genCtx.NUMBER_YEARS_STOP_OPTION_CODE)
            {
                genCtx.IllustrationType = System.Convert.ToString("MINI_CALC");
            }
            // A maturity run starts the label with FULL_CALC and appends one dotted suffix per
            // matching choice, in a fixed order: solve type, dividend option, offset method,
            // distribution type and switch-to-cash method. For example, SOLVE_FOR_DEATH_BENEFIT
            // with PUA dividends, automatic offset, level-maximum loan and a solved switch year
            // gives
            // FULL_CALC.SOLVE_FOR_COVERAGE.PUA_DIVIDENDS.EARLIEST_OFFSET.LEVELMAX_LOAN.EARLIEST_SWITCH_TO_CASH.
            if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE)
            {
                genCtx.IllustrationType = System.Convert.ToString("FULL_CALC");
                // SolveType is read only in this branch. A value that does not equal
                // SOLVE_FOR_DEATH_BENEFIT adds no suffix, so the label goes straight on to the
                // dividend part.
                genCtx.SolveType = System.Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SolveTypeKey"));
                if (genCtx.SolveType == genCtx.SOLVE_FOR_DEATH_BENEFIT)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".SOLVE_FOR_COVERAGE";
                }
                // The dividend option list comes from the dividends input. Only its entry at
                // ZERO_INTEGER drives the label here and the premium-reduction branches inside
                // every scenario.
                genCtx.DividendOptionArray = new List<string>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.DividendOptionArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), ai.ToInt(genCtx.ZERO_INTEGER))); //  DividendOptionArray Dimension = ai.ToDimension(0)
                // The cast throws InvalidCastException if the stored object is not a List<string>,
                // and leaves the field null if the lookup yields null.
                genCtx.DividendOptionArray = (List<string>)ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DividendOptionArrayKey");
                genCtx.DividendOption = System.Convert.ToString(ai.ItemAtIndex(genCtx.DividendOptionArray, genCtx.ZERO_INTEGER));
                // The dividend codes are tested with separate if statements, not else-if. An
                // option equal to one code adds that code's suffix, and an option equal to none of
                // them adds nothing.
                if (genCtx.DividendOption == genCtx.CASH_DIVIDEND_OPTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".CASH_DIVIDENDS";
                }
                // PREMIUM_DIVIDEND_OPTION_CODE matters beyond the label. Inside each scenario it
                // decides how YearlyPayments is derived and whether the net yearly premium is
                // recomputed year by year.
                if (genCtx.DividendOption == genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".PREMIUM_REDUCTION";
                }
                if (genCtx.DividendOption == genCtx.DEPOSIT_DIVIDEND_OPTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".DOD_DIVIDENDS";
                }
                if (genCtx.DividendOption == genCtx.PUA_DIVIDEND_OPTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".PUA_DIVIDENDS";
                }
                if (genCtx.DividendOption == genCtx.ENHANCE_DIVIDEND_OPTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".ENHANCEMENT";
                }
                // PremiumOffsetMethod stays on genCtx because the scenario loop reads it again to
                // choose which offset-year checks set the premium offset flags. A method matching
                // neither code adds no suffix here and leaves every scenario's offset flag at
                // false.
                genCtx.PremiumOffsetMethod = System.Convert.ToString(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "PremiumOffsetMethodKey"));
                if (genCtx.PremiumOffsetMethod == genCtx.DIVIDENDS_OFFSET_METHOD_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".SPECIFIED_OFFSET";
                }
                if (genCtx.PremiumOffsetMethod == genCtx.AUTOMATIC_OFFSET_METHOD_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".EARLIEST_OFFSET";
                }
                // DistributionType only extends the label in this method. The distribution amounts
                // arrive already computed in each scenario's loan and withdrawal lists.
                genCtx.DistributionType = System.Convert.ToString(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DistributionTypeKey"));
                if (genCtx.DistributionType == genCtx.SPECIFIED_WITHDRAWAL_DISTRIBUTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".SPECIFIED_WITHDRAWAL";
                }
                if (genCtx.DistributionType == genCtx.LEVEL_MAXIMUM_WITHDRAWAL_DISTRIBUTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".LEVELMAX_WITHDRAWAL";
                }
                if (genCtx.DistributionType == genCtx.SPECIFIED_LOAN_DISTRIBUTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".SPECIFIED_LOAN";
                }
                if (genCtx.DistributionType == genCtx.LEVEL_MAXIMUM_LOAN_DISTRIBUTION_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".LEVELMAX_LOAN";
                }
                // SwitchToCashMethod also only extends the label. The switch-to-cash year shown
                // for each scenario comes from that scenario's data, not from this method code.
                genCtx.SwitchToCashMethod = System.Convert.ToString(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "SwitchToCashMethodKey"));
                if (genCtx.SwitchToCashMethod == genCtx.SPECIFIED_SWITCHTOCASH_YEAR_METHOD_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".SPECIFIED_SWITCH_TO_CASH";
                }
                if (genCtx.SwitchToCashMethod == genCtx.SOLVE_FOR_SWITCHTOCASH_YEAR_METHOD_CODE)
                {
                    genCtx.IllustrationType = genCtx.IllustrationType + ".EARLIEST_SWITCH_TO_CASH";
                }
            }
            // COIDuration is read from the segment rules map for every stop option. It is used
            // only in the scenario loop, where an offset year beyond it keeps that scenario's
            // offset flag false.
            genCtx.COIDuration = ai.ToInt(ai.ItemAtIndex(genCtx.SegmentRulesMap, "COIDurationFromMap"));
            // This block tests the same stop-option condition as the labelling block above, and
            // the stop option does not change between them. DividendOption, PremiumOffsetMethod
            // and the other values read there are therefore always set when the scenario loop uses
            // them.
            if (genCtx.IllustrationStopOption == genCtx.MATURITY_STOP_OPTION_CODE)
            {
                // PremiumFrequency chooses, at several points below, between annual and monthly
                // source keys and whether values are multiplied by 12. A frequency matching
                // neither code skips all of those branches, so
                // OUTPUT_GuaranteedAnnualizedPremiumArray, OUTPUT_TotalPremiumArray and the
                // premium breakdown lists keep their reset values.
                genCtx.PremiumFrequency = System.Convert.ToString(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PremiumFrequencyKey"));
                // The maximum enhancement is read here for output. It is read again from the same
                // key into MaxEnhancement further down, where it caps the requested enhancement.
                genCtx.OUTPUT_MaximumEnhancementAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "MaximumEnhancementKey"));
                genCtx.OUTPUT_MaximumAnnualPlusPremiumPayment = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AnnualMaxPlusPaymentKey"));
                genCtx.OUTPUT_MaximumMonthlyPlusPremiumPayment = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyMaxPlusPaymentKey"));
                // The plus-payment maxima and the default base COI are passed through as read,
                // with no rounding or mode conversion.
                genCtx.OUTPUT_DefaultBaseCOI = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "DefaultBaseCOIKey"));
                genCtx.JointRatingPercent = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "JointRatingPercentKey"));
                // The output joint rating is ONE_DECIMAL plus the raw percentage from the data.
                // With ONE_DECIMAL as 1, an input of 0.25 gives 1.25.
                genCtx.OUTPUT_JointRatingPercent = genCtx.ONE_DECIMAL + genCtx.JointRatingPercent;
                // OUTPUT_FlagC118 is not among the fields reset at the top of Process. It is
                // therefore set to FALSE text here before it can be raised, and on a
                // number-of-years run it keeps whatever it held before the call.
                genCtx.FlagC118 = ai.ToBool(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FlagC118Key"));
                genCtx.OUTPUT_FlagC118 = ai.ToText(genCtx.FALSE);
                // The flag is raised when either the output rating equals exactly 5 or the input
                // flag equals TRUE. With ONE_DECIMAL as 1, an input rating of 4 gives 5 and raises
                // the flag even when FlagC118Key is false. The test is exact double equality, so
                // 4.0000001 would not match.
                if (genCtx.OUTPUT_JointRatingPercent == 5d || genCtx.FlagC118 == genCtx.TRUE)
                {
                    genCtx.OUTPUT_FlagC118 = ai.ToText(genCtx.TRUE);
                }
                // OUTPUT_SolvedCoverageAmount is written only here. Like the C118 flag, it is not
                // reset by this method for other stop options.
                genCtx.OUTPUT_SolvedCoverageAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SolvedCoverageAmountKey"));
                // These casts throw InvalidCastException when the stored object is not a
                // List<int?> or List<double?> respectively, and yield null when the lookup does.
                genCtx.OUTPUT_PolicyAnniversaryArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyAnniversaryArrayKey");
                genCtx.OUTPUT_AgeNearestArray = (List<int?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AgeNearestArrayKey");
                // AnnualTotalPremiumArray and MonthlyTotalPremiumArray are the two mode sources.
                // Every guaranteed premium output below derives from one or both of them.
                genCtx.AnnualTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalPremiumArrayKey");
                genCtx.MonthlyTotalPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalPremiumArrayKey");
                // The target list is resized using the annual source and then filled by index. The
                // loop bound is the target's Count, so the source must hold an entry at every
                // index below it. Each value goes through Round with 2, for example 1234.5678 to
                // 1234.57, and .Value throws InvalidOperationException on a null entry.
                ai.Resize<double?>(ref genCtx.OUTPUT_GuaranteedYearlyPremiumArray, ai.GetMinLength(genCtx.AnnualTotalPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_GuaranteedYearlyPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer] = new double?(ai.Round(genCtx.AnnualTotalPremiumArray[indexer].Value, 2));
                }
                // The monthly guaranteed list follows the same pattern from the monthly source. It
                // is built for both frequencies, so it is filled even on annual-mode runs.
                ai.Resize<double?>(ref genCtx.OUTPUT_GuaranteedMonthlyPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_GuaranteedMonthlyPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_GuaranteedMonthlyPremiumArray[indexer] = new double?(ai.Round(genCtx.MonthlyTotalPremiumArray[indexer].Value, 2));
                }
                // In annual mode the annualized premium equals the annual total without rounding.
                // Because it is copied from the unrounded source, it can differ in cents from
                // OUTPUT_GuaranteedYearlyPremiumArray.
                if (genCtx.PremiumFrequency == genCtx.ANNUAL_MODE_CODE)
                {
                    ai.Resize<double?>(ref genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, ai.GetMinLength(genCtx.AnnualTotalPremiumArray));
                    for (int indexer = 0; indexer < genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray.Count; indexer++)
                    {
                        genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer] = new double?(genCtx.AnnualTotalPremiumArray[indexer].Value);
                    }
                    // OUTPUT_TotalPremiumArray starts as an unrounded copy of the annual totals.
                    // The scenario loop may later add plus payments to it, and its entry at
                    // ZERO_INTEGER then becomes OUTPUT_TotalFirstPayment.
                    ai.Resize<double?>(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.AnnualTotalPremiumArray));
                    for (int indexer = 0; indexer < genCtx.OUTPUT_TotalPremiumArray.Count; indexer++)
                    {
                        genCtx.OUTPUT_TotalPremiumArray[indexer] = new double?(genCtx.AnnualTotalPremiumArray[indexer].Value);
                    }
                }
                // In monthly mode the annualized premium is twelve times the monthly total, so
                // 85.50 gives 1026.00. OUTPUT_TotalPremiumArray keeps the monthly amounts, so in
                // this mode the total list is per month while the annualized list is per year.
                if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
                {
                    ai.Resize<double?>(ref genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, ai.GetMinLength(genCtx.MonthlyTotalPremiumArray));
                    for (int indexer = 0; indexer < genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray.Count; indexer++)
                    {
                        genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer] = new double?(12d * genCtx.MonthlyTotalPremiumArray[indexer].Value);
                    }
                    // OUTPUT_TotalPremiumArray takes the DeepClone result rather than the monthly
                    // source field itself. The later plus-payment additions write into whatever
                    // list this call returns.
                    genCtx.OUTPUT_TotalPremiumArray = ai.DeepClone(genCtx.MonthlyTotalPremiumArray);
                }
                // The guaranteed cash value, the base death benefit and the four term death
                // benefit lists are taken as stored. Only the sums below are computed here.
                genCtx.OUTPUT_GUARCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "GUARCSVArrayKey");
                genCtx.OUTPUT_BaseDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseDeathBenefitArrayKey");
                genCtx.OUTPUT_PrimaryTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey");
                genCtx.OUTPUT_SecondaryTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey");
                genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey");
                genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey");
                // The total term death benefit is the element-wise sum of the primary, secondary,
                // primary additional and secondary additional term amounts, so 100000 + 50000 +
                // 25000 + 0 gives 175000. Each of the four lists needs a non-null entry at every
                // index below the resized Count.
                ai.Resize<double?>(ref genCtx.OUTPUT_TotalTermDeathBenefitArray, ai.GetMinLength(genCtx.OUTPUT_PrimaryTermDeathBenefitArray, genCtx.OUTPUT_SecondaryTermDeathBenefitArray, genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray, genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_TotalTermDeathBenefitArray.Count; indexer++)
                {
                    genCtx.OUTPUT_TotalTermDeathBenefitArray[indexer] = new double?(genCtx.OUTPUT_PrimaryTermDeathBenefitArray[indexer].Value + genCtx.OUTPUT_SecondaryTermDeathBenefitArray[indexer].Value + genCtx.OUTPUT_PrimaryAdditionalTermDeathBenefitArray[indexer].Value + genCtx.OUTPUT_SecondaryAdditionalTermDeathBenefitArray[indexer].Value);
                }
                // MaxEnhancement and the requested amount come from different dictionaries:
                // dividends input and premiums. MinOf of the two caps the request, so a request of
                // 30000 against a maximum of 20000 uses 20000.
                genCtx.MaxEnhancement = ai.ToDouble(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "MaximumEnhancementKey"));
                genCtx.ResquestedEnhAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "RequestedEnhancementAmountKey"));
                genCtx.ResquestedEnhAmount = ai.MinOf(genCtx.MaxEnhancement, genCtx.ResquestedEnhAmount);
                // The guaranteed death benefit for each year is base plus total term plus the
                // capped enhancement, with the enhancement added as the same scalar to every year.
                // Base 250000, term 175000 and enhancement 20000 give 445000. This step reads
                // OUTPUT_TotalTermDeathBenefitArray, so it must stay after the sum above.
                ai.Resize<double?>(ref genCtx.OUTPUT_GuaranteedDeathBenefitArray, ai.GetMinLength(genCtx.OUTPUT_BaseDeathBenefitArray, genCtx.OUTPUT_TotalTermDeathBenefitArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_GuaranteedDeathBenefitArray.Count; indexer++)
                {
                    genCtx.OUTPUT_GuaranteedDeathBenefitArray[indexer] = new double?(genCtx.OUTPUT_BaseDeathBenefitArray[indexer].Value + genCtx.OUTPUT_TotalTermDeathBenefitArray[indexer].Value + genCtx.ResquestedEnhAmount);
                }
                // The two CTB component lists are not outputs and are refilled only when the
                // frequency matches annual or monthly. They are reset first so that, with neither
                // frequency, the total CTB below sums these reset lists instead of values left
                // over from an earlier call.
                genCtx.PrimaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PrimaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PrimaryTotalCTBPremiumArray Dimension = ai.ToDimension(0)
                genCtx.SecondaryTotalCTBPremiumArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.SecondaryTotalCTBPremiumArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  SecondaryTotalCTBPremiumArray Dimension = ai.ToDimension(0)
                // Annual mode reads each premium component under its plain key, and monthly mode
                // reads it under the same key prefixed with Monthly. The two branches must stay in
                // step: a component added to one needs its counterpart in the other.
                if (genCtx.PremiumFrequency == genCtx.ANNUAL_MODE_CODE)
                {
                    genCtx.OUTPUT_TotalBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBasePremiumArrayKey");
                    genCtx.OUTPUT_PolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PolicyFeeArrayKey");
                    genCtx.OUTPUT_TotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBenefitPremiumArrayKey");
                    // The benefit premium list and the four term premium lists are rounded with 2
                    // right after they are read. The ADB, TDB, GIB, CTB, BVPB and OWB lists, the
                    // base premium list and the fee list are used as stored.
                    genCtx.OUTPUT_TotalBenefitPremiumArray = ai.Round(genCtx.OUTPUT_TotalBenefitPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_PrimaryTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_SecondaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_SecondaryTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
                    genCtx.OUTPUT_TotalGIBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalGIBPremiumArrayKey");
                    genCtx.PrimaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
                    genCtx.SecondaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
                    genCtx.OUTPUT_TotalBVPBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
                    genCtx.OUTPUT_TotalOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalOWBPremiumArrayKey");
                }
                // The monthly branch keeps every component per month. Multiplication by 12 happens
                // later, and only for the commission premium lists, not for these outputs.
                if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
                {
                    genCtx.OUTPUT_TotalBasePremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey");
                    genCtx.OUTPUT_PolicyFeeArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPolicyFeeArrayKey");
                    genCtx.OUTPUT_TotalBenefitPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBenefitPremiumArrayKey");
                    genCtx.OUTPUT_TotalBenefitPremiumArray = ai.Round(genCtx.OUTPUT_TotalBenefitPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_PrimaryTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_SecondaryTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_SecondaryTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray = ai.Round(genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray, 2);
                    genCtx.OUTPUT_PrimaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalADBPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalADBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalADBPremiumArrayKey");
                    genCtx.OUTPUT_PrimaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalTDBPremiumArrayKey");
                    genCtx.OUTPUT_SecondaryTotalTDBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalTDBPremiumArrayKey");
                    genCtx.OUTPUT_TotalGIBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalGIBPremiumArrayKey");
                    genCtx.PrimaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyPrimaryTotalCTBPremiumArrayKey");
                    genCtx.SecondaryTotalCTBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlySecondaryTotalCTBPremiumArrayKey");
                    genCtx.OUTPUT_TotalBVPBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey");
                    genCtx.OUTPUT_TotalOWBPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MonthlyTotalOWBPremiumArrayKey");
                }
                // Total CTB is the element-wise sum of the primary and secondary CTB lists, so
                // 42.10 + 18.35 gives 60.45. It runs after both frequency branches, so it uses
                // whichever mode's lists were read.
                ai.Resize<double?>(ref genCtx.OUTPUT_TotalCTBPremiumArray, ai.GetMinLength(genCtx.PrimaryTotalCTBPremiumArray, genCtx.SecondaryTotalCTBPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_TotalCTBPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_TotalCTBPremiumArray[indexer] = new double?(genCtx.PrimaryTotalCTBPremiumArray[indexer].Value + genCtx.SecondaryTotalCTBPremiumArray[indexer].Value);
                }
                // The term premium total adds the four term premium lists after their rounding
                // above, so 80.00 + 10.00 + 25.00 + 5.00 gives 120.00. The sum itself is not
                // rounded again.
                ai.Resize<double?>(ref genCtx.OUTPUT_TermPremiumArray, ai.GetMinLength(genCtx.OUTPUT_PrimaryTotalTermPremiumArray, genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray, genCtx.OUTPUT_SecondaryTotalTermPremiumArray, genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_TermPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_TermPremiumArray[indexer] = new double?(genCtx.OUTPUT_PrimaryTotalTermPremiumArray[indexer].Value + genCtx.OUTPUT_PrimaryAdditionalTotalTermPremiumArray[indexer].Value + genCtx.OUTPUT_SecondaryTotalTermPremiumArray[indexer].Value + genCtx.OUTPUT_SecondaryAdditionalTotalTermPremiumArray[indexer].Value);
                }
                // Other premium is the total benefit premium minus the combined term premium, so
                // 310.00 - 120.00 gives 190.00. It reads OUTPUT_TermPremiumArray, so it must stay
                // after the sum above. No floor is applied.
                ai.Resize<double?>(ref genCtx.OUTPUT_OtherPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBenefitPremiumArray, genCtx.OUTPUT_TermPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_OtherPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_OtherPremiumArray[indexer] = new double?(genCtx.OUTPUT_TotalBenefitPremiumArray[indexer].Value - genCtx.OUTPUT_TermPremiumArray[indexer].Value);
                }
                // Marginal tax rates and validation message IDs are passed through unchanged from
                // the premiums data.
                genCtx.OUTPUT_MarginalTaxRateArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "MarginalTaxRateArrayKey");
                genCtx.OUTPUT_ValidationMessageIDArray = (List<string>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "ValidationMessageIDArrayKey");
                // YearsToIllustrate bounds each scenario's per-year net premium loop and appears
                // in the offset-year checks. It is not used to size any list.
                genCtx.YearsToIllustrate = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "YearsToIllustrateKey"));
                // PlusPaymentArray holds the plus payment in the frequency's own units. Each
                // scenario multiplies it by the offset and lapse triggers for its plus premium
                // output. A triggered anchor multiplies it by the offset trigger alone and adds
                // the result to the total premium.
                genCtx.PlusPaymentArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PlusPaymentArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PlusPaymentArray Dimension = ai.ToDimension(0)
                genCtx.PlusPaymentArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PlusPaymentArrayKey");
                // AnnualizedPlusPaymentArray feeds every scenario's total annualized premium and
                // yearly payments, so it must be set before the scenario loop. In annual mode it
                // is the DeepClone result of the plus payments.
                if (genCtx.PremiumFrequency == genCtx.ANNUAL_MODE_CODE)
                {
                    genCtx.AnnualizedPlusPaymentArray = ai.DeepClone(genCtx.PlusPaymentArray);
                }
                if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
                {
                    // In monthly mode each plus payment is multiplied by 12, so 50 per month gives
                    // 600. The field is not reset at the top of Process, so with a frequency
                    // matching neither code it keeps whatever list it held before the call.
                    ai.Resize<double?>(ref genCtx.AnnualizedPlusPaymentArray, ai.GetMinLength(genCtx.PlusPaymentArray));
                    for (int indexer = 0; indexer < genCtx.AnnualizedPlusPaymentArray.Count; indexer++)
                    {
                        genCtx.AnnualizedPlusPaymentArray[indexer] = new double?((genCtx.PlusPaymentArray[indexer].Value) * 12d);
                    }
                }
                // NumberOfScenarios sets how many entries of ScenariosOutputArraysCollection are
                // visited. Those entries are looked up by the one-based scenario number, from 1 up
                // to this count.
                genCtx.NumberOfScenarios = ai.ToInt(ai.ItemAtIndex(genCtx.ScenariosOutputArraysCollection, "NumberOfScenariosKey"));
                // The loop counter is the context field ScenariosLoop_Indexer, not a local. Its
                // final value stays on genCtx afterwards, and equals NumberOfScenarios when the
                // loop ends normally. Scenario numbers above 3 still run the triggered-anchor step
                // but match none of the per-scenario blocks.
                for (genCtx.ScenariosLoop_Indexer = genCtx.ZERO_INTEGER; genCtx.ScenariosLoop_Indexer < genCtx.NumberOfScenarios; genCtx.ScenariosLoop_Indexer++)
                {
                    // ScenarioIndex is zero-based, and OutputScenarioNumber adds ONE_INTEGER to
                    // it. The latter is both the lookup key into the scenarios collection and the
                    // value the three scenario blocks compare against.
                    genCtx.ScenarioIndex = genCtx.ScenariosLoop_Indexer;
                    genCtx.OutputScenarioNumber = genCtx.ScenarioIndex + genCtx.ONE_INTEGER;
                    // The cast throws InvalidCastException if the scenario entry is not a
                    // Dictionary<string, object>. Everything else for this scenario is read from
                    // this one dictionary.
                    genCtx.DividendsDataCollection = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.ScenariosOutputArraysCollection, genCtx.OutputScenarioNumber);
                    // A scenario whose anchor indicator equals TRIGGERED supplies the solved
                    // WDLoan amount and adds its offset-weighted plus payments to the shared total
                    // premium list. With several such scenarios, the amount is the last one's and
                    // the additions build up on the same list.
                    genCtx.AnchorBasisIndicator = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "AnchorBasisIndicatorKey"));
                    if (genCtx.AnchorBasisIndicator == genCtx.TRIGGERED)
                    {
                        genCtx.OUTPUT_SolvedWDLoanAmount = ai.ToDouble(ai.ItemAtIndex(genCtx.DividendsDataCollection, "SolvedWDLoanAmountKey"));
                        genCtx.OffsetTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OffsetTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OffsetTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.OffsetTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumTriggerArrayKey");
                        // Each total premium entry gains its offset trigger times its plus
                        // payment. A total of 1200 with trigger 1 and plus 300 becomes 1500, while
                        // trigger 0 leaves 1200. The total list is itself one of the lengths
                        // passed to GetMinLength, and its entries are read and rewritten in place.
                        ai.Resize<double?>(ref genCtx.OUTPUT_TotalPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalPremiumArray, genCtx.OffsetTriggerArray, genCtx.PlusPaymentArray));
                        for (int indexer = 0; indexer < genCtx.OUTPUT_TotalPremiumArray.Count; indexer++)
                        {
                            genCtx.OUTPUT_TotalPremiumArray[indexer] = new double?(genCtx.OUTPUT_TotalPremiumArray[indexer].Value + (genCtx.OffsetTriggerArray[indexer].Value * genCtx.PlusPaymentArray[indexer].Value));
                        }
                    }
                    // The three scenario blocks run the same steps on their own SCENARIOn fields.
                    // A change to one normally needs the same change in the other two.
                    if (genCtx.OutputScenarioNumber == genCtx.ONE_INTEGER)
                    {
                        // The offset year is stored for output before any check, so it is reported
                        // even when the flag below stays false.
                        genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "YearOfPremiumOffsetKey"));
                        // Automatic offset marks the scenario when the offset year is within both
                        // the illustrated years and the COI duration. Year 18 with 30 years
                        // illustrated and a duration of 100 sets the flag, but year 35 does not.
                        // Setting the shared at-least-one flag here keeps it true for the rest of
                        // the call once any scenario passes.
                        if (genCtx.PremiumOffsetMethod == genCtx.AUTOMATIC_OFFSET_METHOD_CODE)
                        {
                            if (genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration)
                            {
                                genCtx.SCENARIO1_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        // The specified-offset method adds a third bound: the offset year must
                        // also be at or below RequestedYearOfOffset. With a requested year of 15,
                        // an offset year of 18 fails even when it passes the other two checks.
                        if (genCtx.PremiumOffsetMethod == genCtx.DIVIDENDS_OFFSET_METHOD_CODE)
                        {
                            genCtx.RequestedYearOfOffset = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "RequestedYearOfOffsetKey"));
                            if (genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration && genCtx.SCENARIO1_OUTPUT_PremiumOffsetYear <= genCtx.RequestedYearOfOffset)
                            {
                                genCtx.SCENARIO1_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        // OffsetTriggerArray is read again from the same scenario dictionary and
                        // key as the anchor step above. The derived lists below therefore use this
                        // scenario's trigger values, whether or not the anchor step ran.
                        genCtx.OffsetTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OffsetTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OffsetTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.OffsetTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumTriggerArrayKey");
                        // The lapse year, lapse flag and lapse trigger list all come from this
                        // scenario's data. Only the trigger list changes other values; the year
                        // and flag are reported as read.
                        genCtx.SCENARIO1_OUTPUT_LapseYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseYearKey"));
                        genCtx.LapseFlag_Boolean = ai.ToBool(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseFlagKey"));
                        // The boolean passes through LapseFlag_Boolean, a context field that every
                        // scenario block reuses, before ToText turns it into the flag's text.
                        genCtx.SCENARIO1_OUTPUT_LapseFlag = ai.ToText(genCtx.LapseFlag_Boolean);
                        genCtx.LapseTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.LapseTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  LapseTriggerArray Dimension = ai.ToDimension(0)
                        // LapseTriggerArray is multiplied into the plus payments, total annualized
                        // premium, premium paid by dividend, yearly payments, PUA cash value and
                        // total death benefit. An entry of 0 turns each of those into 0 for that
                        // year, and an entry of 1 leaves it unchanged.
                        genCtx.LapseTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseTriggerArrayKey");
                        genCtx.SCENARIO1_OUTPUT_SwitchToCashYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "SwitchToCashYearKey"));
                        // The plus premium payment for each year is offset trigger times lapse
                        // trigger times plus payment, so it appears only where both triggers are
                        // nonzero: 1 times 1 times 250 gives 250, and 1 times 0 times 250 gives 0.
                        // It uses PlusPaymentArray, not the times-12 copy, so in monthly mode it
                        // carries the unmultiplied value.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_PlusPremiumPaymentArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.LapseTriggerArray, genCtx.PlusPaymentArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_PlusPremiumPaymentArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_PlusPremiumPaymentArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.LapseTriggerArray[indexer].Value * genCtx.PlusPaymentArray[indexer].Value);
                        }
                        // Total annualized premium blends two sources by the offset trigger:
                        // trigger times (annualized guaranteed plus annualized plus payment), plus
                        // (ONE_INTEGER minus trigger) times guaranteed yearly. With ONE_INTEGER as
                        // 1, trigger 1 with 1200 and 300 gives 1500, and trigger 0 with a yearly
                        // of 1180.00 gives 1180.00.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * (genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        // A second resize and pass multiplies the blended totals by the lapse
                        // trigger. Each entry is read before it is overwritten at the same index.
                        // This pass must follow the blend because it scales the blended value.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray[indexer].Value);
                        }
                        // These dividend-related lists are taken as stored from the scenario data,
                        // with no masking or rounding here.
                        genCtx.SCENARIO1_OUTPUT_TotalDividendAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalDividendAmountArrayKey");
                        genCtx.SCENARIO1_OUTPUT_PUADeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUADeathBenefitArrayKey");
                        genCtx.SCENARIO1_OUTPUT_EnhanceDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceDeathBenefitArrayKey");
                        genCtx.SCENARIO1_OUTPUT_DepositDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DepositDeathBenefitArrayKey");
                        genCtx.SCENARIO1_OUTPUT_DividendOfDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DividendOfDepositArrayKey");
                        genCtx.SCENARIO1_OUTPUT_CashDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CashArrayKey");
                        // NetYearlyPremiumArray starts as the scenario's billed premium list. For
                        // options other than premium reduction, the year loop below overwrites it.
                        // For premium reduction it is used as read.
                        genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumBilledArrayKey");
                        genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumPaidByDividendArrayKey");
                        // Premium paid by dividend keeps the scenario value where the offset
                        // trigger is 1. Where the trigger is 0, the guaranteed yearly premium
                        // replaces it, so a yearly of 1180.00 gives 1180.00 whatever the stored
                        // figure was. The list read from the data is resized and rewritten in
                        // place.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray[indexer].Value + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        // Lapse masking then sets paid-by-dividend amounts to zero in years where
                        // the lapse trigger is 0. YearlyPayments and the net premium below both
                        // read these masked values.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray[indexer].Value);
                        }
                        // For options other than premium reduction, yearly payments are what the
                        // offset-active years leave after dividends: trigger times ((annualized
                        // plus annualized plus payment) minus paid by dividend). So 1 times ((1200
                        // + 300) - 400) gives 1100, and the result is 0 wherever the trigger is 0.
                        if (genCtx.DividendOption != genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * ((genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) - genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray[indexer].Value));
                            }
                            // The net premium loop rewrites NetYearlyPremiumArray for year indexes
                            // from ZERO_INTEGER up to YearsToIllustrate with direct indexing. The
                            // list must hold that many entries, or the List indexer throws
                            // ArgumentOutOfRangeException. Entries beyond keep the billed values
                            // read above. YearLoop_Indexer and YearIndex are context fields and
                            // keep their last values afterwards.
                            for (genCtx.YearLoop_Indexer = genCtx.ZERO_INTEGER; genCtx.YearLoop_Indexer < genCtx.YearsToIllustrate; genCtx.YearLoop_Indexer++)
                            {
                                genCtx.YearIndex = genCtx.YearLoop_Indexer;
                                genCtx.TotalAnnualizedPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO1_OUTPUT_TotalAnnualizedPremiumArray, genCtx.YearIndex));
                                genCtx.PremiumPaidByDividend = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO1_OUTPUT_PremiumPaidByDividendArray, genCtx.YearIndex));
                                // Net premium is total annualized premium minus premium paid by
                                // dividend, passed through MaxOf with ZERO_DECIMAL. So 2400 - 900
                                // gives 1500, while 900 - 2400 gives the ZERO_DECIMAL floor
                                // instead of -1500.
                                genCtx.NetYearlyPremium = ai.MaxOf(genCtx.TotalAnnualizedPremium - genCtx.PremiumPaidByDividend, genCtx.ZERO_DECIMAL);
                                genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray[genCtx.YearIndex] = new double?(genCtx.NetYearlyPremium);
                            }
                        }
                        // Under premium reduction, yearly payments are the billed net premium
                        // where the offset trigger is 1 and 0 where it is 0. The net list here is
                        // the one read from the data, because the recomputing loop above is
                        // skipped for this option.
                        if (genCtx.DividendOption == genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_NetYearlyPremiumArray[indexer].Value);
                            }
                        }
                        // Both option paths share this lapse masking, so YearlyPayments is zero in
                        // lapsed years whichever formula produced it.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_YearlyPaymentsArray[indexer].Value);
                        }
                        // The PUA and enhancement cash values are read into work lists that every
                        // scenario block reassigns. After the loop they hold the data of the last
                        // scenario processed.
                        genCtx.PUA_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PUA_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PUA_CSVArray Dimension = ai.ToDimension(0)
                        genCtx.PUA_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUA_CSVArrayKey");
                        genCtx.EnhanceCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.EnhanceCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  EnhanceCSVArray Dimension = ai.ToDimension(0)
                        genCtx.EnhanceCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceCSVArrayKey");
                        // The PUA cash value output is lapse trigger times (PUA cash value plus
                        // enhancement cash value), so 1 times (8000 + 1500) gives 9500.
                        // SCENARIO1_OUTPUT_PUACashValueArray is not among the lists reset at the
                        // top of Process, so before this resize it holds whatever the field held
                        // before.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_PUACashValueArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.PUA_CSVArray, genCtx.EnhanceCSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_PUACashValueArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_PUACashValueArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * (genCtx.PUA_CSVArray[indexer].Value + genCtx.EnhanceCSVArray[indexer].Value));
                        }
                        // The loan and withdrawal lists, with their taxable, tax and after-tax
                        // parts, are passed through unchanged. AccumulatedLoansArray, read from
                        // LoanBalanceArrayKey, is also subtracted in the death benefit below, so
                        // it must be read first.
                        genCtx.SCENARIO1_OUTPUT_PolicyLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyLoansArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxableLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableLoanGainsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnLoansArrayKey");
                        genCtx.SCENARIO1_OUTPUT_AfterTaxLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxLoansArrayKey");
                        genCtx.SCENARIO1_OUTPUT_InterestOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "InterestOnLoansArrayKey");
                        genCtx.SCENARIO1_OUTPUT_AccumulatedLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LoanBalanceArrayKey");
                        genCtx.SCENARIO1_OUTPUT_PolicyWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyWithdrawalsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxableWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableWithdrawalGainsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxOnWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnWithdrawalsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_AfterTaxWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxWithdrawalsArrayKey");
                        // Total death benefit adds the base, total term, PUA, enhancement and
                        // deposit amounts, then subtracts the loan balance: 250000 + 175000 + 9000
                        // + 20000 + 3000 - 12000 gives 445000. The base and term lists are the
                        // shared ones built before the loop, so every scenario starts from the
                        // same guaranteed parts.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.OUTPUT_BaseDeathBenefitArray, genCtx.OUTPUT_TotalTermDeathBenefitArray, genCtx.SCENARIO1_OUTPUT_PUADeathBenefitArray, genCtx.SCENARIO1_OUTPUT_EnhanceDeathBenefitArray, genCtx.SCENARIO1_OUTPUT_DepositDeathBenefitArray, genCtx.SCENARIO1_OUTPUT_AccumulatedLoansArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.OUTPUT_BaseDeathBenefitArray[indexer].Value + genCtx.OUTPUT_TotalTermDeathBenefitArray[indexer].Value + genCtx.SCENARIO1_OUTPUT_PUADeathBenefitArray[indexer].Value + genCtx.SCENARIO1_OUTPUT_EnhanceDeathBenefitArray[indexer].Value + genCtx.SCENARIO1_OUTPUT_DepositDeathBenefitArray[indexer].Value - genCtx.SCENARIO1_OUTPUT_AccumulatedLoansArray[indexer].Value);
                        }
                        // The lapse mask then sets the total death benefit to zero in lapsed
                        // years. CDA and NAAR below read this masked list, so this step must stay
                        // before them.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray[indexer].Value);
                        }
                        // NCPI amounts are rounded with ZERO_INTEGER digits right after reading,
                        // unlike the pass-through lists above.
                        genCtx.SCENARIO1_OUTPUT_TotalNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalNCPIAmountArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TotalNCPIAmountArray = ai.Round(genCtx.SCENARIO1_OUTPUT_TotalNCPIAmountArray, genCtx.ZERO_INTEGER);
                        genCtx.PolicyACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PolicyACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PolicyACBArray Dimension = ai.ToDimension(0)
                        // PolicyACBArray is a shared work list. The output ACB list receives
                        // rounded copies of it, while the CDA step below subtracts the unrounded
                        // values.
                        genCtx.PolicyACBArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "ACBArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_ACBArray, ai.GetMinLength(genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_ACBArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_ACBArray[indexer] = new double?(ai.Round(genCtx.PolicyACBArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        // CDA is total death benefit minus ACB, passed through MaxOf with
                        // ZERO_DECIMAL. So 445000 - 12345.60 gives 432654.40, and a lapsed year
                        // with a death benefit of 0 gives the floor rather than a negative value.
                        // Because it uses the unrounded ACB, the result is not a whole amount.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_CDAArray, ai.GetMinLength(genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray, genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_CDAArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_CDAArray[indexer] = new double?(ai.MaxOf(genCtx.ZERO_DECIMAL, genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.PolicyACBArray[indexer].Value));
                        }
                        // The cash surrender value lists are rounded with ZERO_INTEGER digits as
                        // soon as they are read. NAAR below subtracts this rounded CSV.
                        genCtx.SCENARIO1_OUTPUT_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVArrayKey");
                        genCtx.SCENARIO1_OUTPUT_CSVArray = ai.Round(genCtx.SCENARIO1_OUTPUT_CSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO1_OUTPUT_TaxableCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableCSVArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxableCSVArray = ai.Round(genCtx.SCENARIO1_OUTPUT_TaxableCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO1_OUTPUT_TaxOnCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnCSVArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxOnCSVArray = ai.Round(genCtx.SCENARIO1_OUTPUT_TaxOnCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO1_OUTPUT_AfterTaxCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxCSVArrayKey");
                        genCtx.SCENARIO1_OUTPUT_AfterTaxCSVArray = ai.Round(genCtx.SCENARIO1_OUTPUT_AfterTaxCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO1_OUTPUT_CSVIncreaseArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVIncreaseArrayKey");
                        genCtx.SCENARIO1_OUTPUT_CSVIncreaseArray = ai.Round(genCtx.SCENARIO1_OUTPUT_CSVIncreaseArray, genCtx.ZERO_INTEGER);
                        // NAAR is the masked total death benefit minus the rounded CSV, rounded
                        // again with ZERO_INTEGER digits, so 445000 - 30250 gives 414750. It reads
                        // both of those lists, so it must stay after the death benefit masking and
                        // the CSV read.
                        ai.Resize<double?>(ref genCtx.SCENARIO1_OUTPUT_TotalNAARArray, ai.GetMinLength(genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray, genCtx.SCENARIO1_OUTPUT_CSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO1_OUTPUT_TotalNAARArray.Count; indexer++)
                        {
                            genCtx.SCENARIO1_OUTPUT_TotalNAARArray[indexer] = new double?(ai.Round(genCtx.SCENARIO1_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.SCENARIO1_OUTPUT_CSVArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        // The taxable dividends, tax on dividends, tax on deposit and IRR death
                        // benefit lists end scenario 1 and are passed through as stored.
                        genCtx.SCENARIO1_OUTPUT_TaxableDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableDividendGainsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxOnDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDividendsArrayKey");
                        genCtx.SCENARIO1_OUTPUT_TaxOnDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDepositArrayKey");
                        genCtx.SCENARIO1_OUTPUT_IRRDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "IRRDeathBenefitArrayKey");
                    }
                    // Scenario 2 repeats scenario 1's steps on the SCENARIO2 fields, using the
                    // same keys in its own dictionary. The shared work lists, LapseFlag_Boolean
                    // and the year loop fields are overwritten here.
                    if (genCtx.OutputScenarioNumber == 2)
                    {
                        genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "YearOfPremiumOffsetKey"));
                        if (genCtx.PremiumOffsetMethod == genCtx.AUTOMATIC_OFFSET_METHOD_CODE)
                        {
                            if (genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration)
                            {
                                genCtx.SCENARIO2_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        // RequestedYearOfOffset is read from the dividends input, not from the
                        // scenario data, so every scenario is tested against the same requested
                        // year.
                        if (genCtx.PremiumOffsetMethod == genCtx.DIVIDENDS_OFFSET_METHOD_CODE)
                        {
                            genCtx.RequestedYearOfOffset = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "RequestedYearOfOffsetKey"));
                            if (genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration && genCtx.SCENARIO2_OUTPUT_PremiumOffsetYear <= genCtx.RequestedYearOfOffset)
                            {
                                genCtx.SCENARIO2_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        genCtx.OffsetTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OffsetTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OffsetTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.OffsetTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumTriggerArrayKey");
                        genCtx.SCENARIO2_OUTPUT_LapseYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseYearKey"));
                        genCtx.LapseFlag_Boolean = ai.ToBool(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseFlagKey"));
                        genCtx.SCENARIO2_OUTPUT_LapseFlag = ai.ToText(genCtx.LapseFlag_Boolean);
                        genCtx.LapseTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.LapseTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  LapseTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.LapseTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseTriggerArrayKey");
                        genCtx.SCENARIO2_OUTPUT_SwitchToCashYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "SwitchToCashYearKey"));
                        // The same PlusPaymentArray serves every scenario; only the offset and
                        // lapse triggers differ between scenarios.
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_PlusPremiumPaymentArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.LapseTriggerArray, genCtx.PlusPaymentArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_PlusPremiumPaymentArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_PlusPremiumPaymentArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.LapseTriggerArray[indexer].Value * genCtx.PlusPaymentArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * (genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray[indexer].Value);
                        }
                        genCtx.SCENARIO2_OUTPUT_TotalDividendAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalDividendAmountArrayKey");
                        genCtx.SCENARIO2_OUTPUT_PUADeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUADeathBenefitArrayKey");
                        genCtx.SCENARIO2_OUTPUT_EnhanceDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceDeathBenefitArrayKey");
                        genCtx.SCENARIO2_OUTPUT_DepositDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DepositDeathBenefitArrayKey");
                        genCtx.SCENARIO2_OUTPUT_DividendOfDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DividendOfDepositArrayKey");
                        genCtx.SCENARIO2_OUTPUT_CashDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CashArrayKey");
                        genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumBilledArrayKey");
                        genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumPaidByDividendArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray[indexer].Value + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray[indexer].Value);
                        }
                        if (genCtx.DividendOption != genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * ((genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) - genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray[indexer].Value));
                            }
                            // Direct indexing here requires
                            // SCENARIO2_OUTPUT_NetYearlyPremiumArray, as read from
                            // PremiumBilledArrayKey, to hold at least YearsToIllustrate entries.
                            for (genCtx.YearLoop_Indexer = genCtx.ZERO_INTEGER; genCtx.YearLoop_Indexer < genCtx.YearsToIllustrate; genCtx.YearLoop_Indexer++)
                            {
                                genCtx.YearIndex = genCtx.YearLoop_Indexer;
                                genCtx.TotalAnnualizedPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO2_OUTPUT_TotalAnnualizedPremiumArray, genCtx.YearIndex));
                                genCtx.PremiumPaidByDividend = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO2_OUTPUT_PremiumPaidByDividendArray, genCtx.YearIndex));
                                genCtx.NetYearlyPremium = ai.MaxOf(genCtx.TotalAnnualizedPremium - genCtx.PremiumPaidByDividend, genCtx.ZERO_DECIMAL);
                                genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray[genCtx.YearIndex] = new double?(genCtx.NetYearlyPremium);
                            }
                        }
                        if (genCtx.DividendOption == genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_NetYearlyPremiumArray[indexer].Value);
                            }
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_YearlyPaymentsArray[indexer].Value);
                        }
                        genCtx.PUA_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PUA_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PUA_CSVArray Dimension = ai.ToDimension(0)
                        genCtx.PUA_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUA_CSVArrayKey");
                        genCtx.EnhanceCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.EnhanceCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  EnhanceCSVArray Dimension = ai.ToDimension(0)
                        genCtx.EnhanceCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceCSVArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_PUACashValueArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.PUA_CSVArray, genCtx.EnhanceCSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_PUACashValueArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_PUACashValueArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * (genCtx.PUA_CSVArray[indexer].Value + genCtx.EnhanceCSVArray[indexer].Value));
                        }
                        genCtx.SCENARIO2_OUTPUT_PolicyLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyLoansArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxableLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableLoanGainsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnLoansArrayKey");
                        genCtx.SCENARIO2_OUTPUT_AfterTaxLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxLoansArrayKey");
                        genCtx.SCENARIO2_OUTPUT_InterestOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "InterestOnLoansArrayKey");
                        genCtx.SCENARIO2_OUTPUT_AccumulatedLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LoanBalanceArrayKey");
                        genCtx.SCENARIO2_OUTPUT_PolicyWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyWithdrawalsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxableWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableWithdrawalGainsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxOnWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnWithdrawalsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_AfterTaxWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxWithdrawalsArrayKey");
                        // The base and term lists are the same shared ones that scenario 1 used.
                        // Death benefits differ between scenarios only through the PUA,
                        // enhancement, deposit and loan lists.
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.OUTPUT_BaseDeathBenefitArray, genCtx.OUTPUT_TotalTermDeathBenefitArray, genCtx.SCENARIO2_OUTPUT_PUADeathBenefitArray, genCtx.SCENARIO2_OUTPUT_EnhanceDeathBenefitArray, genCtx.SCENARIO2_OUTPUT_DepositDeathBenefitArray, genCtx.SCENARIO2_OUTPUT_AccumulatedLoansArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.OUTPUT_BaseDeathBenefitArray[indexer].Value + genCtx.OUTPUT_TotalTermDeathBenefitArray[indexer].Value + genCtx.SCENARIO2_OUTPUT_PUADeathBenefitArray[indexer].Value + genCtx.SCENARIO2_OUTPUT_EnhanceDeathBenefitArray[indexer].Value + genCtx.SCENARIO2_OUTPUT_DepositDeathBenefitArray[indexer].Value - genCtx.SCENARIO2_OUTPUT_AccumulatedLoansArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray[indexer].Value);
                        }
                        genCtx.SCENARIO2_OUTPUT_TotalNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalNCPIAmountArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TotalNCPIAmountArray = ai.Round(genCtx.SCENARIO2_OUTPUT_TotalNCPIAmountArray, genCtx.ZERO_INTEGER);
                        genCtx.PolicyACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PolicyACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PolicyACBArray Dimension = ai.ToDimension(0)
                        genCtx.PolicyACBArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "ACBArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_ACBArray, ai.GetMinLength(genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_ACBArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_ACBArray[indexer] = new double?(ai.Round(genCtx.PolicyACBArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        // As in scenario 1, CDA subtracts the unrounded work list PolicyACBArray,
                        // not the rounded SCENARIO2_OUTPUT_ACBArray filled just above.
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_CDAArray, ai.GetMinLength(genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray, genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_CDAArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_CDAArray[indexer] = new double?(ai.MaxOf(genCtx.ZERO_DECIMAL, genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.PolicyACBArray[indexer].Value));
                        }
                        genCtx.SCENARIO2_OUTPUT_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVArrayKey");
                        genCtx.SCENARIO2_OUTPUT_CSVArray = ai.Round(genCtx.SCENARIO2_OUTPUT_CSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO2_OUTPUT_TaxableCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableCSVArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxableCSVArray = ai.Round(genCtx.SCENARIO2_OUTPUT_TaxableCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO2_OUTPUT_TaxOnCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnCSVArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxOnCSVArray = ai.Round(genCtx.SCENARIO2_OUTPUT_TaxOnCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO2_OUTPUT_AfterTaxCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxCSVArrayKey");
                        genCtx.SCENARIO2_OUTPUT_AfterTaxCSVArray = ai.Round(genCtx.SCENARIO2_OUTPUT_AfterTaxCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO2_OUTPUT_CSVIncreaseArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVIncreaseArrayKey");
                        genCtx.SCENARIO2_OUTPUT_CSVIncreaseArray = ai.Round(genCtx.SCENARIO2_OUTPUT_CSVIncreaseArray, genCtx.ZERO_INTEGER);
                        ai.Resize<double?>(ref genCtx.SCENARIO2_OUTPUT_TotalNAARArray, ai.GetMinLength(genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray, genCtx.SCENARIO2_OUTPUT_CSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO2_OUTPUT_TotalNAARArray.Count; indexer++)
                        {
                            genCtx.SCENARIO2_OUTPUT_TotalNAARArray[indexer] = new double?(ai.Round(genCtx.SCENARIO2_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.SCENARIO2_OUTPUT_CSVArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        genCtx.SCENARIO2_OUTPUT_TaxableDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableDividendGainsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxOnDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDividendsArrayKey");
                        genCtx.SCENARIO2_OUTPUT_TaxOnDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDepositArrayKey");
                        genCtx.SCENARIO2_OUTPUT_IRRDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "IRRDeathBenefitArrayKey");
                    }
                    // Scenario 3 is the last numbered block. When NumberOfScenarios is at least 3,
                    // the shared work lists hold this scenario's data after the loop.
                    if (genCtx.OutputScenarioNumber == 3)
                    {
                        genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "YearOfPremiumOffsetKey"));
                        if (genCtx.PremiumOffsetMethod == genCtx.AUTOMATIC_OFFSET_METHOD_CODE)
                        {
                            if (genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration)
                            {
                                genCtx.SCENARIO3_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        if (genCtx.PremiumOffsetMethod == genCtx.DIVIDENDS_OFFSET_METHOD_CODE)
                        {
                            genCtx.RequestedYearOfOffset = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "RequestedYearOfOffsetKey"));
                            if (genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear <= genCtx.YearsToIllustrate && genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear <= genCtx.COIDuration && genCtx.SCENARIO3_OUTPUT_PremiumOffsetYear <= genCtx.RequestedYearOfOffset)
                            {
                                genCtx.SCENARIO3_OUTPUT_PremiumOffsetFlag = System.Convert.ToString("true");
                                genCtx.OUTPUT_AtLeastOneScenarioHasPremiumOffsetFlagToTrue = System.Convert.ToString("true");
                            }
                        }
                        genCtx.OffsetTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.OffsetTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  OffsetTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.OffsetTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumTriggerArrayKey");
                        genCtx.SCENARIO3_OUTPUT_LapseYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseYearKey"));
                        genCtx.LapseFlag_Boolean = ai.ToBool(ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseFlagKey"));
                        genCtx.SCENARIO3_OUTPUT_LapseFlag = ai.ToText(genCtx.LapseFlag_Boolean);
                        genCtx.LapseTriggerArray = new List<int?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.LapseTriggerArray.AddRange(Enumerable.Repeat<int?>(genCtx.ZERO_INTEGER, ai.ToInt(genCtx.ZERO_INTEGER))); //  LapseTriggerArray Dimension = ai.ToDimension(0)
                        genCtx.LapseTriggerArray = (List<int?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LapseTriggerArrayKey");
                        genCtx.SCENARIO3_OUTPUT_SwitchToCashYear = ai.ToInt(ai.ItemAtIndex(genCtx.DividendsDataCollection, "SwitchToCashYearKey"));
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_PlusPremiumPaymentArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.LapseTriggerArray, genCtx.PlusPaymentArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_PlusPremiumPaymentArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_PlusPremiumPaymentArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.LapseTriggerArray[indexer].Value * genCtx.PlusPaymentArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * (genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        // The lapse pass here again depends on the blended totals from the
                        // previous pass, so the two loops must keep this order.
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray[indexer].Value);
                        }
                        genCtx.SCENARIO3_OUTPUT_TotalDividendAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalDividendAmountArrayKey");
                        genCtx.SCENARIO3_OUTPUT_PUADeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUADeathBenefitArrayKey");
                        genCtx.SCENARIO3_OUTPUT_EnhanceDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceDeathBenefitArrayKey");
                        genCtx.SCENARIO3_OUTPUT_DepositDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DepositDeathBenefitArrayKey");
                        genCtx.SCENARIO3_OUTPUT_DividendOfDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "DividendOfDepositArrayKey");
                        genCtx.SCENARIO3_OUTPUT_CashDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CashArrayKey");
                        genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumBilledArrayKey");
                        genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PremiumPaidByDividendArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray, genCtx.OUTPUT_GuaranteedYearlyPremiumArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray[indexer].Value + (genCtx.ONE_INTEGER - genCtx.OffsetTriggerArray[indexer].Value) * genCtx.OUTPUT_GuaranteedYearlyPremiumArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray[indexer].Value);
                        }
                        if (genCtx.DividendOption != genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray, genCtx.AnnualizedPlusPaymentArray, genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * ((genCtx.OUTPUT_GuaranteedAnnualizedPremiumArray[indexer].Value + genCtx.AnnualizedPlusPaymentArray[indexer].Value) - genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray[indexer].Value));
                            }
                            // Net premium for scenario 3 reads its own total annualized and
                            // paid-by-dividend lists, both already masked by lapse, so a lapsed
                            // year yields the ZERO_DECIMAL floor.
                            for (genCtx.YearLoop_Indexer = genCtx.ZERO_INTEGER; genCtx.YearLoop_Indexer < genCtx.YearsToIllustrate; genCtx.YearLoop_Indexer++)
                            {
                                genCtx.YearIndex = genCtx.YearLoop_Indexer;
                                genCtx.TotalAnnualizedPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO3_OUTPUT_TotalAnnualizedPremiumArray, genCtx.YearIndex));
                                genCtx.PremiumPaidByDividend = ai.ToDouble(ai.ItemAtIndex(genCtx.SCENARIO3_OUTPUT_PremiumPaidByDividendArray, genCtx.YearIndex));
                                genCtx.NetYearlyPremium = ai.MaxOf(genCtx.TotalAnnualizedPremium - genCtx.PremiumPaidByDividend, genCtx.ZERO_DECIMAL);
                                genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray[genCtx.YearIndex] = new double?(genCtx.NetYearlyPremium);
                            }
                        }
                        if (genCtx.DividendOption == genCtx.PREMIUM_DIVIDEND_OPTION_CODE)
                        {
                            ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.OffsetTriggerArray, genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray));
                            for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                            {
                                genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.OffsetTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_NetYearlyPremiumArray[indexer].Value);
                            }
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_YearlyPaymentsArray[indexer].Value);
                        }
                        genCtx.PUA_CSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PUA_CSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PUA_CSVArray Dimension = ai.ToDimension(0)
                        genCtx.PUA_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PUA_CSVArrayKey");
                        genCtx.EnhanceCSVArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.EnhanceCSVArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  EnhanceCSVArray Dimension = ai.ToDimension(0)
                        genCtx.EnhanceCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "EnhanceCSVArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_PUACashValueArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.PUA_CSVArray, genCtx.EnhanceCSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_PUACashValueArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_PUACashValueArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * (genCtx.PUA_CSVArray[indexer].Value + genCtx.EnhanceCSVArray[indexer].Value));
                        }
                        genCtx.SCENARIO3_OUTPUT_PolicyLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyLoansArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxableLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableLoanGainsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnLoansArrayKey");
                        genCtx.SCENARIO3_OUTPUT_AfterTaxLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxLoansArrayKey");
                        genCtx.SCENARIO3_OUTPUT_InterestOnLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "InterestOnLoansArrayKey");
                        genCtx.SCENARIO3_OUTPUT_AccumulatedLoansArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "LoanBalanceArrayKey");
                        genCtx.SCENARIO3_OUTPUT_PolicyWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "PolicyWithdrawalsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxableWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableWithdrawalGainsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxOnWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnWithdrawalsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_AfterTaxWithdrawalsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxWithdrawalsArrayKey");
                        // The death benefit sum for scenario 3 needs every one of these six lists
                        // to hold non-null entries at each index below the resized Count, because
                        // .Value throws InvalidOperationException on null.
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.OUTPUT_BaseDeathBenefitArray, genCtx.OUTPUT_TotalTermDeathBenefitArray, genCtx.SCENARIO3_OUTPUT_PUADeathBenefitArray, genCtx.SCENARIO3_OUTPUT_EnhanceDeathBenefitArray, genCtx.SCENARIO3_OUTPUT_DepositDeathBenefitArray, genCtx.SCENARIO3_OUTPUT_AccumulatedLoansArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.OUTPUT_BaseDeathBenefitArray[indexer].Value + genCtx.OUTPUT_TotalTermDeathBenefitArray[indexer].Value + genCtx.SCENARIO3_OUTPUT_PUADeathBenefitArray[indexer].Value + genCtx.SCENARIO3_OUTPUT_EnhanceDeathBenefitArray[indexer].Value + genCtx.SCENARIO3_OUTPUT_DepositDeathBenefitArray[indexer].Value - genCtx.SCENARIO3_OUTPUT_AccumulatedLoansArray[indexer].Value);
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray, ai.GetMinLength(genCtx.LapseTriggerArray, genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray[indexer] = new double?(genCtx.LapseTriggerArray[indexer].Value * genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray[indexer].Value);
                        }
                        genCtx.SCENARIO3_OUTPUT_TotalNCPIAmountArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TotalNCPIAmountArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TotalNCPIAmountArray = ai.Round(genCtx.SCENARIO3_OUTPUT_TotalNCPIAmountArray, genCtx.ZERO_INTEGER);
                        genCtx.PolicyACBArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.PolicyACBArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  PolicyACBArray Dimension = ai.ToDimension(0)
                        genCtx.PolicyACBArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "ACBArrayKey");
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_ACBArray, ai.GetMinLength(genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_ACBArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_ACBArray[indexer] = new double?(ai.Round(genCtx.PolicyACBArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_CDAArray, ai.GetMinLength(genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray, genCtx.PolicyACBArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_CDAArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_CDAArray[indexer] = new double?(ai.MaxOf(genCtx.ZERO_DECIMAL, genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.PolicyACBArray[indexer].Value));
                        }
                        genCtx.SCENARIO3_OUTPUT_CSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVArrayKey");
                        genCtx.SCENARIO3_OUTPUT_CSVArray = ai.Round(genCtx.SCENARIO3_OUTPUT_CSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO3_OUTPUT_TaxableCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableCSVArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxableCSVArray = ai.Round(genCtx.SCENARIO3_OUTPUT_TaxableCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO3_OUTPUT_TaxOnCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnCSVArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxOnCSVArray = ai.Round(genCtx.SCENARIO3_OUTPUT_TaxOnCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO3_OUTPUT_AfterTaxCSVArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "AfterTaxCSVArrayKey");
                        genCtx.SCENARIO3_OUTPUT_AfterTaxCSVArray = ai.Round(genCtx.SCENARIO3_OUTPUT_AfterTaxCSVArray, genCtx.ZERO_INTEGER);
                        genCtx.SCENARIO3_OUTPUT_CSVIncreaseArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "CSVIncreaseArrayKey");
                        genCtx.SCENARIO3_OUTPUT_CSVIncreaseArray = ai.Round(genCtx.SCENARIO3_OUTPUT_CSVIncreaseArray, genCtx.ZERO_INTEGER);
                        ai.Resize<double?>(ref genCtx.SCENARIO3_OUTPUT_TotalNAARArray, ai.GetMinLength(genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray, genCtx.SCENARIO3_OUTPUT_CSVArray));
                        for (int indexer = 0; indexer < genCtx.SCENARIO3_OUTPUT_TotalNAARArray.Count; indexer++)
                        {
                            genCtx.SCENARIO3_OUTPUT_TotalNAARArray[indexer] = new double?(ai.Round(genCtx.SCENARIO3_OUTPUT_TotalDeathBenefitArray[indexer].Value - genCtx.SCENARIO3_OUTPUT_CSVArray[indexer].Value, genCtx.ZERO_INTEGER));
                        }
                        genCtx.SCENARIO3_OUTPUT_TaxableDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxableDividendGainsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxOnDividendsArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDividendsArrayKey");
                        genCtx.SCENARIO3_OUTPUT_TaxOnDepositArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "TaxOnDepositArrayKey");
                        genCtx.SCENARIO3_OUTPUT_IRRDeathBenefitArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsDataCollection, "IRRDeathBenefitArrayKey");
                    }
                }
                // The per-client coverage, ADB and GIB dictionaries are read after the scenario
                // loop and stored whole. Each cast throws InvalidCastException if the stored entry
                // is not a Dictionary<string, object>.
                genCtx.AllClientsTotalCoverageByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsTotalCoverageByClientKey");
                genCtx.AllClientsADBAmountByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsADBAmountByClientKey");
                genCtx.AllClientsGIBAmountByClient = (Dictionary<string, object>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "AllClientsGIBAmountByClientKey");
                // The DOD interest output takes only the entry at ZERO_INTEGER of
                // DODInterestRateArray, read from the dividends input.
                genCtx.DODInterestRateArray = new List<double?>(ai.ToInt(genCtx.ZERO_INTEGER)); genCtx.DODInterestRateArray.AddRange(Enumerable.Repeat<double?>(genCtx.ZERO_DECIMAL, ai.ToInt(genCtx.ZERO_INTEGER))); //  DODInterestRateArray Dimension = ai.ToDimension(0)
                genCtx.DODInterestRateArray = (List<double?>)ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "DODInterestRateArrayKey");
                genCtx.OUTPUT_DODInterestRate = ai.ToDouble(ai.ItemAtIndex(genCtx.DODInterestRateArray, genCtx.ZERO_INTEGER));
                // The WDLoan flag reaches text through a boolean field and ToText, in the same way
                // as the lapse flags.
                genCtx.FlagWDLoanIllustrated_Boolean = ai.ToBool(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "FlagWDLoanIllustratedKey"));
                genCtx.OUTPUT_FlagWDLoanIllustrated = ai.ToText(genCtx.FlagWDLoanIllustrated_Boolean);
                genCtx.OUTPUT_WDLoanFirstYearPrimary = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "WDLoanFirstYearPrimaryKey"));
                genCtx.OUTPUT_WDLoanLastYearPrimary = ai.ToInt(ai.ItemAtIndex(genCtx.PremiumsDataCollection, "WDLoanLastYearPrimaryKey"));
                // The first and last WDLoan ages are the joint age plus the first and last years.
                // A joint age of 45 with years 10 and 25 gives ages 55 and 70.
                genCtx.PolicyEffIssueAge = genCtx.JointAge;
                genCtx.OUTPUT_WDLoanFirstAgePrimary = genCtx.PolicyEffIssueAge + genCtx.OUTPUT_WDLoanFirstYearPrimary;
                genCtx.OUTPUT_WDLoanLastAgePrimary = genCtx.PolicyEffIssueAge + genCtx.OUTPUT_WDLoanLastYearPrimary;
                // The commission premium lists start as copies of the total base and total benefit
                // premium lists. These are separate fields from OUTPUT_BaseCommissionArray and
                // OUTPUT_BenefitCommissionArray read further down, and they are not reset at the
                // top of Process.
                ai.Resize<double?>(ref genCtx.OUTPUT_BaseCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBasePremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_BaseCommissionPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_BaseCommissionPremiumArray[indexer] = new double?(genCtx.OUTPUT_TotalBasePremiumArray[indexer].Value);
                }
                ai.Resize<double?>(ref genCtx.OUTPUT_BenefitCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBenefitPremiumArray));
                for (int indexer = 0; indexer < genCtx.OUTPUT_BenefitCommissionPremiumArray.Count; indexer++)
                {
                    genCtx.OUTPUT_BenefitCommissionPremiumArray[indexer] = new double?(genCtx.OUTPUT_TotalBenefitPremiumArray[indexer].Value);
                }
                // In monthly mode both commission premium lists are rebuilt as twelve times the
                // monthly premiums, so 95.00 gives 1140.00. They therefore hold yearly figures in
                // either mode, while the premium lists they come from stay monthly.
                if (genCtx.PremiumFrequency == genCtx.MONTHLY_MODE_CODE)
                {
                    ai.Resize<double?>(ref genCtx.OUTPUT_BaseCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBasePremiumArray));
                    for (int indexer = 0; indexer < genCtx.OUTPUT_BaseCommissionPremiumArray.Count; indexer++)
                    {
                        genCtx.OUTPUT_BaseCommissionPremiumArray[indexer] = new double?(12d * genCtx.OUTPUT_TotalBasePremiumArray[indexer].Value);
                    }
                    ai.Resize<double?>(ref genCtx.OUTPUT_BenefitCommissionPremiumArray, ai.GetMinLength(genCtx.OUTPUT_TotalBenefitPremiumArray));
                    for (int indexer = 0; indexer < genCtx.OUTPUT_BenefitCommissionPremiumArray.Count; indexer++)
                    {
                        genCtx.OUTPUT_BenefitCommissionPremiumArray[indexer] = new double?(12d * genCtx.OUTPUT_TotalBenefitPremiumArray[indexer].Value);
                    }
                }

                // OUTPUT_TotalFirstPayment is the total premium entry at ZERO_INTEGER, read after
                // the scenario loop. It therefore includes any plus payment added by
                // triggered-anchor scenarios: 1200 plus a triggered 300 gives 1500.
                genCtx.FirstTotalPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.OUTPUT_TotalPremiumArray, genCtx.ZERO_INTEGER));
                genCtx.FirstPlusPremium = ai.ToDouble(ai.ItemAtIndex(genCtx.PlusPaymentArray, genCtx.ZERO_INTEGER));
                genCtx.OUTPUT_TotalFirstPayment = genCtx.FirstTotalPremium;
                // The commission and compensation lists are copied from the premiums data as
                // stored. The first-year override rate comes from the dividends input dictionary
                // instead.
                genCtx.OUTPUT_BaseCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BaseCommissionArrayKey");
                genCtx.OUTPUT_BenefitCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "BenefitCommissionArrayKey");
                genCtx.OUTPUT_PlusPremiumCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "PlusPremiumCommissionArrayKey");
                genCtx.OUTPUT_TotalCommissionArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalCommissionArrayKey");
                genCtx.OUTPUT_FirstYearCommissionOverrideRate = ai.ToDouble(ai.ItemAtIndex(genCtx.DividendsInputDataCollection, "CommissionOverrideRateKey"));
                genCtx.OUTPUT_TotalPolicyCompensationArray = (List<double?>)ai.ItemAtIndex(genCtx.PremiumsDataCollection, "TotalPolicyCompensationArrayKey");
            }

        }//  Main process
    }//  CopyBook WLIllustrationGetOutputData
}//  End of namespace
