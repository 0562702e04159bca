/*
 * Builds two per-year arrays for the illustration. For each year, it takes the fund value plus the
 * service account net of premium tax. It then adds up the policy costs of the following years in
 * order and counts how many years pass before the running total reaches that amount; this count is
 * the remaining in-force years. A second array starts from those counts and, for any year where
 * attained age plus remaining years equals the product's maturity age, replaces the entry with
 * 100. OutputArraysCollection must already hold LastIllustratedYearKey and the yearly fund value,
 * service account and policy cost arrays. Both results are added to that dictionary, which is then
 * returned.
 */
#pragma warning disable 1591
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Ninject;
using Ninject.Parameters;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Infrastructure;

using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL;

#endregion
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static partial class Function_ULIllustrationCalcYearsInForce
    {
        #region Static Properties

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used and shared by every
        /// call. Every lookup, conversion, resize and write below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #endregion

        #region --- Illus Method - Performable ---

                /// <summary>
                /// This function calculate # of years policy remains in-forece.
                /// </summary>
                /// <param name='illusCtx'>The illustration context object.</param>
                /// <param name='IllustrationInputDataCollection'>The IllustrationInputDataCollection parameter of type Dictionary<string,object>.</param>
                /// <param name='OutputArraysCollection'>The OutputArraysCollection parameter of type Dictionary<string,object>.</param>
                public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> IllustrationInputDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)  {
            #region --- local variables ---
                    // Every local is declared here with a default. Each gets its working value in
                    // the next region before it is read.
                    string StringEnum_TaxQualificationTestType_Void_GPTTest = string.Empty;
                    string StringEnum_TaxQualificationTestType_Void_FOURPAY = string.Empty;
                    string StringEnum_DefinedBenefitTestInd_Void_NoBenefit = string.Empty;
                    string StringEnum_DefinedBenefitTestInd_Void_Test446 = string.Empty;
                    string StringEnum_EstateProtectionTestingMethod_Void_FourPayTest = string.Empty;
                    string StringEnum_EstateProtectionTestingMethod_Void_CVATTest = string.Empty;
                    string StringEnum_TaxQualificationHandling_Void_NoAction = string.Empty;
                    string StringEnum_TaxQualificationHandling_Void_PositiveCalculationTaxReporting = string.Empty;
                    string StringEnum_LifeProductPaymentCode_T10 = string.Empty;
                    string StringEnum_LifeProductPaymentCode_T10RPB = string.Empty;
                    string StringEnum_LifeProductPaymentCode_T15 = string.Empty;
                    string StringEnum_LifeProductPaymentCode_T20 = string.Empty;
                    string StringEnum_LifeProductPaymentCode_T30 = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_NonExempt = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_DBND = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_TaxAssignInd = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_FullExempt = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_MrktVlXcp = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_Section44 = string.Empty;
                    string StringEnum_APL_TaxTreatmentCode_Void_MrktXcp = string.Empty;
                    string StringEnum_APL_FormCode_Void_TXTRANST = string.Empty;
                    string StringEnum_APL_PrimaryPlanCode_Void_ULIF = string.Empty;
                    string StringEnum_APL_PlanCode_Void_EVTRSUPP = string.Empty;
                    string StringEnum_APL_PlanCode_Void_XSTOSTA = string.Empty;
                    string StringEnum_APL_PlanCode_Void_TXRPBDTL = string.Empty;
                    string StringEnum_AgreementstreamActionCode_Void_NoChange = string.Empty;
                    string StringEnum_WithdrawalOrderCode_Void_Maximum = string.Empty;
                    string StringEnum_WithdrawalOrderCode_Void_Minimum = string.Empty;
                    string StringEnum_MaximumWithdrawalMethodCode_Void_MAXLIFE = string.Empty;
                    string StringEnum_MaximumWithdrawalMethodCode_Void_NEENONLIFE = string.Empty;
                    string StringEnum_MaximumWithdrawalMethodCode_Void_Void_NotApplicable = string.Empty;
                    string StringEnum_WithdrawalTransactionTypeCode_Void_FJK = string.Empty;
                    string StringEnum_WithdrawalTransactionTypeCode_Void_F3R = string.Empty;
                    string StringEnum_WithdrawalTransactionTypeCode_Void_NET = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_Excess = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_Assign = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_LapseTaxableOnly = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_TransactionsSplit = string.Empty;
                    string StringEnum_CredCredDbtDbtInd_Void_CreditCreditInd = string.Empty;
                    string StringEnum_CredCredDbtDbtInd_Void_CreditDebitInd = string.Empty;
                    string StringEnum_CredCredDbtDbtInd_Void_DebitCreditInd = string.Empty;
                    string StringEnum_CredCredDbtDbtInd_Void_DebitDebitInd = string.Empty;
                    string StringEnum_ULIFTypeCode_Void_ACCU = string.Empty;
                    string StringEnum_ULIFTypeCode_Void_EV = string.Empty;
                    string StringEnum_LifeProductDepositCappedCode_Void_Void_NOCAP = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_OTH37 = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_XFRMPT = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_XFRMINC = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_XFRMOPT = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_DPOSGB = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_DPOS = string.Empty;
                    string StringEnum_FundActions_Void_SUPXLOAD = string.Empty;
                    string StringEnum_FundActions_Void_VALUEREDR = string.Empty;
                    string StringEnum_FundActions_Void_ASSETCHARGE = string.Empty;
                    string StringEnum_VoidCode_Void_NonCombine = string.Empty;
                    string StringEnum_VoidCode_Void_NonCombineTrans = string.Empty;
                    string StringEnum_IncentiveIndicator_Void_IndvDeposit = string.Empty;
                    string StringEnum_IncentiveIndicator_Void_IndvFund = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_Deposit = string.Empty;
                    string StringEnum_TransactionTypeCode_Void_DepositGrowth = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_Active = string.Empty;
                    string StringEnum_AnnualUnderFundedResult_Void_PreLevel = string.Empty;
                    string StringEnum_RestartAfterLapseInd_Void_TreatNormal = string.Empty;
                    string StringEnum_RestartAfterLapseInd_Void_SkipLapseMonthly = string.Empty;
                    string StringEnum_RestartAfterLapseInd_Void_SkipLapse = string.Empty;
                    string StringEnum_ServiceAccountTransferInd_Void_Code1 = string.Empty;
                    string StringEnum_ServiceAccountTransferInd_Void_Code2 = string.Empty;
                    string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_RaiseError = string.Empty;
                    string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_UsezeroTransfer = string.Empty;
                    string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_LetitBeNegative = string.Empty;
                    string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code4 = string.Empty;
                    string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code5 = string.Empty;
                    string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode1 = string.Empty;
                    string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode2 = string.Empty;
                    string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode3 = string.Empty;
                    string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode4 = string.Empty;
                    string StringEnum_MonthlyEventCode_Void_IllusValue = string.Empty;
                    string StringEnum_AnnualDepositCap_Void_NoCap = string.Empty;
                    string StringEnum_OAS_Void_PreGIA = string.Empty;
                    string StringEnum_OAS_Void_GIA = string.Empty;
                    string StringEnum_OAS_Void_CUM = string.Empty;
                    string StringEnum_OAS_Void_QValue = string.Empty;
                    string StringEnum_OAS_Void_FullValue = string.Empty;
                    string StringEnum_OAS_Void_FullValueNoCol = string.Empty;
                    string StringEnum_IntWithIntRetInd_Void_Destroy = string.Empty;
                    string StringEnum_IntWithIntRetInd_Void_Retain = string.Empty;
                    int IntegerThree1865 = 0;
                    int IntegerOneThou6872 = 0;
                    int IntegerTwo6 = 0;
                    double BaseALacbZero = 0;
                    int IntegerOne = 0;
                    double DOne = 0;
                    double DZero = 0;
                    int IntZero = 0;
                    int IntMinusOne = 0;
                    double DMinusOne = 0;
                    string StringEnum_Checked = string.Empty;
                    string StringEnum_Unchecked = string.Empty;
                    bool BooleanTrue = false;
                    bool BooleanFalse = false;
                    string StringEnum_Void_DataNolongerRequired = string.Empty;
                    string StringEnum_Void_Void_AnyValue = string.Empty;
                    int IntegerOnes235813_1 = 0;
                    int IntegerZero = 0;
                    string StringEnum_Void_NonApplicable = string.Empty;
                    double DPi = 0;
                    int IntegerTwo = 0;
                    int LastIllustratedYear = 0;
                    List<double?> YearlyNumYrsFullYearPolicyCostArray = null;
                    List<double?> YearlyFundValueArray = null;
                    List<double?> YearlyServiceAccountArray = null;
                    double PremiumTaxRate = 0;
                    List<double?> MaxServiceAccountArray = null;
                    int Counter_Outer = 0;
                    List<int?> NumYearsServiceAcctDepRPUremain = null;
                    double TCF = 0;
                    double Total = 0;
                    int Num_YrsTC_alwd_for_rem_prem_pd = 0;
                    int Counter_Inner = 0;
                    double NumYrsFY_present_year = 0;
                    List<int?> AttainedAgeArray = null;
                    Dictionary<string,object> ULProductCalculationRulesMap = null;
                    int MaturityAge = 0;
                    List<int?> NumYearsDisplayInforceArray = null;
                    int Attained_Age_month = 0;
                    int Num_yrs_rem_in_force = 0;
                #endregion
            #region GFunction Local Variable GFunction Code

                // Code-table strings, assigned on every call in the same way as the other
                // illustration functions.
                StringEnum_TaxQualificationTestType_Void_GPTTest = System.Convert.ToString("01");
                StringEnum_TaxQualificationTestType_Void_FOURPAY = System.Convert.ToString("02");
                StringEnum_DefinedBenefitTestInd_Void_NoBenefit = System.Convert.ToString("01");
                StringEnum_DefinedBenefitTestInd_Void_Test446 = System.Convert.ToString("02");
                StringEnum_EstateProtectionTestingMethod_Void_FourPayTest = System.Convert.ToString("01");
                StringEnum_EstateProtectionTestingMethod_Void_CVATTest = System.Convert.ToString("03");
                StringEnum_TaxQualificationHandling_Void_NoAction = System.Convert.ToString("01");
                StringEnum_TaxQualificationHandling_Void_PositiveCalculationTaxReporting = System.Convert.ToString("12");
                StringEnum_LifeProductPaymentCode_T10 = System.Convert.ToString("T10");
                StringEnum_LifeProductPaymentCode_T10RPB = System.Convert.ToString("T10RPB");
                StringEnum_LifeProductPaymentCode_T15 = System.Convert.ToString("T15");
                StringEnum_LifeProductPaymentCode_T20 = System.Convert.ToString("T20");
                StringEnum_LifeProductPaymentCode_T30 = System.Convert.ToString("T30");
                StringEnum_APL_TaxTreatmentCode_Void_NonExempt = System.Convert.ToString("01");
                StringEnum_APL_TaxTreatmentCode_Void_DBND = System.Convert.ToString("02");
                StringEnum_APL_TaxTreatmentCode_Void_TaxAssignInd = System.Convert.ToString("03");
                StringEnum_APL_TaxTreatmentCode_Void_FullExempt = System.Convert.ToString("01");
                StringEnum_APL_TaxTreatmentCode_Void_MrktVlXcp = System.Convert.ToString("03");
                StringEnum_APL_TaxTreatmentCode_Void_Section44 = System.Convert.ToString("02");
                StringEnum_APL_TaxTreatmentCode_Void_MrktXcp = System.Convert.ToString("04");
                StringEnum_APL_FormCode_Void_TXTRANST = System.Convert.ToString("37");
                StringEnum_APL_PrimaryPlanCode_Void_ULIF = System.Convert.ToString("01");
                StringEnum_APL_PlanCode_Void_EVTRSUPP = System.Convert.ToString("35");
                StringEnum_APL_PlanCode_Void_XSTOSTA = System.Convert.ToString("20");
                StringEnum_APL_PlanCode_Void_TXRPBDTL = System.Convert.ToString("07");
                StringEnum_AgreementstreamActionCode_Void_NoChange = System.Convert.ToString("00");
                StringEnum_WithdrawalOrderCode_Void_Maximum = System.Convert.ToString("01");
                StringEnum_WithdrawalOrderCode_Void_Minimum = System.Convert.ToString("02");
                StringEnum_MaximumWithdrawalMethodCode_Void_MAXLIFE = System.Convert.ToString("01");
                StringEnum_MaximumWithdrawalMethodCode_Void_NEENONLIFE = System.Convert.ToString("02");
                StringEnum_MaximumWithdrawalMethodCode_Void_Void_NotApplicable = System.Convert.ToString("00");
                StringEnum_WithdrawalTransactionTypeCode_Void_FJK = System.Convert.ToString("11");
                StringEnum_WithdrawalTransactionTypeCode_Void_F3R = System.Convert.ToString("10");
                StringEnum_WithdrawalTransactionTypeCode_Void_NET = System.Convert.ToString("79");
                StringEnum_AnnualUnderFundedResult_Void_Excess = System.Convert.ToString("01");
                StringEnum_AnnualUnderFundedResult_Void_Assign = System.Convert.ToString("04");
                StringEnum_AnnualUnderFundedResult_Void_LapseTaxableOnly = System.Convert.ToString("71");
                StringEnum_AnnualUnderFundedResult_Void_TransactionsSplit = System.Convert.ToString("34");
                StringEnum_CredCredDbtDbtInd_Void_CreditCreditInd = System.Convert.ToString("01");
                StringEnum_CredCredDbtDbtInd_Void_CreditDebitInd = System.Convert.ToString("02");
                StringEnum_CredCredDbtDbtInd_Void_DebitCreditInd = System.Convert.ToString("03");
                StringEnum_CredCredDbtDbtInd_Void_DebitDebitInd = System.Convert.ToString("04");
                StringEnum_ULIFTypeCode_Void_ACCU = System.Convert.ToString("01");
                StringEnum_ULIFTypeCode_Void_EV = System.Convert.ToString("02");
                StringEnum_LifeProductDepositCappedCode_Void_Void_NOCAP = System.Convert.ToString("34");
                StringEnum_TransactionTypeCode_Void_OTH37 = System.Convert.ToString("300");
                StringEnum_TransactionTypeCode_Void_XFRMPT = System.Convert.ToString("341");
                StringEnum_TransactionTypeCode_Void_XFRMINC = System.Convert.ToString("301");
                StringEnum_TransactionTypeCode_Void_XFRMOPT = System.Convert.ToString("340");
                StringEnum_TransactionTypeCode_Void_DPOSGB = System.Convert.ToString("701");
                StringEnum_TransactionTypeCode_Void_DPOS = System.Convert.ToString("700");
                StringEnum_FundActions_Void_SUPXLOAD = System.Convert.ToString("3401");
                StringEnum_FundActions_Void_VALUEREDR = System.Convert.ToString("3402");
                StringEnum_FundActions_Void_ASSETCHARGE = System.Convert.ToString("3403");
                StringEnum_VoidCode_Void_NonCombine = System.Convert.ToString("131");
                StringEnum_VoidCode_Void_NonCombineTrans = System.Convert.ToString("137");
                StringEnum_IncentiveIndicator_Void_IndvDeposit = System.Convert.ToString("520");
                StringEnum_IncentiveIndicator_Void_IndvFund = System.Convert.ToString("530");
                StringEnum_TransactionTypeCode_Void_Deposit = System.Convert.ToString("700");
                StringEnum_TransactionTypeCode_Void_DepositGrowth = System.Convert.ToString("701");
                StringEnum_AnnualUnderFundedResult_Void_Active = System.Convert.ToString("01");
                StringEnum_AnnualUnderFundedResult_Void_PreLevel = System.Convert.ToString("02");
                StringEnum_RestartAfterLapseInd_Void_TreatNormal = System.Convert.ToString("01");
                StringEnum_RestartAfterLapseInd_Void_SkipLapseMonthly = System.Convert.ToString("02");
                StringEnum_RestartAfterLapseInd_Void_SkipLapse = System.Convert.ToString("03");
                StringEnum_ServiceAccountTransferInd_Void_Code1 = System.Convert.ToString("01");
                StringEnum_ServiceAccountTransferInd_Void_Code2 = System.Convert.ToString("02");
                StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_RaiseError = System.Convert.ToString("01");
                StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_UsezeroTransfer = System.Convert.ToString("02");
                StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_LetitBeNegative = System.Convert.ToString("03");
                StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code4 = System.Convert.ToString("04");
                StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code5 = System.Convert.ToString("05");
                StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode1 = System.Convert.ToString("01");
                StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode2 = System.Convert.ToString("02");
                StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode3 = System.Convert.ToString("03");
                StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode4 = System.Convert.ToString("04");
                StringEnum_MonthlyEventCode_Void_IllusValue = System.Convert.ToString("22");
                StringEnum_AnnualDepositCap_Void_NoCap = System.Convert.ToString("34");
                StringEnum_OAS_Void_PreGIA = System.Convert.ToString("75");
                StringEnum_OAS_Void_GIA = System.Convert.ToString("76");
                StringEnum_OAS_Void_CUM = System.Convert.ToString("77");
                StringEnum_OAS_Void_QValue = System.Convert.ToString("78");
                StringEnum_OAS_Void_FullValue = System.Convert.ToString("08");
                StringEnum_OAS_Void_FullValueNoCol = System.Convert.ToString("80");
                StringEnum_IntWithIntRetInd_Void_Destroy = System.Convert.ToString("01");
                StringEnum_IntWithIntRetInd_Void_Retain = System.Convert.ToString("02");
                IntegerThree1865 = AsHelper.ToInt(3);
                // IntegerOneThou6872 holds 1 and is not read by the loops below.
                IntegerOneThou6872 = AsHelper.ToInt(1);
                IntegerTwo6 = AsHelper.ToInt(2);
                BaseALacbZero = AsHelper.ToDouble(999999999999);
                IntegerOne = AsHelper.ToInt(1);
                DOne = AsHelper.ToDouble(1);
                DZero = AsHelper.ToDouble(0);
                // IntZero is the starting index for the outer loops and the fill value for the
                // remaining-years list.
                IntZero = AsHelper.ToInt(0);
                IntMinusOne = AsHelper.ToInt(-1);
                DMinusOne = AsHelper.ToDouble(-1);
                StringEnum_Checked = System.Convert.ToString("CHECKED");
                StringEnum_Unchecked = System.Convert.ToString("UNCHECKED");
                BooleanTrue = AsHelper.ToBool(true);
                BooleanFalse = AsHelper.ToBool(false);
                StringEnum_Void_DataNolongerRequired = System.Convert.ToString("01");
                StringEnum_Void_Void_AnyValue = System.Convert.ToString("00");
                // IntegerOnes235813_1 holds 1. The loops use it to stop one year short of
                // LastIllustratedYear and to step from a year to the one after it.
                IntegerOnes235813_1 = AsHelper.ToInt(1);
                IntegerZero = AsHelper.ToInt(0);
                StringEnum_Void_NonApplicable = System.Convert.ToString("NA");
                DPi = AsHelper.ToDouble(3.141592);
                IntegerTwo = AsHelper.ToInt(2);
                // Count of illustrated years. It sizes the remaining-years list and bounds every
                // loop, which read yearly arrays up to index LastIllustratedYear - 1.
                LastIllustratedYear = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,"LastIllustratedYearKey"));
                YearlyNumYrsFullYearPolicyCostArray = new List< double? >(AsHelper.ToInt(0));
                YearlyNumYrsFullYearPolicyCostArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                // Policy cost for each year. It is read from the year after the one being tested
                // onward.
                YearlyNumYrsFullYearPolicyCostArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyNumYrsFullYearPolicyCostArrayKey");
                YearlyFundValueArray = new List< double? >(AsHelper.ToInt(0));
                YearlyFundValueArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                YearlyFundValueArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyFundValueArrayKey");
                YearlyServiceAccountArray = new List< double? >(AsHelper.ToInt(0));
                YearlyServiceAccountArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                YearlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyServiceAccountArrayKey");
                // Premium tax rate as a fraction. Only 1 - rate of the service account counts
                // toward the available amount.
                PremiumTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(IllustrationInputDataCollection,"PremiumTaxRateKey"));
                MaxServiceAccountArray = new List< double? >();
                // Sized with AsHelper.GetMinLength over the fund value and service account arrays.
                // The loop below fills exactly that many entries, one per year.
                AsHelper.Resize(ref MaxServiceAccountArray, AsHelper.ToInt(AsHelper.GetMinLength(new System.Collections.IList[]{YearlyFundValueArray,YearlyServiceAccountArray})));
                for(Counter_Outer = IntZero; Counter_Outer < MaxServiceAccountArray.Count; Counter_Outer++)
                {
                    // Example: fund 10000, service account 2000 and rate 0.02 give 10000 + 2000 *
                    // 0.98 = 11960. Multiplication binds before addition, so the tax reduction
                    // applies only to the service account, never to the fund value.
                    MaxServiceAccountArray[Counter_Outer] = (double)AsHelper.ItemAtIndex(YearlyFundValueArray, Counter_Outer) + (double)AsHelper.ItemAtIndex(YearlyServiceAccountArray, Counter_Outer) * (DOne - PremiumTaxRate);
                }
                // Filled with LastIllustratedYear zeros up front. The final year is never visited
                // by the loop below, so its entry keeps 0.
                NumYearsServiceAcctDepRPUremain = new List< int? >(AsHelper.ToInt(LastIllustratedYear));
                NumYearsServiceAcctDepRPUremain.AddRange(Enumerable.Repeat<int?>(IntZero, AsHelper.ToInt(LastIllustratedYear)));
                // Runs for year indexes 0 through LastIllustratedYear - 2, because every tested
                // year needs at least one later year to charge costs against. With
                // LastIllustratedYear of 1 or less, the loop does not run and all entries stay 0.
                for(Counter_Outer = IntZero; Counter_Outer < LastIllustratedYear - IntegerOnes235813_1; Counter_Outer++)
                {
                    // Amount available in this year to pay later years' policy costs. The running
                    // total and the count are reset for each year, so no result carries over.
                    TCF = AsHelper.ToDouble(AsHelper.ItemAtIndex(MaxServiceAccountArray, Counter_Outer));
                    Total = DZero;
                    Num_YrsTC_alwd_for_rem_prem_pd = IntZero;
                    // Walks the later years from index Counter_Outer + 1 up to LastIllustratedYear
                    // - 1. At each step, Counter_Inner equals the number of later years already
                    // added before the current one.
                    for(Counter_Inner = IntegerZero; Counter_Inner < LastIllustratedYear - Counter_Outer - IntegerOnes235813_1; Counter_Inner++)
                    {
                        NumYrsFY_present_year = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyNumYrsFullYearPolicyCostArray, Counter_Outer + Counter_Inner + IntegerOnes235813_1));
                        Total = Total + NumYrsFY_present_year;
                        // Stops at the first later year whose cost makes the running total reach
                        // TCF, and stores how many years came before it. Example: TCF 11960 with
                        // costs of 5000 each gives totals 5000, 10000 and 15000, so the break
                        // comes at Counter_Inner 2 and 2 is stored. A TCF of zero or less with a
                        // nonnegative first cost stops at once with 0.
                        if (TCF <= Total)
                        {
                            Num_YrsTC_alwd_for_rem_prem_pd = Counter_Inner;
                            break;
                        }
                    }
                    // True only when the inner loop finishes without reaching TCF. In that case
                    // all remaining later years count. After a break, Total is at least TCF, so
                    // the count found at the break is kept.
                    if (TCF > Total)
                    {
                        // Example: with LastIllustratedYear 10 and Counter_Outer 3, the inner loop
                        // covers indexes 4 to 9. If TCF is never reached, the stored count is 6.
                        Num_YrsTC_alwd_for_rem_prem_pd = LastIllustratedYear - Counter_Outer - IntegerOnes235813_1;
                    }
                    // Written by index into the zero-filled list, one entry per tested year.
                    NumYearsServiceAcctDepRPUremain[Counter_Outer] = Num_YrsTC_alwd_for_rem_prem_pd;
                }
                AttainedAgeArray = new List< int? >(AsHelper.ToInt(0));
                AttainedAgeArray.AddRange(new int?[(int)AsHelper.ToInt(0)]);
                // Attained age for each illustration year. It is read at the same index as the
                // remaining-years list, so both must line up by year.
                AttainedAgeArray = (List<int?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"AttainedAgeYearlyArrayKey");
                // Product rules map taken from the input data. Only the maturity age is read from
                // it.
                ULProductCalculationRulesMap = (Dictionary<string,object>)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ULProductCalculationRulesMapKey");
                MaturityAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap,"MaturityAgeFromMap"));
                NumYearsDisplayInforceArray = new List< int? >(AsHelper.ToInt(0));
                // A new list filled from AsHelper.DeepClone of the counts. Because it is a
                // separate List of int? values, setting entries in it leaves
                // NumYearsServiceAcctDepRPUremain as computed.
                NumYearsDisplayInforceArray.AddRange(AsHelper.DeepClone(NumYearsServiceAcctDepRPUremain));
                // Covers every year, including the last one. The last year's remaining count is 0,
                // so it matches only when that year's attained age equals MaturityAge itself.
                for(Counter_Outer = IntZero; Counter_Outer < LastIllustratedYear; Counter_Outer++)
                {
                    Attained_Age_month = AsHelper.ToInt(AsHelper.ItemAtIndex(AttainedAgeArray,Counter_Outer));
                    Num_yrs_rem_in_force = AsHelper.ToInt(AsHelper.ItemAtIndex(NumYearsServiceAcctDepRPUremain,Counter_Outer));
                    // Example: age 60 with 40 remaining years and a maturity age of 100 match, so
                    // that year's display entry becomes 100. Age 60 with 39 remaining years does
                    // not match, and the entry keeps 39.
                    if (Attained_Age_month + Num_yrs_rem_in_force == MaturityAge)
                    {
                        NumYearsDisplayInforceArray[Counter_Outer] = 100;
                    }
                }
                // The unchanged counts and the display array are stored under separate keys, so
                // both stay available to the steps that read them later.
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNumYearsRemainInforceArrayKey", NumYearsServiceAcctDepRPUremain);
                AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyNumYearsDisplayInforceArrayKey", NumYearsDisplayInforceArray);
                // Returns the same output dictionary, now also holding the two arrays built here.
                return OutputArraysCollection; 
            #endregion
        }

        #endregion

    }


}
#pragma warning restore 1591
