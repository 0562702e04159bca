/*
 * Computes one illustration year's service-account figures: the gross transfer into the service
 * account, its taxable part and the tax on it, the after-tax transfer, the transfer out of the
 * account, and the tax on the account's interest. Inputs come from ScenarioDataCollection, from
 * the previous year's entries in OutputArraysCollection, and from the monthly marginal tax rate
 * array nested under InputArraysCollectionKey. Each result is written back into
 * ScenarioDataCollection under its own key, and that same dictionary is returned. Order matters
 * because later steps reuse locals set by earlier ones: the taxable transfer must exist before its
 * tax, the tax before the after-tax amount, and the marginal rate before both tax figures.
 */
#pragma warning disable 1591
#region using

using System;
using System.Collections.Generic;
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
    public static partial class Function_ULIllustrationCalcTransferValues
    {
        #region Static Properties

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute. Every conversion, lookup, rounding, max and write in the method goes
        /// through this instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        #endregion

        #region --- Illus Method - Performable ---

                /// <summary>
                /// This function performs the Service account transfer value.
                /// </summary>
                /// <param name='illusCtx'>The illustration context object.</param>
                /// <param name='ScenarioDataCollection'>The ScenarioDataCollection parameter of type Dictionary<string,object>.</param>
                /// <param name='OutputArraysCollection'>The OutputArraysCollection parameter of type Dictionary<string,object>.</param>
                public static System.Collections.Generic.Dictionary<string, object> Execute(IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)  {


            #region Code

                // Named constants for the calculation. IntegerOneThou6872 holds 1 and marks the
                // first illustration year below. DZero is the start value for figures that are
                // only looked up after year 1, and BooleanFalse is the value the RPU flag is
                // compared against.
                double BaseALacbZero = AsHelper.ToDouble(999999999999);
                int IntegerOne = AsHelper.ToInt(1);
                double DOne = AsHelper.ToDouble(1);
                double DZero = AsHelper.ToDouble(0);
                int IntZero = AsHelper.ToInt(0);
                int IntMinusOne = AsHelper.ToInt(-1);
                double DMinusOne = AsHelper.ToDouble(-1);
                string StringEnum_Checked = System.Convert.ToString("CHECKED");
                string StringEnum_Unchecked = System.Convert.ToString("UNCHECKED");
                bool BooleanTrue = AsHelper.ToBool(true);
                bool BooleanFalse = AsHelper.ToBool(false);
                string StringEnum_Void_DataNolongerRequired = System.Convert.ToString("01");
                string StringEnum_Void_Void_AnyValue = System.Convert.ToString("00");
                int IntegerOnes235813_1 = AsHelper.ToInt(1);
                int IntegerZero = AsHelper.ToInt(0);
                string StringEnum_Void_NonApplicable = System.Convert.ToString("NA");
                double DPi = AsHelper.ToDouble(3.141592);
                int IntegerTwo = AsHelper.ToInt(2);
                string StringEnum_TaxQualificationTestType_Void_GPTTest = System.Convert.ToString("01");
                string StringEnum_TaxQualificationTestType_Void_FOURPAY = System.Convert.ToString("02");
                string StringEnum_DefinedBenefitTestInd_Void_NoBenefit = System.Convert.ToString("01");
                string StringEnum_DefinedBenefitTestInd_Void_Test446 = System.Convert.ToString("02");
                string StringEnum_EstateProtectionTestingMethod_Void_FourPayTest = System.Convert.ToString("01");
                string StringEnum_EstateProtectionTestingMethod_Void_CVATTest = System.Convert.ToString("03");
                string StringEnum_TaxQualificationHandling_Void_NoAction = System.Convert.ToString("01");
                string StringEnum_TaxQualificationHandling_Void_PositiveCalculationTaxReporting = System.Convert.ToString("12");
                string StringEnum_LifeProductPaymentCode_T10 = System.Convert.ToString("T10");
                string StringEnum_LifeProductPaymentCode_T10RPB = System.Convert.ToString("T10RPB");
                string StringEnum_LifeProductPaymentCode_T15 = System.Convert.ToString("T15");
                string StringEnum_LifeProductPaymentCode_T20 = System.Convert.ToString("T20");
                string StringEnum_LifeProductPaymentCode_T30 = System.Convert.ToString("T30");
                string StringEnum_APL_TaxTreatmentCode_Void_NonExempt = System.Convert.ToString("01");
                string StringEnum_APL_TaxTreatmentCode_Void_DBND = System.Convert.ToString("02");
                string StringEnum_APL_TaxTreatmentCode_Void_TaxAssignInd = System.Convert.ToString("03");
                string StringEnum_APL_TaxTreatmentCode_Void_FullExempt = System.Convert.ToString("01");
                string StringEnum_APL_TaxTreatmentCode_Void_MrktVlXcp = System.Convert.ToString("03");
                string StringEnum_APL_TaxTreatmentCode_Void_Section44 = System.Convert.ToString("02");
                string StringEnum_APL_TaxTreatmentCode_Void_MrktXcp = System.Convert.ToString("04");
                string StringEnum_APL_FormCode_Void_TXTRANST = System.Convert.ToString("37");
                string StringEnum_APL_PrimaryPlanCode_Void_ULIF = System.Convert.ToString("01");
                string StringEnum_APL_PlanCode_Void_EVTRSUPP = System.Convert.ToString("35");
                string StringEnum_APL_PlanCode_Void_XSTOSTA = System.Convert.ToString("20");
                string StringEnum_APL_PlanCode_Void_TXRPBDTL = System.Convert.ToString("07");
                string StringEnum_AgreementstreamActionCode_Void_NoChange = System.Convert.ToString("00");
                string StringEnum_WithdrawalOrderCode_Void_Maximum = System.Convert.ToString("01");
                string StringEnum_WithdrawalOrderCode_Void_Minimum = System.Convert.ToString("02");
                string StringEnum_MaximumWithdrawalMethodCode_Void_MAXLIFE = System.Convert.ToString("01");
                string StringEnum_MaximumWithdrawalMethodCode_Void_NEENONLIFE = System.Convert.ToString("02");
                string StringEnum_MaximumWithdrawalMethodCode_Void_Void_NotApplicable = System.Convert.ToString("00");
                string StringEnum_WithdrawalTransactionTypeCode_Void_FJK = System.Convert.ToString("11");
                string StringEnum_WithdrawalTransactionTypeCode_Void_F3R = System.Convert.ToString("10");
                string StringEnum_WithdrawalTransactionTypeCode_Void_NET = System.Convert.ToString("79");
                string StringEnum_AnnualUnderFundedResult_Void_Excess = System.Convert.ToString("01");
                string StringEnum_AnnualUnderFundedResult_Void_Assign = System.Convert.ToString("04");
                string StringEnum_AnnualUnderFundedResult_Void_LapseTaxableOnly = System.Convert.ToString("71");
                string StringEnum_AnnualUnderFundedResult_Void_TransactionsSplit = System.Convert.ToString("34");
                string StringEnum_CredCredDbtDbtInd_Void_CreditCreditInd = System.Convert.ToString("01");
                string StringEnum_CredCredDbtDbtInd_Void_CreditDebitInd = System.Convert.ToString("02");
                string StringEnum_CredCredDbtDbtInd_Void_DebitCreditInd = System.Convert.ToString("03");
                string StringEnum_CredCredDbtDbtInd_Void_DebitDebitInd = System.Convert.ToString("04");
                string StringEnum_ULIFTypeCode_Void_ACCU = System.Convert.ToString("01");
                string StringEnum_ULIFTypeCode_Void_EV = System.Convert.ToString("02");
                string StringEnum_LifeProductDepositCappedCode_Void_Void_NOCAP = System.Convert.ToString("34");
                string StringEnum_TransactionTypeCode_Void_OTH37 = System.Convert.ToString("300");
                string StringEnum_TransactionTypeCode_Void_XFRMPT = System.Convert.ToString("341");
                string StringEnum_TransactionTypeCode_Void_XFRMINC = System.Convert.ToString("301");
                string StringEnum_TransactionTypeCode_Void_XFRMOPT = System.Convert.ToString("340");
                string StringEnum_TransactionTypeCode_Void_DPOSGB = System.Convert.ToString("701");
                string StringEnum_TransactionTypeCode_Void_DPOS = System.Convert.ToString("700");
                string StringEnum_FundActions_Void_SUPXLOAD = System.Convert.ToString("3401");
                string StringEnum_FundActions_Void_VALUEREDR = System.Convert.ToString("3402");
                string StringEnum_FundActions_Void_ASSETCHARGE = System.Convert.ToString("3403");
                string StringEnum_VoidCode_Void_NonCombine = System.Convert.ToString("131");
                string StringEnum_VoidCode_Void_NonCombineTrans = System.Convert.ToString("137");
                string StringEnum_IncentiveIndicator_Void_IndvDeposit = System.Convert.ToString("520");
                string StringEnum_IncentiveIndicator_Void_IndvFund = System.Convert.ToString("530");
                string StringEnum_TransactionTypeCode_Void_Deposit = System.Convert.ToString("700");
                string StringEnum_TransactionTypeCode_Void_DepositGrowth = System.Convert.ToString("701");
                string StringEnum_AnnualUnderFundedResult_Void_Active = System.Convert.ToString("01");
                string StringEnum_AnnualUnderFundedResult_Void_PreLevel = System.Convert.ToString("02");
                string StringEnum_RestartAfterLapseInd_Void_TreatNormal = System.Convert.ToString("01");
                string StringEnum_RestartAfterLapseInd_Void_SkipLapseMonthly = System.Convert.ToString("02");
                string StringEnum_RestartAfterLapseInd_Void_SkipLapse = System.Convert.ToString("03");
                string StringEnum_ServiceAccountTransferInd_Void_Code1 = System.Convert.ToString("01");
                string StringEnum_ServiceAccountTransferInd_Void_Code2 = System.Convert.ToString("02");
                string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_RaiseError = System.Convert.ToString("01");
                string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_UsezeroTransfer = System.Convert.ToString("02");
                string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_LetitBeNegative = System.Convert.ToString("03");
                string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code4 = System.Convert.ToString("04");
                string StringEnum_NegativeServiceAccountTransferAmountHandlingInd_Void_Code5 = System.Convert.ToString("05");
                string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode1 = System.Convert.ToString("01");
                string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode2 = System.Convert.ToString("02");
                string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode3 = System.Convert.ToString("03");
                string StringEnum_WithdrawalMethod_Void_WithdrawalMethodCode4 = System.Convert.ToString("04");
                string StringEnum_MonthlyEventCode_Void_IllusValue = System.Convert.ToString("22");
                string StringEnum_AnnualDepositCap_Void_NoCap = System.Convert.ToString("34");
                string StringEnum_OAS_Void_PreGIA = System.Convert.ToString("75");
                string StringEnum_OAS_Void_GIA = System.Convert.ToString("76");
                string StringEnum_OAS_Void_CUM = System.Convert.ToString("77");
                string StringEnum_OAS_Void_QValue = System.Convert.ToString("78");
                string StringEnum_OAS_Void_FullValue = System.Convert.ToString("08");
                string StringEnum_OAS_Void_FullValueNoCol = System.Convert.ToString("80");
                string StringEnum_IntWithIntRetInd_Void_Destroy = System.Convert.ToString("01");
                string StringEnum_IntWithIntRetInd_Void_Retain = System.Convert.ToString("02");
                int IntegerThree1865 = AsHelper.ToInt(3);
                int IntegerOneThou6872 = AsHelper.ToInt(1);
                int IntegerTwo6 = AsHelper.ToInt(2);
                // YearNum is one-based, so year 1 is the first illustration year. The yearly
                // output arrays are zero-based, which puts year N at index N - 1.
                int YearNum = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection,"IllustrationYearKey")); 
                int YearNumLessOne = YearNum - 1; 
                bool RPUTriggeredFlag = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection,"RPUTriggeredFlagKey")); 
                // Nested dictionary of input arrays. The method takes only the marginal tax rate
                // array from it.
                Dictionary<string,object> inputArraysCollection = (Dictionary<string,object>)AsHelper.ItemAtIndex(ScenarioDataCollection,"InputArraysCollectionKey"); 
                // Stays zero in year 1, because there is no previous year-end value to read.
                double PreviousYearEnd_ServiceAccount = DZero; 
                if (YearNum > IntegerOneThou6872)
                {
                    List<double?> YearlyServiceAccountArray = new List< double? >(AsHelper.ToInt(0));
                    YearlyServiceAccountArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                    YearlyServiceAccountArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyServiceAccountArrayKey");
                    // YearNumLessOne - 1 is the zero-based index of the previous year. For YearNum
                    // 3 it is 1, which is the entry for year 2.
                    PreviousYearEnd_ServiceAccount = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyServiceAccountArray,YearNumLessOne - 1));
                }
                // Same previous-year lookup as for the service account, but from the ACB array. It
                // also stays zero in year 1.
                double PreviousYearEnd_PolicyACB = DZero; 
                if (YearNum > IntegerOneThou6872)
                {
                    List<double?> YearlyPolicyACBArray = new List< double? >(AsHelper.ToInt(0));
                    YearlyPolicyACBArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                    YearlyPolicyACBArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyPolicyACBArrayKey");
                    PreviousYearEnd_PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyPolicyACBArray,YearNumLessOne - 1));
                }
                double YearlyServiceAccountDeposit = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyServiceAccountDepositKey")); 
                // Read from PreTestDumpOutKey. The amount is subtracted before the zero floor and
                // added back after it, so it always ends up in the total in full.
                double TransferInCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"PreTestDumpOutKey")); 
                double NonExemptAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"NonExemptAmountKey")); 
                double RPUTransferToDate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"RPUTransferKey")); 
                // Part of this year's deposit not already covered by last year's service account
                // plus the transfer-in cost.
                double TotalTransferToServiceAccount = YearlyServiceAccountDeposit - PreviousYearEnd_ServiceAccount - TransferInCost; 
                // Floors the shortfall at zero, so a surplus from last year never reduces the
                // transfer.
                TotalTransferToServiceAccount = AsHelper.MaxOf(DZero, TotalTransferToServiceAccount);
                // Example: deposit 1000, previous account 600 and cost 100 give 300. Adding
                // non-exempt 50, cost 100 and RPU 0 gives 450. With a deposit of 500 the first
                // term floors to 0, giving 150. The result is rounded with 2 as the digits
                // argument.
                TotalTransferToServiceAccount = AsHelper.ToDouble(AsHelper.Round((TotalTransferToServiceAccount + NonExemptAmount) + TransferInCost + RPUTransferToDate, 2));
                // Stored right away. The local is still needed later for the after-tax amount.
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferToServiceAccountKey", TotalTransferToServiceAccount);
                double TaxableTransferInCost = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"TaxablePreTestDumpOutKey")); 
                double TaxableNonExemptedAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"TaxableNonExemptAmountKey")); 
                // Only the RPU transfer above the previous year-end ACB is taxable. A negative ACB
                // is treated as zero, which makes the whole RPU transfer taxable. An ACB larger
                // than the transfer gives zero.
                double TaxableServiceAccountTransfer = AsHelper.MaxOf(DZero, RPUTransferToDate - AsHelper.MaxOf(DZero, PreviousYearEnd_PolicyACB)); 
                // Adds the taxable pre-test amount and the taxable non-exempt amount, rounding to
                // two places first.
                TaxableServiceAccountTransfer = AsHelper.ToDouble(AsHelper.Round((TaxableServiceAccountTransfer + TaxableTransferInCost) + TaxableNonExemptedAmount, 2));
                // A second rounding to whole units. Example: RPU 5000 over ACB 3000 gives 2000.
                // Adding 120.40 and 30.30 gives 2150.70, which is stored as 2151.
                TaxableServiceAccountTransfer = AsHelper.ToDouble(AsHelper.Round(TaxableServiceAccountTransfer, 0));
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxableServiceAccountTransferKey", TaxableServiceAccountTransfer);
                List<double?> marginalTaxRateArray = new List< double? >(AsHelper.ToInt(0));
                marginalTaxRateArray.AddRange(new double?[AsHelper.ToInt(IntZero)]);
                // The marginal tax rate array is monthly rather than yearly.
                marginalTaxRateArray = (List<double?>)AsHelper.ItemAtIndex(inputArraysCollection,"MarginalTaxRateArrayKey");
                // Converts the year to the index of its first month: 0 for year 1, 12 for year 2,
                // 24 for year 3.
                int MonthNum = 12 * (YearNum - 1); 
                double MarginalTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(marginalTaxRateArray,MonthNum)); 
                // Uses the whole-unit taxable amount and rounds the tax itself to whole units.
                // Example: 2151 at a rate of 0.4 gives 860.4, stored as 860.
                double TaxOnNetServiceAccountTransfer = AsHelper.ToDouble(AsHelper.Round(TaxableServiceAccountTransfer * MarginalTaxRate, 0)); 
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountTransferKey", TaxOnNetServiceAccountTransfer);
                // Not rounded again, so a total kept to cents minus a whole-unit tax keeps its
                // cents.
                double AfterTaxNetServiceAccountTransfer = TotalTransferToServiceAccount - TaxOnNetServiceAccountTransfer; 
                AsHelper.CollectionSetValue(ScenarioDataCollection, "AfterTaxServiceAccountTransferKey", AfterTaxNetServiceAccountTransfer);
                double YearlyServiceAccountMaxDepositAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"MaxDepositKey")); 
                double YearlyServiceAccountSuckInAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"SuckInKey")); 
                double YearlyServiceAccountWithdrawalAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"ServiceAccountWithdrawalKey")); 
                double YearlyTransferFromServiceAccount = DZero; 
                // When the RPU flag is set, the transfer out stays zero. The key is still written
                // below, with zero.
                if (RPUTriggeredFlag == BooleanFalse)
                {
                    // Mirror of the inbound shortfall: positive only when the previous account
                    // plus the cost exceeds this year's deposit. Example: previous 600, cost 100
                    // and deposit 500 give 200. For any one set of these three inputs, at most one
                    // of the two floored terms is above zero.
                    YearlyTransferFromServiceAccount = AsHelper.MaxOf(DZero, PreviousYearEnd_ServiceAccount + TransferInCost - YearlyServiceAccountDeposit);
                    // Suck-in and withdrawal amounts are added on top of the floored figure, and
                    // the sum is rounded to two places.
                    YearlyTransferFromServiceAccount = AsHelper.ToDouble(AsHelper.Round((YearlyTransferFromServiceAccount + YearlyServiceAccountSuckInAmount) + YearlyServiceAccountWithdrawalAmount, 2));
                }
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TotalTransferFromServiceAccountKey", YearlyTransferFromServiceAccount);
                double YearlyServiceAccountGrossInterestEarned = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection,"YearlyServiceAccountInterestEarnedKey")); 
                // Gross interest for the year times the same first-month marginal rate, rounded to
                // whole units. This product is what is stored under TaxOnServiceAccountKey.
                double TaxableServiceAccountInterest = AsHelper.ToDouble(AsHelper.Round(YearlyServiceAccountGrossInterestEarned * MarginalTaxRate, 0)); 
                AsHelper.CollectionSetValue(ScenarioDataCollection, "TaxOnServiceAccountKey", TaxableServiceAccountInterest);
                // Returns the caller's dictionary after the in-place updates above. No new
                // dictionary is created.
                return ScenarioDataCollection; 
            #endregion
        }

        #endregion

    }


}
#pragma warning restore 1591
