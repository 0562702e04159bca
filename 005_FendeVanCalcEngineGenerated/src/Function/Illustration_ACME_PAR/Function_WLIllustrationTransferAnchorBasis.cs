/*
 * Prepares anchor-basis inputs by changing the passed collections in place. It multiplies each
 * plus payment by the matching premium trigger and writes the products back over the plus payment
 * array. For withdrawal types it fills requested and anchor withdrawal arrays from the policy
 * withdrawals; for loan types it fills a requested loans array from the policy loans. The changed
 * premiums and dividends input collections are also returned, under their own keys, in a new
 * result dictionary. The dividends collection is only read.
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
/// Holds no state besides the shared helper field; every effect goes through the collections passed
/// to Execute.
/// </summary>
public static class Function_WLIllustrationTransferAnchorBasis
{
  /// <summary>
  /// Resolved from the Ninject kernel once, at type initialization, and shared by every call, so an
  /// IAsHelper binding must exist before first use.
  /// </summary>
  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
  /// <summary>
  /// Expects PlusPaymentArrayKey in the premiums collection to hold a List&lt;double?&gt; and
  /// PremiumTriggerArrayKey in the dividends collection to hold a List&lt;int?&gt;. Any other list
  /// type makes the casts below throw InvalidCastException. A second call multiplies the stored
  /// plus payments by the triggers again, because the first call replaced them with the products.
  /// </summary>
  public static Dictionary<string,object> Execute(IllustrationContext illusCtx, Dictionary<String, object> DividendsInputDataCollection, Dictionary<String, object> DividendsDataCollection, Dictionary<String, object> PremiumsDataCollection)
  {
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
    List<Nullable<double>> vCALC_PlusPaymentArray = new List<double?>();
    List<Nullable<int>> vCALC_PremiumTriggerArray = new List<int?>();
    List<Nullable<double>> vCALC_AnchorMinus_PlusPaymentArray = new List<double?>();
    String vCALC_DistributionTypeKey = String.Empty;
    List<Nullable<double>> vCALC_RequestedWithdrawalsArray = new List<double?>();
    List<Nullable<double>> vCALC_AnchorWithdrawalsArrayTemp1 = new List<double?>();
    List<Nullable<double>> vCALC_AnchorWithdrawalsArray = new List<double?>();
    List<Nullable<double>> vCALC_RequestedLoansArray = new List<double?>();
    List<Nullable<double>> vCALC_AnchorLoansArrayTemp1 = new List<double?>();
    Dictionary<String, object> RESULT_WLIllustrationTransferAnchorBasis = new Dictionary<String, object>();

    // Fixed codes and limits; only the four distribution-type keys among them decide a branch
    // below.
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

    vCALC_PlusPaymentArray = new List<double?>(AsHelper.ToInt(0));
    vCALC_PlusPaymentArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
    // The empty list built on the two lines above is replaced by the plus payment list taken from
    // the premiums collection.
    vCALC_PlusPaymentArray = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection ,"PlusPaymentArrayKey"));
    vCALC_PremiumTriggerArray = new List<int?>(AsHelper.ToInt(0));
    vCALC_PremiumTriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
    // The trigger list comes from the dividends collection rather than the premiums collection, so
    // both collections must already be filled before this call.
    vCALC_PremiumTriggerArray = (List<int?>)(AsHelper.ItemAtIndex(DividendsDataCollection ,"PremiumTriggerArrayKey"));
    // The product list is resized to AsHelper.GetMinLength of the two source lists. The loop then
    // indexes both sources up to that count, so neither source may be shorter than the resized
    // list.
    AsHelper.Resize( ref vCALC_AnchorMinus_PlusPaymentArray, AsHelper.GetMinLength(vCALC_PlusPaymentArray, vCALC_PremiumTriggerArray ));
    for (int i = 0; i < vCALC_AnchorMinus_PlusPaymentArray.Count; ++i )
    {
      // Lifted nullable multiplication, with the int trigger widened to double. A payment of 1200
      // with trigger 1 gives 1200, and with trigger 0 gives 0. A null payment or a null trigger
      // gives null in that slot.
      vCALC_AnchorMinus_PlusPaymentArray[i] = vCALC_PlusPaymentArray[i] * vCALC_PremiumTriggerArray[i];
    }
    // Stores the products under the same key, so later readers of the premiums collection see only
    // the products and no longer the original plus payments.
    AsHelper.CollectionSetValue(PremiumsDataCollection ,"PlusPaymentArrayKey" , vCALC_AnchorMinus_PlusPaymentArray);
    // The four withdrawal and loan keys are distinct strings, so at most one of the two branches
    // below runs. Any other value, NA included, leaves the withdrawal and loan arrays alone, and
    // only the plus payment change is made.
    vCALC_DistributionTypeKey = Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection ,"DistributionTypeKey"));
    if ((vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeWithdrawalKey) || (vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeWithdrawalSolveKey))
    {
      vCALC_RequestedWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
      vCALC_RequestedWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
      // The source is PolicyWithdrawalsArrayKey in the dividends collection; the dividends
      // collection itself is not written here.
      vCALC_RequestedWithdrawalsArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection ,"PolicyWithdrawalsArrayKey"));
      // The requested and anchor keys each get the result of a separate DeepClone call on the
      // policy withdrawals list, not the policy list object itself.
      vCALC_AnchorWithdrawalsArrayTemp1 = AsHelper.DeepClone(vCALC_RequestedWithdrawalsArray);
      AsHelper.CollectionSetValue(DividendsInputDataCollection ,"RequestedWithdrawalsArrayKey" , vCALC_AnchorWithdrawalsArrayTemp1);
      vCALC_AnchorWithdrawalsArray = AsHelper.DeepClone(vCALC_RequestedWithdrawalsArray);
      AsHelper.CollectionSetValue(DividendsInputDataCollection ,"AnchorWithdrawalsArrayKey" , vCALC_AnchorWithdrawalsArray);
    }
    if ((vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanKey) || (vCALC_DistributionTypeKey == vINTERNAL_DistributionTypeLoanSolveKey))
    {
      vCALC_RequestedLoansArray = new List<double?>(AsHelper.ToInt(0));
      vCALC_RequestedLoansArray.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(0)));
      // The source is PolicyLoansArrayKey in the dividends collection, cast to List<double?>.
      vCALC_RequestedLoansArray = (List<double?>)(AsHelper.ItemAtIndex(DividendsDataCollection ,"PolicyLoansArrayKey"));
      vCALC_AnchorLoansArrayTemp1 = AsHelper.DeepClone(vCALC_RequestedLoansArray);
      // Loan types fill only RequestedLoansArrayKey in this method, from their own DeepClone of
      // the policy loans list; no anchor loans key is written.
      AsHelper.CollectionSetValue(DividendsInputDataCollection ,"RequestedLoansArrayKey" , vCALC_AnchorLoansArrayTemp1);
    }
    // The two collections changed above go into a fresh result dictionary under their own keys;
    // the dividends collection is not included.
    RESULT_WLIllustrationTransferAnchorBasis = new Dictionary<String, object>();
    AsHelper.CollectionSetValue(RESULT_WLIllustrationTransferAnchorBasis ,"DividendsInputDataCollectionKey" , DividendsInputDataCollection);
    AsHelper.CollectionSetValue(RESULT_WLIllustrationTransferAnchorBasis ,"PremiumsDataCollectionKey" , PremiumsDataCollection);
    return  RESULT_WLIllustrationTransferAnchorBasis;
  }
}
}
