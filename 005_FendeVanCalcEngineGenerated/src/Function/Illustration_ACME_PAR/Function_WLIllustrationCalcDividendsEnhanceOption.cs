/*
 * Works out, for one illustration year, how the year's net dividend is split between an
 * enhancement amount and the PUA held on the policy, then records the results in the dividends
 * collection. Inputs come from three dictionaries. Per-year rate arrays come from the dividends
 * input collection. Per-year dividend, withdrawal and PUA-plus arrays and a running total PUA come
 * from the dividends collection. The requested enhancement, the premium array and the illustrated
 * year count come from the premiums collection. The calculation runs twice: first on the net
 * dividend, writing the YearIndex slots, and again with next year's premium deducted, writing the
 * running total, its cash value and the next year's beginning-of-year slots. TotalPUAKey is
 * overwritten with the second-pass total, so a call for the following year starts from the total
 * this call leaves.
 */
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state of its own besides the shared helper; Execute works by reading and mutating
    /// the dictionaries it is handed.
    /// </summary>
    public static class Function_WLIllustrationCalcDividendsEnhanceOption
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized and then
        /// shared by every call, so the kernel must be able to supply an IAsHelper before Execute
        /// first runs.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Expects each array key to hold a List&lt;double?&gt;. YearIndex is zero-based, and the
        /// direct writes at YearIndex + 1 throw if the stored list has fewer than YearIndex + 2
        /// entries. Returns the same DividendsDataCollection instance it was given, after writing
        /// into it.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int YearIndex, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection, Dictionary<string, object> PremiumsDataCollection)
        {
            double Dbl_Function_INF = AsHelper.ToDouble(999999999999L);
            int Int_Function_One = AsHelper.ToInt(1);
            double Dbl_Function_One = AsHelper.ToDouble(1);
            double Dbl_Function_Zero = AsHelper.ToDouble(0);
            int Int_Function_Zero = AsHelper.ToInt(0);
            int Int_Function_File_InitIndexOffset = AsHelper.ToInt(-1);
            double Dbl_Function_File_InitValue = AsHelper.ToDouble(-1d);
            string Str_Function_Checked = System.Convert.ToString("CHECKED");
            string Str_Function_UnChecked = System.Convert.ToString("UNCHECKED");
            bool Bool_Function_True = AsHelper.ToBool(true);
            bool Bool_Function_False = AsHelper.ToBool(false);
            string Str_Function_FedTaxBracket_One = System.Convert.ToString("01");
            string Str_Function_FedTaxBracket_Zero = System.Convert.ToString("00");
            int Int_Function_OperationIndex_One = AsHelper.ToInt(1);
            int Int_Function_OperationIndex_Zero = AsHelper.ToInt(0);
            string Str_Function_Activity_NA = System.Convert.ToString("NA");
            double Dbl_Function_Pi = AsHelper.ToDouble(3.141592);
            int Int_Function_LoopCountInit = AsHelper.ToInt(2);
            string Str_FuncParam_CorporateTaxMember_Ord = System.Convert.ToString("01");
            string Str_FuncParam_CorporateTaxMember_Eoj = System.Convert.ToString("02");
            string Str_FuncParam_CorprBusCategory_Ord = System.Convert.ToString("01");
            string Str_FuncParam_CorprBusCategory_Life = System.Convert.ToString("03");
            string Str_FuncParam_CorprTaxCategory_Ord = System.Convert.ToString("01");
            string Str_FuncParam_CorprTaxCategory_Int = System.Convert.ToString("12");
            string Str_FuncParam_CorprTaxCategory_Loop = System.Convert.ToString("99");
            string Str_FuncParam_PlanCode_Ptb = System.Convert.ToString("T10");
            string Str_FuncParam_PlanCode_Ept = System.Convert.ToString("T10RPB");
            string Str_FuncParam_PlanCode_Ext = System.Convert.ToString("T15");
            string Str_FuncParam_PlanCode_NtPTA = System.Convert.ToString("T20");
            string Str_FuncParam_PlanCode_NtPEA = System.Convert.ToString("T30");
            string Str_FuncParam_LifePartOption_First = System.Convert.ToString("01");
            string Str_FuncParam_LifePartOption_Second = System.Convert.ToString("02");
            string Str_FuncParam_LifePartOption_Third = System.Convert.ToString("03");
            string Str_FuncParam_PolicyOwnerType_Ord = System.Convert.ToString("01");
            string Str_FuncParam_PolicyOwnerType_Eoj = System.Convert.ToString("03");
            string Str_FuncParam_InsuredType_Ord = System.Convert.ToString("02");
            string Str_FuncParam_InsuredType_Int = System.Convert.ToString("04");
            string Str_FuncParam_PremiumFinancingIndicator_NA = System.Convert.ToString("00");
            int Int_FuncParam_CalcCycle_event_Monthly = AsHelper.ToInt(100);
            int Int_FuncParam_CalcCycle_event_Annually = AsHelper.ToInt(85);
            int Int_FuncParam_CalcCycle_event_Quarterly = AsHelper.ToInt(70);
            int Int_FuncParam_CalcCycle_initial_Monthly = AsHelper.ToInt(70);
            int Int_FuncParam_CalcCycle_initial_Annually = AsHelper.ToInt(20);
            int Int_FuncParam_CalcCycle_initial_Quarterly = AsHelper.ToInt(55);
            int Int_FuncParam_CalcCycle_modulo_Monthly = AsHelper.ToInt(10);
            int Int_FuncParam_CalcCycle_modulo_Annually = AsHelper.ToInt(60);
            int Int_FuncParam_CalcCycle_modulo_Quarterly = AsHelper.ToInt(60);
            int Int_FuncParam_LedgerOrder_initial = AsHelper.ToInt(70);
            int Int_FuncParam_LedgerOrder_modulo = AsHelper.ToInt(70);
            int Int_FuncParam_LedgerOrder_event = AsHelper.ToInt(25);
            int Int_FuncParam_AmountIndicator_EventAmountIndicatorQxRate = AsHelper.ToInt(17);
            int Int_FuncParam_AmountIndicator_InitialAmountIndicatorMonthly = AsHelper.ToInt(18);
            int Int_FuncParam_AmountIndicator_ModuloAmountIndicatorMonthly = AsHelper.ToInt(16);
            int Int_FuncParam_AmountIndicator_PensionPayoutType1AmountIndicator = AsHelper.ToInt(0);
            double Dbl_FuncParam_YearOfIssueAge_CalcScale = AsHelper.ToDouble(1.035);
            int Int_FuncParam_YearOfIssueAge_ProjYears = AsHelper.ToInt(8);
            double Dbl_FuncParam_YearOfIssueAge_LifeDeathRate = AsHelper.ToDouble(0.09);
            string Str_FuncParam_AccountProductTypeField = System.Convert.ToString("37");
            string Str_FuncParam_AccountProductTypeLife = System.Convert.ToString("01");
            string Str_FuncParam_AccountFundingBalanceField = System.Convert.ToString("35");
            string Str_FuncParam_AccountLegalActionField = System.Convert.ToString("20");
            string Str_FuncParam_AccountProvisionField = System.Convert.ToString("07");
            string Str_FuncParam_AccountFundingBalanceCashEquivalents = System.Convert.ToString("00");
            string Str_FuncParam_AccountLegalActionCashEquivalents = System.Convert.ToString("01");
            string Str_FuncParam_AccountLegalActionOtherType = System.Convert.ToString("02");
            string Str_FuncParam_AccountProvisionCashEquivalents = System.Convert.ToString("00");
            string Str_FuncParam_AccountStatusActive = System.Convert.ToString("01");
            string Str_FuncParam_AccountStatusDormant = System.Convert.ToString("02");
            string Str_FuncParam_AccountEventIdentifierClosed = System.Convert.ToString("00");
            string Str_FuncParam_PremiumFundingCode_Agency = System.Convert.ToString("04");
            string Str_FuncParam_PremiumFundingCode_BBI = System.Convert.ToString("71");
            string Str_FuncParam_PremiumFundingCode_Corporate = System.Convert.ToString("34");
            string Str_FuncParam_PremiumFundingCode_Disb = System.Convert.ToString("01");
            string Str_FuncParam_PremiumFundingCode_LAF = System.Convert.ToString("02");
            string Str_FuncParam_PremiumFundingCode_Notes = System.Convert.ToString("03");
            string Str_FuncParam_PremiumFundingCode_Retro = System.Convert.ToString("04");
            string Str_FuncParam_PremiumFundingCode_RetroAlt = System.Convert.ToString("04");
            string Str_FuncParam_PremiumFundingCode_Payfast = System.Convert.ToString("22");
            string Str_FuncParam_PremiumFundingCode_Retail = System.Convert.ToString("34");
            string Str_FuncParam_PremiumFundingCode_BeaconPar = System.Convert.ToString("75");
            string Str_FuncParam_PremiumFundingCode_Surplus_NonPar = System.Convert.ToString("76");
            string Str_FuncParam_PremiumFundingCode_Surplus_Par = System.Convert.ToString("77");
            string Str_FuncParam_PremiumFundingCode_NON_SS_RBI = System.Convert.ToString("78");
            string Str_FuncParam_PremiumFundingCode_NON_SS_Par = System.Convert.ToString("08");
            string Str_FuncParam_PremiumFundingCode_NON_SS_NonPar = System.Convert.ToString("80");
            string Str_FuncParam_PremiumFundingCode_AllOther = System.Convert.ToString("71");
            double Dbl_FuncParam_PercentConstant = AsHelper.ToDouble(100d);
            string Str_FuncParam_ItemIndicator_Zero = System.Convert.ToString("01");
            string Str_FuncParam_ItemIndicator_Negative = System.Convert.ToString("02");
            string Str_FuncParam_ItemIndicator_NOOP = System.Convert.ToString("03");
            string Str_FuncParam_NonLoanOffSetMethod_All = System.Convert.ToString("01");
            string Str_FuncParam_NonLoanOffSetMethod_AllocStd = System.Convert.ToString("02");
            string Str_FuncParam_NonLoanOffSetMethod_AllocTQP = System.Convert.ToString("03");
            string Str_FuncParam_NonLoanOffSetMethod_Seq = System.Convert.ToString("04");
            string Str_FuncParam_NonLoanOffSetMethod_SeqList = System.Convert.ToString("05");
            string Str_FuncParam_PolicyPlanCode_T10STCCream = System.Convert.ToString("52");
            string Str_FuncParam_PolicyPlanCode_T10STCLion = System.Convert.ToString("53");
            string Str_FuncParam_PolicyPlanCode_T15STCCream = System.Convert.ToString("520");
            string Str_FuncParam_PolicyPlanCode_T15STCLion = System.Convert.ToString("530");
            string Str_FuncParam_PolicyPlanCode_T20STCCream = System.Convert.ToString("161");
            string Str_FuncParam_PolicyPlanCode_T20STCLion = System.Convert.ToString("162");
            string Str_FuncParam_PolicyPlanCode_T30STCCream = System.Convert.ToString("163");
            string Str_FuncParam_PolicyPlanCode_T30STCLion = System.Convert.ToString("164");
            string Str_FuncParam_PolicyPlanCode_T15RCCream = System.Convert.ToString("1618");
            string Str_FuncParam_PolicyPlanCode_NonSmoker = System.Convert.ToString("06");
            string Str_FuncParam_PolicyPlanCode_Smoker = System.Convert.ToString("07");
            string Str_FuncParam_PolicyPlanCode_SubStdNN = System.Convert.ToString("08");
            string Str_FuncParam_PolicyPlanCode_SubStdN = System.Convert.ToString("09");
            // One-based year number. The tax factor, rated NSP rate and BOY arrays are indexed
            // with it, one slot past the COI, dividend, withdrawal and PUA-plus arrays, which use
            // YearIndex.
            int YearCountNow = YearIndex + Int_Function_One;
            // The new empty list is replaced two lines down by the list stored under the key, so
            // reads and writes act on that stored list; every array below follows the same
            // three-step pattern.
            List<double?> Tuple_SystemCalcCategoryTaxRate = new List<double?>(AsHelper.ToInt(0));
            Tuple_SystemCalcCategoryTaxRate.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_SystemCalcCategoryTaxRate = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendFactorArrayKey");
            // Factor applied to every dividend-based amount below; read at YearCountNow, not
            // YearIndex.
            double Dbl_FuncParam_SystemCalcCategoryTaxRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_SystemCalcCategoryTaxRate, YearCountNow));
            List<double?> Tuple_SystemCalcCategoryEnhanceCOIRate = new List<double?>(AsHelper.ToInt(0));
            Tuple_SystemCalcCategoryEnhanceCOIRate.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_SystemCalcCategoryEnhanceCOIRate = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "EnhanceCOIRateArrayKey");
            // Per-year COI rate; CalcMaxCOI and both net cash figures scale the want amount by it.
            double Dbl_FuncParam_SystemCalcCategoryEnhanceCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_SystemCalcCategoryEnhanceCOIRate, YearIndex));
            double CalcTaxMemberPolicyOwnerTaxRate = Dbl_FuncParam_SystemCalcCategoryTaxRate;
            // A rate of exactly 1 forces the factor to 1, so CalcMaxCOI becomes 1 - 1 × 1 = 0 and
            // both want amounts below stay 0 instead of dividing by zero.
            if (Dbl_FuncParam_SystemCalcCategoryEnhanceCOIRate == Dbl_Function_One)
            {
                CalcTaxMemberPolicyOwnerTaxRate = Dbl_Function_One;
            }
            List<double?> Tuple_WLIllustCalcDividends_TotalDividendAmountArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_TotalDividendAmountArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_TotalDividendAmountArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "TotalDividendAmountArrayKey");
            double Dbl_WLIllustCalcDividends_TotalDividendAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_TotalDividendAmountArray, YearIndex));
            List<double?> Tuple_WLIllustCalcDividends_PolicyWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_PolicyWithdrawalsArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_PolicyWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PolicyWithdrawalsArrayKey");
            double Dbl_WLIllustCalcDividends_PolicyWithdrawals = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_PolicyWithdrawalsArray, YearIndex));
            // Dividend left after this year's withdrawals; the second pass further deducts next
            // year's premium from it.
            double CalcNetDividend = Dbl_WLIllustCalcDividends_TotalDividendAmount - Dbl_WLIllustCalcDividends_PolicyWithdrawals;
            double CalcMaxEnhance = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection, "MaximumEnhancementKey"));
            double CalcTargetEnhance = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "RequestedEnhancementAmountKey"));
            // The enhancement actually pursued is the lower of the input maximum and the requested
            // amount, e.g. maximum 800 and request 1000 give 800.
            double CalcRequestedEnhanceAmount = AsHelper.MinOf(CalcMaxEnhance, CalcTargetEnhance);
            // Running PUA total; this method overwrites the key near its end with the second-pass
            // total, so what is read here is whatever was last written under that key.
            double CalcPUANetPremiumAvailable = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsDataCollection, "TotalPUAKey"));
            List<double?> Tuple_WLIllustCalcTaFB_PUAPlusPremiumArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcTaFB_PUAPlusPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcTaFB_PUAPlusPremiumArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUAPlusPremiumArrayKey");
            double Dbl_WLIllustCalcTaFB_PUAPlusPremium = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcTaFB_PUAPlusPremiumArray, YearIndex));
            // Shortfall still to be funded: request minus existing PUA minus the factored net
            // dividend, rounded to 5 places. Example: request 1000, total PUA 200, PUA plus 100,
            // net dividend 500 and factor 0.4 give 1000 - 300 - 200 = 500.
            double CalcPUANetAmountAvailable = AsHelper.ToDouble(AsHelper.Round((CalcRequestedEnhanceAmount - (CalcPUANetPremiumAvailable + Dbl_WLIllustCalcTaFB_PUAPlusPremium) - (CalcNetDividend * CalcTaxMemberPolicyOwnerTaxRate)), 5));
            // Share of each unit left after COI is charged at the factored rate; with COI rate 0.5
            // and factor 0.4 this is 1 - 0.2 = 0.8.
            double CalcMaxCOI = AsHelper.ToDouble(AsHelper.Round(Dbl_Function_One - (Dbl_FuncParam_SystemCalcCategoryEnhanceCOIRate * CalcTaxMemberPolicyOwnerTaxRate), 5));
            double CalcWantCOIRateDefaultValue = Dbl_Function_Zero;
            // A zero or negative divisor leaves the want amount at 0.
            if (CalcMaxCOI > Dbl_Function_Zero)
            {
                CalcWantCOIRateDefaultValue = (CalcPUANetAmountAvailable / CalcMaxCOI);
            }
            // The want amount is capped at the request, rounded to a whole number and then floored
            // at 0 on the next line; in the example 500 / 0.8 = 625 stays 625.
            double CalcWantCOIRate = AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(CalcRequestedEnhanceAmount, CalcWantCOIRateDefaultValue), 0));
            CalcWantCOIRate = AsHelper.MaxOf(Dbl_Function_Zero, CalcWantCOIRate);
            // Cash left from the net dividend after paying COI on the want amount, factored and
            // rounded whole: (500 - 625 × 0.5) × 0.4 = 75.
            double CalcPUANetCashAvailable = AsHelper.ToDouble(AsHelper.Round(((CalcNetDividend - (CalcWantCOIRate * Dbl_FuncParam_SystemCalcCategoryEnhanceCOIRate)) * CalcTaxMemberPolicyOwnerTaxRate), 0));
            // Negative of the existing PUA (-300 in the example); it is the floor that keeps the
            // COI charge from taking the total PUA below zero.
            double CalcMinCOIForPUA = -((CalcPUANetPremiumAvailable + Dbl_WLIllustCalcTaFB_PUAPlusPremium));
            double CalcCashPUAPremiumAmount = Dbl_Function_Zero;
            // When cash is at least the floor, the enhancement amount is request + floor - cash
            // (1000 - 300 - 75 = 625). Taking MaxOf and MinOf as larger and smaller value, the
            // steps that follow always end at that amount, except that a zero want amount with a
            // non-positive enhancement amount gives 0.
            if (CalcPUANetCashAvailable >= CalcMinCOIForPUA)
            {
                double CalcPUAPlusEnhanceAmount = ((CalcRequestedEnhanceAmount + CalcMinCOIForPUA) - CalcPUANetCashAvailable);
                CalcCashPUAPremiumAmount = AsHelper.MaxOf(CalcWantCOIRate, CalcPUAPlusEnhanceAmount);
                if (CalcCashPUAPremiumAmount > Dbl_Function_Zero)
                {
                    // Subtracting the excess of the want amount over the enhancement amount brings
                    // a larger want amount back down to the enhancement amount; when the
                    // enhancement amount is the larger, nothing is subtracted.
                    double CalcHalfDeviationPUAPlusEnhanceAmount = AsHelper.MaxOf(Dbl_Function_Zero, (CalcWantCOIRate - CalcPUAPlusEnhanceAmount));
                    CalcCashPUAPremiumAmount = CalcCashPUAPremiumAmount - CalcHalfDeviationPUAPlusEnhanceAmount;
                }
            }
            // Complementary to the branch above: when cash is below the floor, the full request is
            // recorded as the enhancement amount.
            if (CalcPUANetCashAvailable < CalcMinCOIForPUA)
            {
                CalcCashPUAPremiumAmount = CalcRequestedEnhanceAmount;
            }
            // Cash clamped at the floor, so the rounded total PUA on the next line is never below
            // zero; in the example 200 + 100 + 75 = 375.
            double CalcPUACOIPremiumAmount = AsHelper.MaxOf(CalcMinCOIForPUA, CalcPUANetCashAvailable);
            double CalcTotalPUAPremiumAmount = AsHelper.ToDouble(AsHelper.Round(CalcPUANetPremiumAvailable + Dbl_WLIllustCalcTaFB_PUAPlusPremium + CalcPUACOIPremiumAmount, 0));
            List<double?> Tuple_WLIllustCalcDividends_RatedPUA_NSPRateArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_RatedPUA_NSPRateArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_RatedPUA_NSPRateArray = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "RatedPUA_NSPRateArrayKey");
            double Dbl_WLIllustCalcDividends_RatedPUA_NSPRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcDividends_RatedPUA_NSPRateArray, YearCountNow));
            // The rate is taken per thousand and capped at 1, e.g. 650 gives 0.65; the same factor
            // is reused for the second-pass cash value.
            double CalcPUACashValue = AsHelper.MinOf(Dbl_Function_One, 0.001 * Dbl_WLIllustCalcDividends_RatedPUA_NSPRate);
            double CalcPUACashValueAmount = AsHelper.ToDouble(AsHelper.Round(CalcTotalPUAPremiumAmount * CalcPUACashValue, 0));
            List<double?> Tuple_WLIllustCalcDividends_EnhanceDeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_EnhanceDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_EnhanceDeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "EnhanceDeathBenefitArrayKey");
            // First-pass results go into the YearIndex slot. The enhancement amount goes to the
            // enhance death benefit array, the total PUA to the PUA death benefit array and its
            // cash value to the PUA cash value array.
            Tuple_WLIllustCalcDividends_EnhanceDeathBenefitArray[YearIndex] = CalcCashPUAPremiumAmount;
            List<double?> Tuple_WLIllustCalcDividends_PUADeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_PUADeathBenefitArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_PUADeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUADeathBenefitArrayKey");
            Tuple_WLIllustCalcDividends_PUADeathBenefitArray[YearIndex] = CalcTotalPUAPremiumAmount;
            List<double?> Tuple_WLIllustCalcDividends_PUA_CSVArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustCalcDividends_PUA_CSVArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustCalcDividends_PUA_CSVArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PUA_CSVArrayKey");
            Tuple_WLIllustCalcDividends_PUA_CSVArray[YearIndex] = CalcPUACashValueAmount;
            // Each modified list is stored back under the key it was read from.
            AsHelper.CollectionSetValue(DividendsDataCollection, "EnhanceDeathBenefitArrayKey", Tuple_WLIllustCalcDividends_EnhanceDeathBenefitArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "PUADeathBenefitArrayKey", Tuple_WLIllustCalcDividends_PUADeathBenefitArray);
            AsHelper.CollectionSetValue(DividendsDataCollection, "PUA_CSVArrayKey", Tuple_WLIllustCalcDividends_PUA_CSVArray);
            // Both counters equal YearIndex + 1; the third is YearIndex + 2, which is compared
            // with the premium offset year.
            int Int_WLIllustCalcAccDW = YearIndex + Int_Function_One;
            int Int_WLIllustCalcYearCountNow = YearIndex + Int_Function_OperationIndex_One;
            int Int_WLIllustCalcYearsToIlluSubCalcAccDW = Int_WLIllustCalcYearCountNow + Int_Function_OperationIndex_One;
            // Threshold compared with YearIndex + 2, read from the dividends collection, while the
            // illustrated year count comes from the premiums collection.
            int Int_WLIllustCalcWLLifePaymentDataEntry = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsDataCollection, "YearOfPremiumOffsetKey"));
            int Int_WLIllustCalcWLLifePremiumPayingPeriod = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            double CalcPremAmt = Dbl_Function_Zero;
            // Next year's premium is deducted only when YearIndex + 2 reaches the offset and
            // YearIndex + 1 is still inside the illustrated years, which also keeps the premium
            // index below the illustrated year count. Example: with offset 3 and 10 years,
            // YearIndex 1 reads slot 2, while YearIndex 9 fails 10 < 10 and deducts 0.
            if ((Int_WLIllustCalcYearsToIlluSubCalcAccDW >= Int_WLIllustCalcWLLifePaymentDataEntry) && (Int_WLIllustCalcYearCountNow < Int_WLIllustCalcWLLifePremiumPayingPeriod))
            {
                List<double?> Tuple_WLIllustCalcPremPayment_TotalPremiumArray = new List<double?>(AsHelper.ToInt(0));
                Tuple_WLIllustCalcPremPayment_TotalPremiumArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                Tuple_WLIllustCalcPremPayment_TotalPremiumArray = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalPremiumArrayKey");
                CalcPremAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(Tuple_WLIllustCalcPremPayment_TotalPremiumArray, Int_WLIllustCalcAccDW));
            }
            // Second-pass base: net dividend less next year's premium, e.g. 500 - 300 = 200.
            double CalcPUAPlusPremiumAmount = Dbl_WLIllustCalcDividends_TotalDividendAmount - Dbl_WLIllustCalcDividends_PolicyWithdrawals - CalcPremAmt;
            // Repeats the first-pass formulas with this base in place of the net dividend, reusing
            // CalcMaxCOI: 1000 - 300 - 200 × 0.4 = 620, and 620 / 0.8 = 775 for the want amount.
            double CalcCalcPUANetAmoutAvail = AsHelper.ToDouble(AsHelper.Round(CalcRequestedEnhanceAmount - (CalcPUANetPremiumAvailable + Dbl_WLIllustCalcTaFB_PUAPlusPremium) - (CalcPUAPlusPremiumAmount * CalcTaxMemberPolicyOwnerTaxRate), 5));
            double CalcWantCOIRateWithPuaPrem = Dbl_Function_Zero;
            if (CalcMaxCOI > Dbl_Function_Zero)
            {
                CalcWantCOIRateWithPuaPrem = (CalcCalcPUANetAmoutAvail / CalcMaxCOI);
            }
            double CalcWantCOIRatewithPUAPrem = AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(CalcRequestedEnhanceAmount, CalcWantCOIRateWithPuaPrem), 0));
            CalcWantCOIRatewithPUAPrem = AsHelper.MaxOf(Dbl_Function_Zero, CalcWantCOIRatewithPUAPrem);
            // (200 - 775 × 0.5) × 0.4 = -75, above the -300 floor, so the new total is 200 + 100 -
            // 75 = 225.
            double CalcPUANetCashAvalWithPUAPrem = AsHelper.ToDouble(AsHelper.Round(((CalcPUAPlusPremiumAmount - (CalcWantCOIRatewithPUAPrem * Dbl_FuncParam_SystemCalcCategoryEnhanceCOIRate)) * CalcTaxMemberPolicyOwnerTaxRate), 0));
            double CalcPUACOIPremAmount = AsHelper.MaxOf(CalcMinCOIForPUA, CalcPUANetCashAvalWithPUAPrem);
            double CalcNewTotalPUAPremAmount = AsHelper.ToDouble(AsHelper.Round(CalcPUANetPremiumAvailable + Dbl_WLIllustCalcTaFB_PUAPlusPremium + CalcPUACOIPremAmount, 0));
            double CalcPUACashValueAmount2 = AsHelper.ToDouble(AsHelper.Round(CalcNewTotalPUAPremAmount * CalcPUACashValue, 0));
            // This second-pass total, not the first-pass one written to the death benefit array,
            // replaces the running total that the next call reads as its starting total.
            AsHelper.CollectionSetValue(DividendsDataCollection, "TotalPUAKey", CalcNewTotalPUAPremAmount);
            AsHelper.CollectionSetValue(DividendsDataCollection, "PUACashValueKey", CalcPUACashValueAmount2);
            List<double?> Tuple_WLIllustDividends_BOYTotalPUAArray = new List<double?>(AsHelper.ToInt(0));
            Tuple_WLIllustDividends_BOYTotalPUAArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
            Tuple_WLIllustDividends_BOYTotalPUAArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
            // Stored as the beginning-of-year value for the following year, slot YearIndex + 1.
            Tuple_WLIllustDividends_BOYTotalPUAArray[YearCountNow] = CalcNewTotalPUAPremAmount;
            AsHelper.CollectionSetValue(DividendsDataCollection, "BOYTotalPUAArrayKey", Tuple_WLIllustDividends_BOYTotalPUAArray);
            // The BOY cash value is written only while YearIndex + 1 is inside the illustrated
            // years, so the final illustrated year leaves that slot unchanged.
            if (Int_WLIllustCalcWLLifePremiumPayingPeriod > Int_WLIllustCalcAccDW)
            {
                List<double?> Tuple_WLIllustDividends_BOY_PUA_CSVArray = new List<double?>(AsHelper.ToInt(0));
                Tuple_WLIllustDividends_BOY_PUA_CSVArray.AddRange(Enumerable.Repeat<double?>(new double?(0d), AsHelper.ToInt(0)));
                Tuple_WLIllustDividends_BOY_PUA_CSVArray = (List<double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOY_PUA_CSVArrayKey");
                Tuple_WLIllustDividends_BOY_PUA_CSVArray[YearCountNow] = CalcPUACashValueAmount2;
                AsHelper.CollectionSetValue(DividendsDataCollection, "BOY_PUA_CSVArrayKey", Tuple_WLIllustDividends_BOY_PUA_CSVArray);
            }
            return DividendsDataCollection;
        }
    }
}
