/*
 * Credits one month of interest to two balances in turn, first the fund value and then the service
 * account. Each uses its own annual rate, taken for the current month index from a rate array in
 * ScenarioDataCollection. For each balance the annual rate becomes an equivalent monthly rate, and
 * interest is computed on the balance as stored. The new balance, the month's interest and a
 * yearly interest total are then written back. The two passes share only the month index, so
 * neither balance's interest depends on the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;



namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
public static class Function_ULIllustrationCreditInterest
{

 /// <summary>
 /// Resolved once from the Ninject kernel when the class is first used and shared by every call.
 /// </summary>
 private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    /// <summary>
    /// Changes ScenarioDataCollection in place and returns that same dictionary; illusCtx is not
    /// read.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
    {
   var bigInfinity = AsHelper.ToDouble(999999999999);
   var one = AsHelper.ToInt(1);
   var oneDouble = AsHelper.ToDouble(1);
   var zero = AsHelper.ToInt(0);
   var zeroDouble = AsHelper.ToDouble(0);
   var negOne = AsHelper.ToInt(-1);
   var negOneDouble = AsHelper.ToDouble(-1);
   var CHECKED = Convert.ToString("CHECKED");
   var UNCHECKED = Convert.ToString("UNCHECKED");
   var TRUE = AsHelper.ToBool(true);
   var FALSE = AsHelper.ToBool(false);
   var CHECK = Convert.ToString("01");
   var UNCHECK = Convert.ToString("00");
   var one_closed = AsHelper.ToInt(1);
   var zero_closed = AsHelper.ToInt(0);
   var NA_closed = Convert.ToString("NA");
   var pi_closed = AsHelper.ToDouble(3.141592);
   var two_closed = AsHelper.ToInt(2);
   var productProjectionOption = Convert.ToString("01");
   var atIssueView = Convert.ToString("02");
   var projectionViewBased = Convert.ToString("01");
   var actualViewBased = Convert.ToString("02");
   var annualModalFactor = Convert.ToString("01");
   var monthlyModalFactor = Convert.ToString("03");
   var oneTimeBased = Convert.ToString("01");
   var fourTimeBased = Convert.ToString("12");
   var Term10 = Convert.ToString("T10");
   var Term10RPB = Convert.ToString("T10RPB");
   var Term15 = Convert.ToString("T15");
   var Term20 = Convert.ToString("T20");
   var Term30 = Convert.ToString("T30");
   var individualLife = Convert.ToString("01");
   var group = Convert.ToString("02");
   var jointLife = Convert.ToString("03");
   var product = Convert.ToString("01");
   var individualProduct = Convert.ToString("03");
   var groupProduct = Convert.ToString("02");
   var all = Convert.ToString("04");
   var individualLifeExtensiveTable = Convert.ToString("37");
   var universalLifeEnhancedRMC = Convert.ToString("01");
   var universalLife = Convert.ToString("35");
   var elementsInsuranceFormulaCategory = Convert.ToString("20");
   var deathBenefitMMC = Convert.ToString("07");
   var zeroD = Convert.ToString("00");
   var alternateDeathBenefitInterestRate = Convert.ToString("01");
   var alternateDeathBenefitRate = Convert.ToString("02");
   var initialPeriod = Convert.ToString("01");
   var zeroPeriod = Convert.ToString("02");
   var suppLifeTerm = Convert.ToString("00");
   var elementsInsurance = Convert.ToString("11");
   var elementsInsuranceRider = Convert.ToString("10");
   var termRider = Convert.ToString("79");
   var perAmount = Convert.ToString("01");
   var perUnit = Convert.ToString("04");
   var premiumWaiverLumpSum = Convert.ToString("71");
   var premiumWaiver = Convert.ToString("34");
   var level = Convert.ToString("01");
   var decreasing = Convert.ToString("02");
   var increasing = Convert.ToString("03");
   var levelThenDecreasing = Convert.ToString("04");
   var linearStep = Convert.ToString("01");
   var real = Convert.ToString("02");
   var premiumWaiverPerMil = Convert.ToString("34");
   var targetPremium = Convert.ToString("300");
   var premiumWaiverMaxTargetPremiumPerMil = Convert.ToString("341");
   var minTarget = Convert.ToString("301");
   var maxTarget = Convert.ToString("340");
   var premiumWaiverMinMaxTargetPremium = Convert.ToString("701");
   var minMaxTarget = Convert.ToString("700");
   var premiumWaiverMaxTargetPremiumLevel = Convert.ToString("3401");
   var premiumWaiverMaxTargetPremiumDecreasing = Convert.ToString("3402");
   var premiumWaiverMaxTargetPremiumIncreasing = Convert.ToString("3403");
   var payee = Convert.ToString("131");
   var policyValuePayout = Convert.ToString("137");
   var outstandingLoanVariable = Convert.ToString("520");
   var outstandingLoanFixed = Convert.ToString("530");
   var premiumWaiverBenefitAmount = Convert.ToString("700");
   var monthlyHoldingCharge = Convert.ToString("701");
   var insured = Convert.ToString("01");
   var spouse = Convert.ToString("02");
   var male = Convert.ToString("01");
   var female = Convert.ToString("02");
   var neither = Convert.ToString("03");
   var basicRate = Convert.ToString("01");
   var substandardClassRating = Convert.ToString("02");
   var standard = Convert.ToString("01");
   var preferred = Convert.ToString("02");
   var preferredPlus = Convert.ToString("03");
   var preferredRecurrent = Convert.ToString("04");
   var preferredRecurrentPlus = Convert.ToString("05");
   var solveForMin = Convert.ToString("01");
   var solveForMax = Convert.ToString("02");
   var solveForTarget = Convert.ToString("03");
   var solveForMinMaxTarget = Convert.ToString("04");
   var solveForMaxLumpSumPayment = Convert.ToString("22");
   var solveForLumpSumTransferToFund = Convert.ToString("34");
   var customFund1 = Convert.ToString("75");
   var customFund2 = Convert.ToString("76");
   var customFund3 = Convert.ToString("77");
   var customFund4 = Convert.ToString("78");
   var policyFormMonthly = Convert.ToString("08");
   var trendTypeLinear = Convert.ToString("80");
   var annual = Convert.ToString("01");
   var monthly = Convert.ToString("02");
   var three = AsHelper.ToInt(3);
   var oneD = AsHelper.ToInt(1);
   var two = AsHelper.ToInt(2);
   //Main Code Starts
   var MonthCounter = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationMonthKey"));
   // The empty list is a placeholder that the next line replaces; the cast throws if the stored
   // rate array is not a List<double?>.
   var fundValueInterestRateArray = new List<double?>(AsHelper.ToInt(0)); fundValueInterestRateArray.AddRange(Enumerable.Repeat((double?)zeroDouble, AsHelper.ToInt(0)));
   fundValueInterestRateArray=(List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection,"FundValueInterestRateArrayKey");
   // Annual effective rate for this month, for example 0.04 for 4%.
   var FVInterestRate =AsHelper.ToDouble(AsHelper.ItemAtIndex(fundValueInterestRateArray,MonthCounter));
   // Converts the annual rate to the compound-equivalent monthly rate, rounded to 8 places: 0.04
   // gives 1.04^(1/12) - 1 ≈ 0.00327374, so twelve monthly credits compound back to about 4%
   // rather than crediting 0.04/12 each month.
   var monthlyRateFV = AsHelper.ToDouble(AsHelper.Round(AsHelper.Pow(oneDouble+FVInterestRate,oneDouble/12)-oneDouble,8));
   var FVInterestBeforeCreditAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"FundValueKey"));
   // Interest uses the balance before this credit and is rounded to cents: 10000 × 0.00327374 =
   // 32.7374, credited as 32.74; a negative balance gives negative interest.
   var FVInterestEarned = AsHelper.ToDouble(AsHelper.Round(FVInterestBeforeCreditAccount*monthlyRateFV,2));
   var YearlyFVInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyFundValueInterestEarnedKey"));
   // The yearly total only accumulates in this method; nothing here resets it.
   YearlyFVInterestEarned=AsHelper.ToDouble(AsHelper.Round(YearlyFVInterestEarned+FVInterestEarned,2));
   FVInterestBeforeCreditAccount=AsHelper.ToDouble(AsHelper.Round(FVInterestBeforeCreditAccount+FVInterestEarned,2));
    // The fund value is written back before the service account pass starts, and that pass reads
    // only its own keys.
    AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", FVInterestBeforeCreditAccount);
    AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueInterestEarnedKey", FVInterestEarned);
    AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueInterestEarnedKey", YearlyFVInterestEarned);
   var servicingAccountInterestRateArray = new List<double?>(AsHelper.ToInt(0)); servicingAccountInterestRateArray.AddRange(Enumerable.Repeat((double?)zeroDouble, AsHelper.ToInt(0)));
   servicingAccountInterestRateArray=(List<double?>)AsHelper.ItemAtIndex(ScenarioDataCollection,"ServiceAccountInterestRateArrayKey");
   var SAInterestRate =AsHelper.ToDouble(AsHelper.ItemAtIndex(servicingAccountInterestRateArray,MonthCounter));
   // Same conversion for the service account rate; a rate of 0 gives a monthly rate of 0, so no
   // interest is credited.
   var monthlyRateSA = AsHelper.ToDouble(AsHelper.Round(AsHelper.Pow(oneDouble+SAInterestRate,oneDouble/12)-oneDouble,8));
   var SAInterestBeforeCreditAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"ServiceAccountKey"));
   // Interest is again computed on the stored balance and rounded to cents, so a balance of 0
   // earns nothing.
   var SAInterestEarned = AsHelper.ToDouble(AsHelper.Round(SAInterestBeforeCreditAccount*monthlyRateSA,2));
   var YearlySAInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyServiceAccountInterestEarnedKey"));
   YearlySAInterestEarned=AsHelper.ToDouble(AsHelper.Round(YearlySAInterestEarned+SAInterestEarned,2));
   SAInterestBeforeCreditAccount=AsHelper.ToDouble(AsHelper.Round(SAInterestBeforeCreditAccount+SAInterestEarned,2));
    // The credited service account balance, the month's interest and the yearly total replace
    // their earlier values in the collection.
    AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", SAInterestBeforeCreditAccount);
    AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountInterestEarnedKey", SAInterestEarned);
    AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountInterestEarnedKey", YearlySAInterestEarned);
return ScenarioDataCollection;
    }
}
}
