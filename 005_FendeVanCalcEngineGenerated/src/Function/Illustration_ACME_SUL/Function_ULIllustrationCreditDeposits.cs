/*
 * Credits one illustration month's deposits. It reads the month index, the per-month deposit
 * arrays and the running balances from ScenarioDataCollection. It builds the month's planned
 * deposit and splits it between the fund and the service account against a remaining deposit
 * limit. It then writes the updated balances back under the same keys. When the calendar value at
 * the current month equals the one at index 0, the limit is reset and the whole service account
 * balance is folded into that month's deposit before the split. SolveForDataCollection is only
 * read, and only when the target-solve trigger is 1.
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
public static class Function_ULIllustrationCreditDeposits
{

 /// <summary>
 /// Resolved once from the Ninject kernel when the class is first used and shared by every call;
 /// all lookups, conversions, rounding and write-backs below go through it.
 /// </summary>
 private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    /// <summary>
    /// Changes ScenarioDataCollection in place and returns that same dictionary, so the caller sees
    /// the new balances through either reference; illusCtx is not read.
    /// </summary>
    public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> SolveForDataCollection, Dictionary<string, object> ScenarioDataCollection)
    {
   // Fixed codes that the branches below compare as strings, so a solve type or modality matches
   // only on exact text, and "1" is not equal to "01".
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
   // The empty list is only a placeholder, and the next line replaces it with the stored list;
   // that cast throws if the stored object is not a List<int?>.
   var calendarMonthArray = new List<int?>(AsHelper.ToInt(0)); calendarMonthArray.AddRange(Enumerable.Repeat((int?)0, AsHelper.ToInt(0)));
   calendarMonthArray=(List<int?>)AsHelper.ItemAtIndex(ScenarioDataCollection,"CalendarMonthArrayKey");
   var CurrentCalendarMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(calendarMonthArray,MonthCounter));
   // Value at index 0 is the reference, and each month whose calendar value equals it takes the
   // year-start branches below.
   var PQYear = AsHelper.ToInt(AsHelper.ItemAtIndex(calendarMonthArray,zero));
   var InputArraysCollection = new Dictionary<string, object>();
   InputArraysCollection=(Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey");
   var lumpSumDeposit = new List<double?>(AsHelper.ToInt(0)); lumpSumDeposit.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
   lumpSumDeposit=(List<double?>)AsHelper.ItemAtIndex(InputArraysCollection,"LumpSumDepositAmountArrayKey");
   var scheduledDepositsAmountArray = new List<double?>(AsHelper.ToInt(0)); scheduledDepositsAmountArray.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
   scheduledDepositsAmountArray=(List<double?>)AsHelper.ItemAtIndex(InputArraysCollection,"ScheduledDepositsAmountArrayKey");
   var SolveForTargetTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(InputArraysCollection,"SolveForTargetTriggerKey"));
   var SolveForPITTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(InputArraysCollection,"SolveForPITTriggerKey"));
   var SA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"ServiceAccountKey"));
   var remainingDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"RemainingMaxDepositKey"));
// At year start the limit becomes the larger of the maximum and the yearly minimum, so with a
// maximum of 5000 and a minimum of 6000 it is 6000.
if(CurrentCalendarMonth==PQYear)
{
var maximumYearlyDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"MaxDepositKey"));
var yearlyMin = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyMinDepositKey"));
remainingDeposit=AsHelper.MaxOf(maximumYearlyDeposit,yearlyMin);
}
var premiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"PremiumTaxRateKey"));
var premiumTax = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"PremiumTaxKey"));
var FV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"FundValueKey"));
var yearlyPlanned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyPlannedDepositKey"));
var yearlyDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyTotalDepositKey"));
var yearlySA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyServiceAccountDepositKey"));
var fromPremiumtoSA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"TotalTransferToServiceAccountKey"));
var yearlyFV = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyFundValueDepositKey"));
var lumpSumDepositPT = AsHelper.ToDouble(AsHelper.ItemAtIndex(lumpSumDeposit,MonthCounter));
var scheduledDepositsAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(scheduledDepositsAmountArray,MonthCounter));
// The base planned deposit is this month's lump sum plus this month's scheduled amount.
var plannedDeposit = lumpSumDepositPT+scheduledDepositsAmount;
if(SolveForTargetTrigger==one_closed)
{
var FromSolveFor = Convert.ToString("");
FromSolveFor=Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,"TargetSolveTypeKey"));
var FromSolveForSubType = Convert.ToString("");
FromSolveForSubType=Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection,"TargetSolveSubTypeKey"));
// Target solve types 131, 137, 341 and 301 add their own scheduled amounts, and so does type 340
// with subtype 3401 or 3403; subtype 3402 and every other type leave the planned deposit
// unchanged.
var asYearlySolve =FALSE;
if(FromSolveFor==payee||FromSolveFor==policyValuePayout)
{
asYearlySolve=TRUE;
}
if(FromSolveFor==premiumWaiverMaxTargetPremiumPerMil||FromSolveFor==minTarget)
{
asYearlySolve=TRUE;
}
if(FromSolveFor==maxTarget&&(FromSolveForSubType==premiumWaiverMaxTargetPremiumLevel||FromSolveForSubType==premiumWaiverMaxTargetPremiumIncreasing))
{
asYearlySolve=TRUE;
}
if(asYearlySolve==TRUE)
{
var scheduledDepositsAmountForSolve = new List<double?>(AsHelper.ToInt(0)); scheduledDepositsAmountForSolve.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(0)));
scheduledDepositsAmountForSolve=(List<double?>)AsHelper.ItemAtIndex(InputArraysCollection,"ScheduledDepositsAmountForSolveArrayKey");
var scheduledDepositsAmountSolve = AsHelper.ToDouble(AsHelper.ItemAtIndex(scheduledDepositsAmountForSolve,MonthCounter));
// The solve amount is added on top of the base deposit rather than replacing it.
plannedDeposit=plannedDeposit+scheduledDepositsAmountSolve;
}
}
if(SolveForPITTrigger==one_closed)
{
// The PIT solve type is looked up per month, while the modality is read as a single value from the
// collection.
var piTSolveType = new List<string>(AsHelper.ToInt(0)); piTSolveType.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
piTSolveType=(List<string>)AsHelper.ItemAtIndex(InputArraysCollection,"PITSolveTypeArrayKey");
var FromSolveForPIT = Convert.ToString("");
FromSolveForPIT=Convert.ToString(AsHelper.ItemAtIndex(piTSolveType,MonthCounter));
var FromModalityPIT = Convert.ToString("");
FromModalityPIT=Convert.ToString(AsHelper.ItemAtIndex(InputArraysCollection,"PITSolveModalityKey"));
// Stays 0 when no type and modality pair matches, so the max below then only lifts a negative
// planned deposit to 0.
var minimum =zeroDouble;
if(FromSolveForPIT==premiumWaiverPerMil)
{
if(FromModalityPIT==oneTimeBased)
{
minimum=AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyMinDepositKey"));;
}
if(FromModalityPIT==fourTimeBased)
{
minimum=AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"MonthlyMinDepositKey"));;
}

}
// Type 300 takes its floor from the yearly or monthly maximum deposit keys, so the planned deposit
// is raised to at least that maximum.
if(FromSolveForPIT==targetPremium)
{
if(FromModalityPIT==oneTimeBased)
{
minimum=AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyMaxDepositKey"));;
}
if(FromModalityPIT==fourTimeBased)
{
minimum=AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"MonthlyMaxDepositKey"));;
}
}

// Acts only as a floor: a planned deposit above the chosen amount is kept as it is.
plannedDeposit=AsHelper.MaxOf(plannedDeposit,minimum);
}
// Yearly totals only accumulate in this method; nothing here resets them.
yearlyPlanned=AsHelper.ToDouble(yearlyPlanned+plannedDeposit);
var newDeposit=plannedDeposit;
var tempSA=zeroDouble;
// At year start the whole service account balance is swept into the deposit and set to zero, so it
// is split again against the fresh limit together with the new money.
if(CurrentCalendarMonth==PQYear)
{
newDeposit=AsHelper.ToDouble(newDeposit+SA);
tempSA=SA;
SA=0;
}
yearlyDeposit=AsHelper.ToDouble(yearlyDeposit+newDeposit);
// Only the part above the remaining limit goes to the service account, rounded to cents; when the
// deposit is at or below the limit this is 0.
var toSA = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(0,newDeposit-remainingDeposit),2));
SA=AsHelper.ToDouble(SA+toSA);
yearlySA=AsHelper.ToDouble(yearlySA+toSA);
fromPremiumtoSA=AsHelper.ToDouble(fromPremiumtoSA+toSA);
// The swept balance is subtracted so that only premium newly sent to the service account counts:
// with 200 swept, a 1500 deposit and a limit of 1000, toSA is 700 and the net transfer is +500.
if(CurrentCalendarMonth==PQYear)
{
fromPremiumtoSA=fromPremiumtoSA-tempSA;
}
// The fund receives what stays under the limit; in the same example that is 1700 - 700 = 1000.
var fundDeposit = AsHelper.ToDouble(AsHelper.Round(newDeposit-toSA,2));
// Premium tax is charged on the fund portion only; at a 2% rate that is 20.00, so the fund value
// rises by 980.
var modalPremiumTax = AsHelper.ToDouble(AsHelper.Round(fundDeposit*premiumTaxRate,2));
premiumTax=premiumTax+modalPremiumTax;
FV=AsHelper.ToDouble(FV+fundDeposit-modalPremiumTax);
// The limit shrinks by the fund portion and never goes below 0; in the example it drops to 0, so
// further deposits before the next reset go wholly to the service account.
remainingDeposit=AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(0,remainingDeposit-fundDeposit),2));
yearlyFV=AsHelper.ToDouble(yearlyFV+fundDeposit);

 // Running balances are written back under the keys they were read from, and the month's own
 // amounts (planned, total, service account deposit, fund deposit, modal premium tax) go under
 // keys not read in this method.
 AsHelper.CollectionSetValue(ScenarioDataCollection, "PlannedDepositKey", plannedDeposit);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyPlannedDepositKey", yearlyPlanned);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalDepositKey", newDeposit);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyTotalDepositKey", yearlyDeposit);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountDepositKey", toSA);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "ServiceAccountKey", SA);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyServiceAccountDepositKey", yearlySA);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", fromPremiumtoSA);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueDepositKey", fundDeposit);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "ModalPremiumTaxKey", modalPremiumTax);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "PremiumTaxKey", premiumTax);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "FundValueKey", FV);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "RemainingMaxDepositKey", remainingDeposit);
 AsHelper.CollectionSetValue(ScenarioDataCollection, "YearlyFundValueDepositKey", yearlyFV);
return ScenarioDataCollection;
    }
}
}
