/*
 * Solves for a withdrawal or loan amount by trial, and does nothing when the input distribution
 * type is the NA marker. It first prepares a solve-for collection. It then runs up to 50 trials.
 * In each trial, Function_WLIllustrationGetTrialWDLoanAmount proposes an amount, and every
 * illustrated year is projected through the dividend calculators, then the withdrawal or loan
 * calculators, then the dividend-option calculators. Function_WLIllustrationGetTrialWDLoanResult
 * then judges the trial and may set an exit flag. Each callee returns a collection that replaces
 * the local reference, so each step sees the previous step's output and the call order matters.
 * After the trials, the trial amount is stored under SolvedWDLoanAmountKey in the returned
 * dividends collection.
 */
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
/// <summary>
/// Holds no state besides the shared helper field; all per-call state travels in the dictionaries
/// passed through Execute and handed back by the callees.
/// </summary>
public static class Function_WLIllustrationSolveWDLoans
{
  /// <summary>
  /// Resolved from the Ninject kernel once, when the static class is initialized, and then shared
  /// by every call to Execute, so the kernel needs an IAsHelper binding before this class is first
  /// touched.
  /// </summary>
  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  /// <summary>
  /// For an NA distribution type the return value is the dividends collection exactly as passed in.
  /// Otherwise it is whatever the last callee handed back, with SolvedWDLoanAmountKey set.
  /// DividendsInputDataCollection may be replaced during the trials, but that replacement stays
  /// local and is not returned. IllustrationBasisGUID is forwarded only to the PUA dividend
  /// calculation.
  /// </summary>
  public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection, string IllustrationBasisGUID)
  {
    double vINTERNAL_MaxExtPUAMaximum = 0;
    int vINTERNAL_DECDIVIDENDSSCALECOUNT = 0;
    double vINTERNAL_PowerFactorOne = 0;
    double vINTERNAL_PowerFactorZero = 0;
    int vINTERNAL_NullToZeroKey = 0;
    int vINTERNAL_NullToNegValueKey = 0;
    double vINTERNAL_NegativeValue = 0;
    String vINTERNAL_CheckBoxOn = String.Empty;
    String vINTERNAL_CheckBoxOff = String.Empty;
    Boolean vINTERNAL_VarTrue = false;
    Boolean vINTERNAL_VarFalse = false;
    String vINTERNAL_YES = String.Empty;
    String vINTERNAL_NO = String.Empty;
    int vINTERNAL_ONE = 0;
    int vINTERNAL_ZERO = 0;
    String vINTERNAL_NONE = String.Empty;
    double vINTERNAL_PICalcSchedule1 = 0;
    int vINTERNAL_ZEROONE = 0;
    String vINTERNAL_DividendIntervalYearlyKey = String.Empty;
    String vINTERNAL_DividendIntervalAnnualKey = String.Empty;
    String vINTERNAL_DistributionTypeCashOutKey = String.Empty;
    String vINTERNAL_DividendOptionRPBKey = String.Empty;
    String vINTERNAL_DividendOptionOneYPaySchKey = String.Empty;
    String vINTERNAL_DividendOptionTwentyPaySchKey = String.Empty;
    String vINTERNAL_DividendOptionThirtyPaySchKey = String.Empty;
    String vINTERNAL_CVStatusActive = String.Empty;
    String vINTERNAL_CVStatusPaidUp = String.Empty;
    String vINTERNAL_CVStatusEnd = String.Empty;
    String vINTERNAL_PolicyStatusOneDayActive = String.Empty;
    String vINTERNAL_PolicyStatusInforceActive = String.Empty;
    String vINTERNAL_PolicyStatusTerminated = String.Empty;
    String vINTERNAL_StatusCode02 = String.Empty;
    String vINTERNAL_StatusCode03 = String.Empty;
    String vINTERNAL_TypeCode01 = String.Empty;
    String vINTERNAL_TypeCode03 = String.Empty;
    String vINTERNAL_TypeCode02 = String.Empty;
    String vINTERNAL_TypeCode04 = String.Empty;
    String vINTERNAL_TypeCode00 = String.Empty;
    int vINTERNAL_MaxPUAPercentage = 0;
    int vINTERNAL_RPBWaiverOfPremium = 0;
    int vINTERNAL_MaxWDLoanPercentage = 0;
    int vINTERNAL_MaxWDLoanPercentageRPB = 0;
    int vINTERNAL_MaxWDLoanPercentageNOLAPSENOLIEN = 0;
    int vINTERNAL_MaxDepositPercentage = 0;
    int vINTERNAL_MaxWithdrawalPercentage = 0;
    int vINTERNAL_MaxWithdrawalPercentageOptionC = 0;
    int vINTERNAL_MaxWithdrawalPercentageRPB = 0;
    int vINTERNAL_MaxWithdrawalPercentageRPBC = 0;
    int vINTERNAL_MaxEnhancePercentage = 0;
    int vINTERNAL_MaxPUAPercentageAYP = 0;
    int vINTERNAL_MaxDepositPercentageAYP = 0;
    int vINTERNAL_MaxWDLoanPercentageAYP = 0;
    int vINTERNAL_MaxWDLoanPercentageRPBAYP = 0;
    int vINTERNAL_MaxWDLoanPercentageNOLAPSENOLIENAYP = 0;
    double vINTERNAL_InterestRateScaleMultiplier = 0;
    int vINTERNAL_DivScaleValueTwoIndexLookup = 0;
    double vINTERNAL_Scale11_88Increase = 0;
    String vINTERNAL_ScaleFile = String.Empty;
    String vINTERNAL_ValidityFlag = String.Empty;
    String vINTERNAL_UPLCalcPhase = String.Empty;
    String vINTERNAL_OPT_A = String.Empty;
    String vINTERNAL_OPT_B = String.Empty;
    String vINTERNAL_OPT_C = String.Empty;
    String vINTERNAL_OPT_D = String.Empty;
    String vINTERNAL_OPT_1618 = String.Empty;
    String vINTERNAL_OPT_0xx_6 = String.Empty;
    String vINTERNAL_OPT_0xx_7 = String.Empty;
    String vINTERNAL_OPT_0xx_8 = String.Empty;
    String vINTERNAL_OPT_0xx_9 = String.Empty;
    String vINTERNAL_ZERODISTRIBTYPE = String.Empty;
    String vINTERNAL_PlanCode71 = String.Empty;
    String vINTERNAL_PlanCode34 = String.Empty;
    String vINTERNAL_PremiumModeOne = String.Empty;
    String vINTERNAL_PremiumModeTwo = String.Empty;
    String vINTERNAL_PremiumModeThree = String.Empty;
    String vINTERNAL_PremiumModeFour = String.Empty;
    String vINTERNAL_RiderCode04 = String.Empty;
    String vINTERNAL_RiderCode22 = String.Empty;
    String vINTERNAL_RiderCode34 = String.Empty;
    String vINTERNAL_RiderCode75 = String.Empty;
    String vINTERNAL_RiderCode76 = String.Empty;
    String vINTERNAL_RiderCode77 = String.Empty;
    String vINTERNAL_RiderCode78 = String.Empty;
    String vINTERNAL_RiderCode08 = String.Empty;
    String vINTERNAL_RiderCode80 = String.Empty;
    String vINTERNAL_RiderCode71 = String.Empty;
    double vINTERNAL_OneHundredPercent = 0;
    String vINTERNAL_IllustrationBasisOne = String.Empty;
    String vINTERNAL_IllustrationBasisTwo = String.Empty;
    String vINTERNAL_IllustrationBasisThree = String.Empty;
    String vINTERNAL_SolveTypeOne = String.Empty;
    String vINTERNAL_SolveTypeTwo = String.Empty;
    String vINTERNAL_SolveTypeThree = String.Empty;
    String vINTERNAL_SolveTypeFour = String.Empty;
    String vINTERNAL_SolveTypeFive = String.Empty;
    String vINTERNAL_DistributionTypeWithdrawalKey = String.Empty;
    String vINTERNAL_DistributionTypeLoanKey = String.Empty;
    String vINTERNAL_DistributionTypeWithdrawalSolveKey = String.Empty;
    String vINTERNAL_DistributionTypeLoanSolveKey = String.Empty;
    String vINTERNAL_DividendOptionCashCode = String.Empty;
    String vINTERNAL_DividendOptionPUACode = String.Empty;
    String vINTERNAL_DividendOptionPremiumReductionCode = String.Empty;
    String vINTERNAL_DividendOptionDepositCode = String.Empty;
    String vINTERNAL_DividendOptionEnhanceCode = String.Empty;
    String vINTERNAL_OptionCode06 = String.Empty;
    String vINTERNAL_OptionCode07 = String.Empty;
    String vINTERNAL_OptionCode08 = String.Empty;
    String vINTERNAL_OptionCode09 = String.Empty;
    String vCALC_DistributionTypeKey = String.Empty;
    int vCALC_TrialSolveForLoopMaximum = 0;
    int vCALC_YearsToCalculate = 0;
    List<String> vCALC_DividendOptionArray = new List<String>();
    int vCALC_AnchorBasisTemp = 0;
    Dictionary<String, object> vSolveForDataCollection = new Dictionary<String, object>();
    String vSolveTypeKeyinSolveForDatCollection = String.Empty;
    Dictionary<String, object> vTrialInputDataCollection = new Dictionary<String, object>();
    Dictionary<String, object> vFunctionResult = new Dictionary<String, object>();
    List<Nullable<double>> vCALC_TotalPremiumArray = new List<double?>();
    double vCALC_MaximumEnhancement = 0;
    double vCALC_RequestedEnhancementAmount = 0;
    double vCALC_CrossoverPUA = 0;
    int vInterationCounter = 0;
    int vCALC_TrialCounter = 0;
    int vCALC_YearIndex = 0;
    Boolean INTERNAL_ExitCheckLapseFlag = false;
    String vCALC_DividendOption = String.Empty;
    Boolean vCALC_ExitSolveForLoop = false;
    double vCALC_TrialWDLoanAmount = 0;

    // Fixed codes and limits. Of these, only some are compared or written below: the NA marker,
    // the true and false values, the zero value, the loan and withdrawal distribution keys, and
    // the five dividend option codes.
    vINTERNAL_MaxExtPUAMaximum = AsHelper.ToDouble(999999999999);
    vINTERNAL_DECDIVIDENDSSCALECOUNT = AsHelper.ToInt(1);
    vINTERNAL_PowerFactorOne = AsHelper.ToDouble(1);
    vINTERNAL_PowerFactorZero = AsHelper.ToDouble(0);
    vINTERNAL_NullToZeroKey = AsHelper.ToInt(0);
    vINTERNAL_NullToNegValueKey = AsHelper.ToInt(-1);
    vINTERNAL_NegativeValue = AsHelper.ToDouble(-1d);
    vINTERNAL_CheckBoxOn = Convert.ToString("CHECKED");
    vINTERNAL_CheckBoxOff = Convert.ToString("UNCHECKED");
    vINTERNAL_VarTrue = AsHelper.ToBool(true);
    vINTERNAL_VarFalse = AsHelper.ToBool(false);
    vINTERNAL_YES = Convert.ToString("01");
    vINTERNAL_NO = Convert.ToString("00");
    vINTERNAL_ONE = AsHelper.ToInt(1);
    vINTERNAL_ZERO = AsHelper.ToInt(0);
    vINTERNAL_NONE = Convert.ToString("NA");
    vINTERNAL_PICalcSchedule1 = AsHelper.ToDouble(3.141592);
    vINTERNAL_ZEROONE = AsHelper.ToInt(2);
    vINTERNAL_DividendIntervalYearlyKey = Convert.ToString("01");
    vINTERNAL_DividendIntervalAnnualKey = Convert.ToString("02");
    vINTERNAL_DistributionTypeCashOutKey = Convert.ToString("01");
    vINTERNAL_DividendOptionRPBKey = Convert.ToString("03");
    vINTERNAL_DividendOptionOneYPaySchKey = Convert.ToString("01");
    vINTERNAL_DividendOptionTwentyPaySchKey = Convert.ToString("12");
    vINTERNAL_DividendOptionThirtyPaySchKey = Convert.ToString("99");
    vINTERNAL_CVStatusActive = Convert.ToString("T10");
    vINTERNAL_CVStatusPaidUp = Convert.ToString("T10RPB");
    vINTERNAL_CVStatusEnd = Convert.ToString("T15");
    vINTERNAL_PolicyStatusOneDayActive = Convert.ToString("T20");
    vINTERNAL_PolicyStatusInforceActive = Convert.ToString("T30");
    vINTERNAL_PolicyStatusTerminated = Convert.ToString("01");
    vINTERNAL_StatusCode02 = Convert.ToString("02");
    vINTERNAL_StatusCode03 = Convert.ToString("03");
    vINTERNAL_TypeCode01 = Convert.ToString("01");
    vINTERNAL_TypeCode03 = Convert.ToString("03");
    vINTERNAL_TypeCode02 = Convert.ToString("02");
    vINTERNAL_TypeCode04 = Convert.ToString("04");
    vINTERNAL_TypeCode00 = Convert.ToString("00");
    vINTERNAL_MaxPUAPercentage = AsHelper.ToInt(100);
    vINTERNAL_RPBWaiverOfPremium = AsHelper.ToInt(85);
    vINTERNAL_MaxWDLoanPercentage = AsHelper.ToInt(70);
    vINTERNAL_MaxWDLoanPercentageRPB = AsHelper.ToInt(70);
    vINTERNAL_MaxWDLoanPercentageNOLAPSENOLIEN = AsHelper.ToInt(20);
    vINTERNAL_MaxDepositPercentage = AsHelper.ToInt(55);
    vINTERNAL_MaxWithdrawalPercentage = AsHelper.ToInt(10);
    vINTERNAL_MaxWithdrawalPercentageOptionC = AsHelper.ToInt(60);
    vINTERNAL_MaxWithdrawalPercentageRPB = AsHelper.ToInt(60);
    vINTERNAL_MaxWithdrawalPercentageRPBC = AsHelper.ToInt(70);
    vINTERNAL_MaxEnhancePercentage = AsHelper.ToInt(70);
    vINTERNAL_MaxPUAPercentageAYP = AsHelper.ToInt(25);
    vINTERNAL_MaxDepositPercentageAYP = AsHelper.ToInt(17);
    vINTERNAL_MaxWDLoanPercentageAYP = AsHelper.ToInt(18);
    vINTERNAL_MaxWDLoanPercentageRPBAYP = AsHelper.ToInt(16);
    vINTERNAL_MaxWDLoanPercentageNOLAPSENOLIENAYP = AsHelper.ToInt(0);
    vINTERNAL_InterestRateScaleMultiplier = AsHelper.ToDouble(1.035);
    vINTERNAL_DivScaleValueTwoIndexLookup = AsHelper.ToInt(8);
    vINTERNAL_Scale11_88Increase = AsHelper.ToDouble(0.09);
    vINTERNAL_ScaleFile = Convert.ToString("37");
    vINTERNAL_ValidityFlag = Convert.ToString("01");
    vINTERNAL_UPLCalcPhase = Convert.ToString("35");
    vINTERNAL_OPT_A = Convert.ToString("20");
    vINTERNAL_OPT_B = Convert.ToString("07");
    vINTERNAL_OPT_C = Convert.ToString("00");
    vINTERNAL_OPT_D = Convert.ToString("01");
    vINTERNAL_OPT_1618 = Convert.ToString("02");
    vINTERNAL_OPT_0xx_6 = Convert.ToString("00");
    vINTERNAL_OPT_0xx_7 = Convert.ToString("01");
    vINTERNAL_OPT_0xx_8 = Convert.ToString("02");
    vINTERNAL_OPT_0xx_9 = Convert.ToString("00");
    vINTERNAL_ZERODISTRIBTYPE = Convert.ToString("04");
    vINTERNAL_PlanCode71 = Convert.ToString("71");
    vINTERNAL_PlanCode34 = Convert.ToString("34");
    vINTERNAL_PremiumModeOne = Convert.ToString("01");
    vINTERNAL_PremiumModeTwo = Convert.ToString("02");
    vINTERNAL_PremiumModeThree = Convert.ToString("03");
    vINTERNAL_PremiumModeFour = Convert.ToString("04");
    vINTERNAL_RiderCode04 = Convert.ToString("04");
    vINTERNAL_RiderCode22 = Convert.ToString("22");
    vINTERNAL_RiderCode34 = Convert.ToString("34");
    vINTERNAL_RiderCode75 = Convert.ToString("75");
    vINTERNAL_RiderCode76 = Convert.ToString("76");
    vINTERNAL_RiderCode77 = Convert.ToString("77");
    vINTERNAL_RiderCode78 = Convert.ToString("78");
    vINTERNAL_RiderCode08 = Convert.ToString("08");
    vINTERNAL_RiderCode80 = Convert.ToString("80");
    vINTERNAL_RiderCode71 = Convert.ToString("71");
    vINTERNAL_OneHundredPercent = AsHelper.ToDouble(100d);
    vINTERNAL_IllustrationBasisOne = Convert.ToString("01");
    vINTERNAL_IllustrationBasisTwo = Convert.ToString("02");
    vINTERNAL_IllustrationBasisThree = Convert.ToString("03");
    vINTERNAL_SolveTypeOne = Convert.ToString("01");
    vINTERNAL_SolveTypeTwo = Convert.ToString("02");
    vINTERNAL_SolveTypeThree = Convert.ToString("03");
    vINTERNAL_SolveTypeFour = Convert.ToString("04");
    vINTERNAL_SolveTypeFive = Convert.ToString("05");
    vINTERNAL_DistributionTypeWithdrawalKey = Convert.ToString("52");
    vINTERNAL_DistributionTypeLoanKey = Convert.ToString("53");
    vINTERNAL_DistributionTypeWithdrawalSolveKey = Convert.ToString("520");
    vINTERNAL_DistributionTypeLoanSolveKey = Convert.ToString("530");
    vINTERNAL_DividendOptionCashCode = Convert.ToString("161");
    vINTERNAL_DividendOptionPUACode = Convert.ToString("162");
    vINTERNAL_DividendOptionPremiumReductionCode = Convert.ToString("163");
    vINTERNAL_DividendOptionDepositCode = Convert.ToString("164");
    vINTERNAL_DividendOptionEnhanceCode = Convert.ToString("1618");
    vINTERNAL_OptionCode06 = Convert.ToString("06");
    vINTERNAL_OptionCode07 = Convert.ToString("07");
    vINTERNAL_OptionCode08 = Convert.ToString("08");
    vINTERNAL_OptionCode09 = Convert.ToString("09");
    // The distribution type drives everything after this. NA skips the whole solve. The plain and
    // solve withdrawal keys turn on the yearly maximum withdrawal step. The loan keys turn on the
    // maximum loan balance set-up and the yearly loan balance step. C# string equality is ordinal
    // and case-sensitive, so the stored value must match the code text exactly.
    vCALC_DistributionTypeKey = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection ,"DistributionTypeKey"));
    if (vCALC_DistributionTypeKey != vINTERNAL_NONE)
    {
      // Caps the number of trials. If no trial sets the exit flag, the loop ends after 50 trials
      // and whatever TrialAmountKey holds at that point is reported.
      vCALC_TrialSolveForLoopMaximum = AsHelper.ToInt(50);
      // Number of years projected in each trial. Zero or a negative value makes every trial skip
      // the yearly projection and go straight to result evaluation.
      vCALC_YearsToCalculate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection ,"YearsToIllustrateKey"));
      vCALC_DividendOptionArray = new List<String>(AsHelper.ToInt(0));
      vCALC_DividendOptionArray.AddRange(Enumerable.Repeat((String)(Convert.ToString(Convert.ToString("") )), AsHelper.ToInt(0)));
      // The list created on the two lines above is replaced here by the list stored in the input
      // collection. The direct cast throws InvalidCastException if the stored value is not a
      // List<String>. The year loop reads this list at indexes 0 through YearsToCalculate minus
      // one.
      vCALC_DividendOptionArray = (List<String>)(AsHelper.ItemAtIndex(DividendsInputDataCollection ,"DividendOptionArrayKey"));
      vCALC_AnchorBasisTemp = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection ,"AnchorBasisIndicatorKey"));
      if ((vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanKey) || (vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanSolveKey))
      {
        // For loan types, the maximum loan balance is worked out once, before any trial, and the
        // returned collection replaces the local one. This method does not call it again inside
        // the trials.
        DividendsDataCollection = Function_WLIllustrationCalcMaxLoanBalance.Execute( illusCtx, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
      }
      // This method sets the flag once before the trials and does not reset it between them,
      // unlike the keys cleared at the top of each trial.
      AsHelper.CollectionSetValue(DividendsDataCollection ,"AllowWithdrawalRejectionKey" , vINTERNAL_VarTrue);
      vSolveForDataCollection = new Dictionary<String, object>();
      AsHelper.CollectionSetValue(vSolveForDataCollection ,"SolveTypeKey" , vINTERNAL_NONE);
      vSolveTypeKeyinSolveForDatCollection = vINTERNAL_NONE;
      vTrialInputDataCollection = new Dictionary<String, object>();
      // Asks for a starting solve-for collection. The NA solve type is passed both as the argument
      // and inside a fresh collection, together with an empty trial input collection. Only the
      // SolveForDataCollectionKey entry of the result is kept.
      vFunctionResult = Function_WLIllustrationGetSolveForData.Execute( illusCtx, vSolveTypeKeyinSolveForDatCollection, vSolveForDataCollection, vTrialInputDataCollection);
      vSolveForDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"SolveForDataCollectionKey"));
      // The solve-for collection carries the values the trial functions receive: distribution
      // type, years to illustrate, the total premium array and the crossover amount computed
      // below.
      AsHelper.CollectionSetValue(vSolveForDataCollection ,"DistributionTypeKey" , vCALC_DistributionTypeKey);
      AsHelper.CollectionSetValue(vSolveForDataCollection ,"YearsToIllustrateKey" , vCALC_YearsToCalculate);
      vCALC_TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
      vCALC_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
      vCALC_TotalPremiumArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection ,"TotalPremiumArrayKey"));
      AsHelper.CollectionSetValue(vSolveForDataCollection ,"TotalPremiumArrayKey" , vCALC_TotalPremiumArray);
      vCALC_MaximumEnhancement = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection ,"MaximumEnhancementKey"));
      vCALC_RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection ,"RequestedEnhancementAmountKey"));
      // The crossover amount is AsHelper.MinOf applied to the maximum enhancement from the input
      // collection and the requested enhancement amount from the premiums collection. It is
      // computed once and shared by all trials.
      vCALC_CrossoverPUA = AsHelper.MinOf( vCALC_MaximumEnhancement, vCALC_RequestedEnhancementAmount);
      AsHelper.CollectionSetValue(vSolveForDataCollection ,"CrossoverPUAKey" , vCALC_CrossoverPUA);
      // Each pass is one trial. The loop stops early only when GetTrialWDLoanResult leaves
      // ExitSolveForLoopKey true in the solve-for collection.
      for (int i = 0; i < vCALC_TrialSolveForLoopMaximum; ++i )
      {
        // Both counters hold the zero-based trial number; only vInterationCounter is passed on to
        // the trial functions.
        vInterationCounter = i;
        vCALC_TrialCounter = vInterationCounter;
        // Resets these dividend keys before every trial, so values one trial left in them are not
        // seen by the next. TotalPUAKey and DividendOfDepositKey go to zero, the reject and lapse
        // flags go to false, and the lapse year goes to 101.
        AsHelper.CollectionSetValue(DividendsDataCollection ,"TotalPUAKey" , vINTERNAL_PowerFactorZero);
        AsHelper.CollectionSetValue(DividendsDataCollection ,"DividendOfDepositKey" , vINTERNAL_PowerFactorZero);
        AsHelper.CollectionSetValue(DividendsDataCollection ,"RejectFutureWithdrawalsKey" , vINTERNAL_VarFalse);
        AsHelper.CollectionSetValue(DividendsDataCollection ,"LapseFlagKey" , vINTERNAL_VarFalse);
        AsHelper.CollectionSetValue(DividendsDataCollection ,"LapseYearKey" , 101);
        // Proposes the amount for this trial number. All three collections it returns replace the
        // locals, so the yearly calculations below work on its updated input and dividend data.
        vFunctionResult = Function_WLIllustrationGetTrialWDLoanAmount.Execute( illusCtx, vInterationCounter, vSolveForDataCollection, DividendsInputDataCollection, DividendsDataCollection);
        vSolveForDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"SolveForDataCollectionKey"));
        DividendsInputDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"DividendsInputDataCollectionKey"));
        DividendsDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"DividendsDataCollectionKey"));
        // Projects year by year from index 0. Each step's returned dividends collection replaces
        // the local before the next step runs. Within a year the order is PUA dividends, total
        // dividends, the withdrawal or loan step, then the dividend option step.
        for (int j = 0; j < vCALC_YearsToCalculate; ++j )
        {
          vCALC_YearIndex = j;
          DividendsDataCollection = Function_WLIllustrationCalcPUADividends.Execute( illusCtx, DividendsInputDataCollection, DividendsDataCollection, IllustrationBasisGUID, vCALC_YearIndex);
          DividendsDataCollection = Function_WLIllustrationCalcTotalDividends.Execute( illusCtx, DividendsDataCollection, vCALC_YearIndex);
          if ((vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeWithdrawalKey) || (vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeWithdrawalSolveKey))
          {
            DividendsDataCollection = Function_WLIllustrationCalcMaxWithdrawal.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
          }
          // Only the loan types check for lapse, and they do so right after the loan balance for
          // the year is updated.
          if ((vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanKey) || (vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanSolveKey))
          {
            DividendsDataCollection = Function_WLIllustrationCalcLoanBalance.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
            INTERNAL_ExitCheckLapseFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(DividendsDataCollection ,"LapseFlagKey"));
            // A lapse ends only this trial's year loop, not the trial loop. The dividend option
            // step for the lapse year is skipped, and GetTrialWDLoanResult still evaluates the
            // trial.
            if (INTERNAL_ExitCheckLapseFlag == vINTERNAL_VarTrue)
            {
              break;
            }
          }
          // The five option codes are distinct strings, so at most one of the branches below runs
          // for a year. An option matching none of them runs no option step that year.
          vCALC_DividendOption = Convert.ToString(AsHelper.ItemAtIndex(vCALC_DividendOptionArray ,vCALC_YearIndex));
          if (vCALC_DividendOption == vINTERNAL_DividendOptionCashCode)
          {
            DividendsDataCollection = Function_WLIllustrationCalcDividendsCashOption.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
          }
          if (vCALC_DividendOption == vINTERNAL_DividendOptionPremiumReductionCode)
          {
            DividendsDataCollection = Function_WLIllustrationCalcDividendsPremiumRedOpt.Execute( illusCtx, vCALC_YearIndex, DividendsDataCollection, PremiumsDataCollection);
          }
          if (vCALC_DividendOption == vINTERNAL_DividendOptionDepositCode)
          {
            DividendsDataCollection = Function_WLIllustrationCalcDividendsDepositOption.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
          }
          if (vCALC_DividendOption == vINTERNAL_DividendOptionPUACode)
          {
            DividendsDataCollection = Function_WLIllustrationCalcDividendsPUAOption.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
          }
          if (vCALC_DividendOption == vINTERNAL_DividendOptionEnhanceCode)
          {
            DividendsDataCollection = Function_WLIllustrationCalcDividendsEnhanceOption.Execute( illusCtx, vCALC_YearIndex, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
          }
        }
        // Evaluates the finished trial together with its trial number. Its solve-for and dividends
        // collections replace the locals, while the dividends input collection from the trial step
        // is kept as it is.
        vFunctionResult = Function_WLIllustrationGetTrialWDLoanResult.Execute( illusCtx, vInterationCounter, vSolveForDataCollection, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
        vSolveForDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"SolveForDataCollectionKey"));
        DividendsDataCollection = (Dictionary<String, object>)(AsHelper.ItemAtIndex(vFunctionResult ,"DividendsDataCollectionKey"));
        // When the flag read back from the solve-for collection is true, no further trials run and
        // the current TrialAmountKey value becomes the result.
        vCALC_ExitSolveForLoop = AsHelper.ToBool(AsHelper.ItemAtIndex(vSolveForDataCollection ,"ExitSolveForLoopKey"));
        if (vCALC_ExitSolveForLoop == vINTERNAL_VarTrue)
        {
          break;
        }
      }
      // Whether the loop exited early or ran all 50 trials, TrialAmountKey is converted to double
      // and written into the dividends collection that is returned.
      vCALC_TrialWDLoanAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(vSolveForDataCollection ,"TrialAmountKey"));
      AsHelper.CollectionSetValue(DividendsDataCollection ,"SolvedWDLoanAmountKey" , vCALC_TrialWDLoanAmount);
    }
    // For the NA distribution type, this is the dividends collection the caller passed in,
    // untouched by this method.
    return  DividendsDataCollection;
  }
}
}
