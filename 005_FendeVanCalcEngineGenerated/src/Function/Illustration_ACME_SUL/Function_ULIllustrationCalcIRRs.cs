/*
 * Gathers per-year arrays from the shared output dictionary, derives a net yearly cash flow for
 * each year, and stores a death-benefit IRR array back into that dictionary. The dictionary must
 * already hold LastIllustratedYearKey and the planned-deposit, fund-value-deposit,
 * pre-tax-withdrawal, requested-loan and policy-death-benefit arrays under their keys before
 * Execute runs. Each array read is passed through DeepClone and may have items removed when it is
 * longer than LastIllustratedYearKey. The net flow for each year is fund value deposits minus
 * pre-tax withdrawals minus requested loans. Function_ULIllustrationCalcIRR.Execute then receives
 * the year count, the death benefit array and the net flows, and fills YearlyDeathBenefitIRRArray
 * through a ref parameter. That array is written into the same dictionary that is returned.
 */
using Ninject;
using Ninject.Parameters;
using Ninject.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Static and holds no per-call state; the only shared member is the helper resolved once for
    /// the class, so calls differ only by the context and dictionary passed in.
    /// </summary>
    public static class Function_ULIllustrationCalcIRRs
    {
        /// <summary>
        /// Resolved from the Ninject kernel during static initialization and reused by every call;
        /// if the kernel has no IAsHelper binding, the failure surfaces when this class is first
        /// used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Reads its inputs from OutputArraysCollection and writes the result into that same
        /// dictionary, so the caller sees the change even if it ignores the return value. A key
        /// missing from the dictionary, or an entry that is not a List&lt;double?&gt;, makes the
        /// matching read or cast below fail. The opening string constants and flowControl values
        /// are local and never reach the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection)
        {
            //----
            // Constants: Definition of 1-to-N selection constants
            // OutputVar: PolicyLevel = 01
            string PolicyLevelIndividual_01_LCG3915 = Convert.ToString("01");
            // OutputVar: RiderNum = 02
            string RiderNum_02_LCG3915 = Convert.ToString("02");
            // OutputVar: PolicyType = 01
            string PolicyTypeIL_01_BCG6541 = Convert.ToString("01");
            // OutputVar: PolicyType = 02
            string PolicyTypeLogic_Illustrations_BCG6541 = Convert.ToString("02");
            // OutputVar: PolicyType = 01
            string PolicyTypeIL_01_FCG06162_7836 = Convert.ToString("01");
            // OutputVar: PolicyType = 03
            string PolicyTypeAML_03_FCG06162_7836 = Convert.ToString("03");
            // OutputVar: White = 01
            string White_01_FCG06080_7895 = Convert.ToString("01");
            // OutputVar: Black = 12
            string Black_12_FCG06080_7895 = Convert.ToString("12");
            // OutputVar: VitalityS_10 = T10
            string VitalityS_10_VitalityS_10_7711 = Convert.ToString("T10");
            // OutputVar: VitalityS_10_RPB = T10RPB
            string VitalityS_10_RPB_VitalityS_10_RPB_7711 = Convert.ToString("T10RPB");
            // OutputVar: VitalityS_15 = T15
            string VitalityS_15_VitalityS_15_7711 = Convert.ToString("T15");
            // OutputVar: VitalityS_20 = T20
            string VitalityS_20_VitalityS_20_7711 = Convert.ToString("T20");
            // OutputVar: VitalityS_30 = T30
            string VitalityS_30_VitalityS_30_7711 = Convert.ToString("T30");
            // OutputVar: Individual = 01
            string Individual_01_AK10006 = Convert.ToString("01");
            // OutputVar: Exec_Payor_Death_PlusES = 02
            string Exec_Payor_Death_PlusES_02_AK10006 = Convert.ToString("02");
            // OutputVar: Payor_Cheque_Death_PlusES = 03
            string Payor_Cheque_Death_PlusES_03_AK10006 = Convert.ToString("03");
            // OutputVar: Individual = 01
            string Individual_01_AF02_SI_AK11796 = Convert.ToString("01");
            // OutputVar: Exec_Payor_Death_PlusES = 03
            string Exec_Payor_Death_PlusES_03_AK11796 = Convert.ToString("03");
            // OutputVar: Payor_Cheque_Death_PlusES = 02
            string Payor_Cheque_Death_PlusES_02_AK11796 = Convert.ToString("02");
            // OutputVar: Collateral = 04
            string Collateral_04_AK11796 = Convert.ToString("04");
            // OutputVar: PRICodeIDT = 37
            string PRICodeIDT_37_BK13122 = Convert.ToString("37");
            // OutputVar: PaymentModeBILMODE = 01
            string PaymentModeBILMODE_01_BK13049_5214 = Convert.ToString("01");
            // OutputVar: Guarantee_To_Age_100 = 35
            string Guarantee_To_Age_100_35_BK13046 = Convert.ToString("35");
            // OutputVar: SaguaroM2_20 = 20
            string SaguaroM2_20_SaguaroM2_20_3332 = Convert.ToString("20");
            // OutputVar: White_Soil = 07
            string White_Soil_07_AK11042 = Convert.ToString("07");
            // OutputVar: ClaimStops = 00
            string ClaimStops_00_AK11939_5067 = Convert.ToString("00");
            // OutputVar: WeightYes = 01
            string WeightYes_01_VitalityS_20_6788 = Convert.ToString("01");
            // OutputVar: WeightNo = 02
            string WeightNo_02_VitalityS_20_6788 = Convert.ToString("02");
            // OutputVar: Policy_One = 01
            string Policy_One_01_FlipLC_6327 = Convert.ToString("01");
            // OutputVar: Policy_Two = 02
            string Policy_Two_02_FlipLC_6327 = Convert.ToString("02");
            // OutputVar: PC_Product_Code = 00
            string PC_Product_Code_00_BK12299 = Convert.ToString("00");
            // OutputVar: Wholesale = 11
            string Wholesale_11_APP_AF01 = Convert.ToString("11");
            // OutputVar: Retail = 10
            string Retail_10_APP_AF01 = Convert.ToString("10");
            // OutputVar: Saguaro_M2_R = 79
            string Saguaro_M2_R_79_BK13129_4852 = Convert.ToString("79");
            // OutputVar: PolicyFormSKU1 = 01
            string PolicyFormSKU1_01_G3836_4937 = Convert.ToString("01");
            // OutputVar: PolicyFormSKU4 = 04
            string PolicyFormSKU4_04_G3836_4937 = Convert.ToString("04");
            // OutputVar: SKU4_LTC_Rider = 71
            string SKU4_LTC_Rider_71_G3836_4937 = Convert.ToString("71");
            // OutputVar: PolicyForm_SLOCIL = 34
            string PolicyForm_SLOCIL_34_G3836_4937 = Convert.ToString("34");
            // OutputVar: PolicyFormSyleRoOmni = 01
            string PolicyFormSyleRoOmni_01_G3836_4937 = Convert.ToString("01");
            // OutputVar: PolicyFormSyleRoOptimum = 02
            string PolicyFormSyleRoOptimum_02_G3836_4937 = Convert.ToString("02");
            // OutputVar: PolicyFormSyleRoOmniPlus = 03
            string PolicyFormSyleRoOmniPlus_03_G3836_4937 = Convert.ToString("03");
            // OutputVar: PolicyFormSyleRoOptimumPlus = 04
            string PolicyFormSyleRoOptimumPlus_04_G3836_4937 = Convert.ToString("04");
            // OutputVar: PolicyForm_SLOC = 01
            string PolicyForm_SLOC_01_APP_AF12_6584 = Convert.ToString("01");
            // OutputVar: PolicyForm_02 = 02
            string PolicyForm_02_APP_AF12_6584 = Convert.ToString("02");
            // OutputVar: PolicyForm_SLOC_IL = 34
            string PolicyForm_SLOC_IL_34_APP_AF12_6584 = Convert.ToString("34");
            // OutputVar: PolicyFormSLOCp12 = 300
            string PolicyFormSLOCp12_300_G3914 = Convert.ToString("300");
            // OutputVar: PolicyFormSLOCp20 = 341
            string PolicyFormSLOCp20_341_G3914 = Convert.ToString("341");
            // OutputVar: PolicyFormSLOCR = 301
            string PolicyFormSLOCR_301_G3914 = Convert.ToString("301");
            // OutputVar: PolicyFormSLOCp20R = 340
            string PolicyFormSLOCp20R_340_G3914 = Convert.ToString("340");
            // OutputVar: PolicyFormSLOIp12 = 701
            string PolicyFormSLOIp12_701_G3914 = Convert.ToString("701");
            // OutputVar: PolicyFormSLOIp20 = 700
            string PolicyFormSLOIp20_700_G3914 = Convert.ToString("700");
            // OutputVar: PolicyFormSLOCP20ADB = 3401
            string PolicyFormSLOCP20ADB_3401_G3914 = Convert.ToString("3401");
            // OutputVar: PolicyFormSLOCP20SOE = 3402
            string PolicyFormSLOCP20SOE_3402_G3914 = Convert.ToString("3402");
            // OutputVar: PolicyFormSLOCP20CIS = 3403
            string PolicyFormSLOCP20CIS_3403_G3914 = Convert.ToString("3403");
            // OutputVar: PRICodeSCWOMNIOPTIMUMILSLOC = 131
            string PRICodeSCWOMNIOPTIMUMILSLOC_131_G3914 = Convert.ToString("131");
            // OutputVar: PRICodeSCWSLOCMINUS = 137
            string PRICodeSCWSLOCMINUS_137_G3914 = Convert.ToString("137");
            // OutputVar: CashNonCash_CashBonus = 520
            string CashNonCash_CashBonus_520_G3836_4937 = Convert.ToString("520");
            // OutputVar: CashNonCash_CurrentInterest = 530
            string CashNonCash_CurrentInterest_530_G3836_4937 = Convert.ToString("530");
            // OutputVar: Guarantee_To_Age_100 = 700
            string Guarantee_To_Age_100_700_G3836_4937 = Convert.ToString("700");
            // OutputVar: Guarantee_To_Age_105 = 701
            string Guarantee_To_Age_105_701_G3836_4937 = Convert.ToString("701");
            // OutputVar: RateClassStandard = 01
            string RateClassStandard_01_BK10128_5224 = Convert.ToString("01");
            // OutputVar: RateClassSubStandard = 02
            string RateClassSubStandard_02_BK10128_5224 = Convert.ToString("02");
            // OutputVar: ES_Standard = 01
            string ES_Standard_01_HK10268_4307 = Convert.ToString("01");
            // OutputVar: ES_SubStandard = 02
            string ES_SubStandard_02_HK10268_4307 = Convert.ToString("02");
            // OutputVar: ES_Smoker = 03
            string ES_Smoker_03_HK10268_4307 = Convert.ToString("03");
            // OutputVar: RateClass_Standard = 01
            string RateClass_Standard_01_BK10023 = Convert.ToString("01");
            // OutputVar: RateClass_Substandard = 02
            string RateClass_Substandard_02_BK10023 = Convert.ToString("02");
            // OutputVar: RateClass_Smoker = 01
            string RateClass_Smoker_01_BCG6540 = Convert.ToString("01");
            // OutputVar: RateClass_NonSmoker = 03
            string RateClass_NonSmoker_03_BCG6540 = Convert.ToString("03");
            // OutputVar: RateClass_ANBS = 02
            string RateClass_ANBS_02_AK11340 = Convert.ToString("02");
            // OutputVar: RateClass_SNBS = 04
            string RateClass_SNBS_04_AK11340 = Convert.ToString("04");
            // OutputVar: RateClass_Other = 05
            string RateClass_Other_05_AK11340 = Convert.ToString("05");
            // OutputVar: LTC_Benefits = 01
            string LTC_Benefits_01_APP_IN12E = Convert.ToString("01");
            // OutputVar: Benefit_02 = 02
            string Benefit_02_APP_IN12E = Convert.ToString("02");
            // OutputVar: Benefit_03 = 03
            string Benefit_03_APP_IN12E = Convert.ToString("03");
            // OutputVar: Benefit_04 = 04
            string Benefit_04_APP_IN12E = Convert.ToString("04");
            // OutputVar: Benefit_22 = 22
            string Benefit_22_APP_IN12E = Convert.ToString("22");
            // OutputVar: Benefit_34 = 34
            string Benefit_34_APP_IN12E = Convert.ToString("34");
            // OutputVar: Benefit_75 = 75
            string Benefit_75_APP_IN12E = Convert.ToString("75");
            // OutputVar: Benefit_76 = 76
            string Benefit_76_APP_IN12E = Convert.ToString("76");
            // OutputVar: Benefit_77 = 77
            string Benefit_77_APP_IN12E = Convert.ToString("77");
            // OutputVar: Benefit_78 = 78
            string Benefit_78_APP_IN12E = Convert.ToString("78");
            // OutputVar: Coverage_Units = 08
            string Coverage_Units_08_AP000055 = Convert.ToString("08");
            // OutputVar: Expiry_Age = 80
            string Expiry_Age_80_AP000006 = Convert.ToString("80");
            // InputVar: PolicyFaceIND = 01
            string PolicyFaceIND_01_BK10140_4090_7699 = Convert.ToString("01");
            // InputVar: PolicyFaceJNT = 02
            string PolicyFaceJNT_02_BK10140_4090_7699 = Convert.ToString("02");
            //----
            //. VAR flowControl0=NoFlow
            int flowControl0 = AsHelper.ToInt(3);
            //. VAR flowControl2=MainScreenFlow
            int flowControl2 = AsHelper.ToInt(1);
            //. VAR flowControl1=CalculationFlow
            int flowControl1 = AsHelper.ToInt(2);
            //. VAR LastIllustratedYearKey=LastIllustratedYearKey
            int LastIllustratedYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,"LastIllustratedYearKey"));
            //. VAR YearlyPlannedDepositsArray=YearlyPlannedDepositsArrayKey
            List<double?> YearlyPlannedDepositsArray = new List<double?>(AsHelper.ToInt(0));
            // The starting list is replaced on the next assignment, so its contents never affect
            // the result.
            YearlyPlannedDepositsArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            // The list stored under the key is cast to List<double?> and passed through DeepClone,
            // and the rest of the method works on what DeepClone returns.
            YearlyPlannedDepositsArray = AsHelper.DeepClone<double?>((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyPlannedDepositsArrayKey"));
            //.Remove extra elements in YearlyPlannedDepositsArray, as necessary:
            int yearlyplanneddepositsarraycount = (int)YearlyPlannedDepositsArray.Count;
            // Removal happens only when the array is longer than LastIllustratedYearKey. For
            // example, with LastIllustratedYearKey 30, a 31-item array goes through the removal
            // step and a 30-item array is left as read.
            if (yearlyplanneddepositsarraycount > LastIllustratedYearKey)
            {
                // The removal below works on the result of this DeepClone call rather than on the
                // list assigned a few lines earlier.
                YearlyPlannedDepositsArray = AsHelper.DeepClone<double?>(YearlyPlannedDepositsArray);
                // RemoveItems receives a one-item index list that holds LastIllustratedYearKey; in
                // the 31-item example that is index 30, the last position.
                AsHelper.RemoveItems<double?>(YearlyPlannedDepositsArray,(IList<int>)new List<int>{(int)LastIllustratedYearKey});
            }
            //. VAR YearlyPreTaxWithdrawalsArray=YearlyPreTaxWithdrawalsArrayKey
            List<double?> YearlyPreTaxWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
            // Same placeholder pattern as the planned deposits: the list built here is overwritten
            // by the next assignment.
            YearlyPreTaxWithdrawalsArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            // These withdrawals are subtracted from the fund value deposits when the net yearly
            // flow is computed further down.
            YearlyPreTaxWithdrawalsArray = AsHelper.DeepClone<double?>((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyPreTaxWithdrawalsArrayKey"));
            //.Remove extra elements in YearlyPreTaxWithdrawalsArray, as necessary:
            int yearlypretaxwithdrawalsarraycount = (int)YearlyPreTaxWithdrawalsArray.Count;
            // Same length test as for planned deposits, comparing the item count with
            // LastIllustratedYearKey.
            if (yearlypretaxwithdrawalsarraycount > LastIllustratedYearKey)
            {
                // As above, the removal acts on what DeepClone returns here.
                YearlyPreTaxWithdrawalsArray = AsHelper.DeepClone<double?>(YearlyPreTaxWithdrawalsArray);
                // The single index handed to RemoveItems is LastIllustratedYearKey.
                AsHelper.RemoveItems<double?>(YearlyPreTaxWithdrawalsArray,(IList<int>)new List<int>{(int)LastIllustratedYearKey});
            }
            //. VAR YearlyRequestedPreTaxLoansArray=YearlyRequestedPreTaxLoansArrayKey
            List<double?> YearlyRequestedPreTaxLoansArray = new List<double?>(AsHelper.ToInt(0));
            // Placeholder list, replaced by the next assignment.
            YearlyRequestedPreTaxLoansArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            // The requested loans are the third term of the net yearly flow and are subtracted
            // along with the withdrawals.
            YearlyRequestedPreTaxLoansArray = AsHelper.DeepClone<double?>((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyRequestedPreTaxLoansArrayKey"));
            //.Remove extra elements in YearlyRequestedPreTaxLoansArray, as necessary:
            int yearlyrequestedpretaxloansarraycount = (int)YearlyRequestedPreTaxLoansArray.Count;
            // Removal runs only when the item count is above LastIllustratedYearKey.
            if (yearlyrequestedpretaxloansarraycount > LastIllustratedYearKey)
            {
                // As above, the removal acts on what DeepClone returns.
                YearlyRequestedPreTaxLoansArray = AsHelper.DeepClone<double?>(YearlyRequestedPreTaxLoansArray);
                // Called with a one-item index list holding LastIllustratedYearKey.
                AsHelper.RemoveItems<double?>(YearlyRequestedPreTaxLoansArray,(IList<int>)new List<int>{(int)LastIllustratedYearKey});
            }
            //. VAR YearlyFundValueDepositsArray=YearlyFundValueDepositsArrayKey
            List<double?> YearlyFundValueDepositsArray = new List<double?>(AsHelper.ToInt(0));
            // Placeholder list, replaced by the next assignment.
            YearlyFundValueDepositsArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            // The fund value deposits are the starting term of the net flow; the planned deposits
            // read earlier do not enter that calculation.
            YearlyFundValueDepositsArray = AsHelper.DeepClone<double?>((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyFundValueDepositsArrayKey"));
            //.Remove extra elements in YearlyFundValueDepositsArray, as necessary:
            int yearlyfundvaluedepositsarraycount = (int)YearlyFundValueDepositsArray.Count;
            // Same length test against LastIllustratedYearKey as for the other arrays.
            if (yearlyfundvaluedepositsarraycount > LastIllustratedYearKey)
            {
                // As above, the removal acts on what DeepClone returns.
                YearlyFundValueDepositsArray = AsHelper.DeepClone<double?>(YearlyFundValueDepositsArray);
                // The index handed to RemoveItems is LastIllustratedYearKey.
                AsHelper.RemoveItems<double?>(YearlyFundValueDepositsArray,(IList<int>)new List<int>{(int)LastIllustratedYearKey});
            }
            //. VAR YearlyDepositsArray=YearlyDepositsArrayKey
            List<double?> YearlyDepositsArray = new List<double?>(AsHelper.ToInt(0));
            // The target size comes from GetMinLength over exactly the three lists read in the
            // loop below, and the loop runs to that size, so its index is meant to stay inside
            // each of them.
            AsHelper.Resize<double?>(ref YearlyDepositsArray,AsHelper.GetMinLength(new IList[]{YearlyFundValueDepositsArray,YearlyPreTaxWithdrawalsArray,YearlyRequestedPreTaxLoansArray}));
            //.Transferring values from input array "YearlyFundValueDepositsArray" to output array "YearlyDepositsArray".
            //.Indexes for YearlyDepositsArray: 0 .. numberOfIterationsIn_YearlyDepositsArray - 1
            for (int idx = 0; idx < YearlyDepositsArray.Count; ++idx) {
              // Net flow for one year is fund value deposit minus pre-tax withdrawal minus
              // requested loan. For example, 1000 deposited, 200 withdrawn and 100 borrowed gives
              // 700; 0 deposited with a 500 withdrawal gives -500. Reading .Value on a null entry
              // throws InvalidOperationException, so every entry in range must hold a number.
              YearlyDepositsArray[idx] = YearlyFundValueDepositsArray[idx].Value - YearlyPreTaxWithdrawalsArray[idx].Value - YearlyRequestedPreTaxLoansArray[idx].Value; //=2609
            };
            //. VAR YearlyPolicyDeathBenefitArray=YearlyPolicyDeathBenefitArrayKey
            List<double?> YearlyPolicyDeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            // Placeholder list, replaced by the next assignment.
            YearlyPolicyDeathBenefitArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            // The death benefit values are passed with the net flows to the IRR routine and are
            // not combined with them in this method.
            YearlyPolicyDeathBenefitArray = AsHelper.DeepClone<double?>((List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection,"YearlyPolicyDeathBenefitArrayKey"));
            //.Remove extra elements in YearlyPolicyDeathBenefitArray, as necessary:
            int yearlypolicydeathbenefitarraycount = (int)YearlyPolicyDeathBenefitArray.Count;
            // The same trimming rule as the cash flow arrays, keyed on LastIllustratedYearKey.
            if (yearlypolicydeathbenefitarraycount > LastIllustratedYearKey)
            {
                // As above, the removal acts on what DeepClone returns.
                YearlyPolicyDeathBenefitArray = AsHelper.DeepClone<double?>(YearlyPolicyDeathBenefitArray);
                // The index handed to RemoveItems is LastIllustratedYearKey.
                AsHelper.RemoveItems<double?>(YearlyPolicyDeathBenefitArray,(IList<int>)new List<int>{(int)LastIllustratedYearKey});
            }
            //. VAR maxNumOfYears=LastIllustratedYearKey
            var maxNumOfYears = LastIllustratedYearKey;
            //. VAR YearlyDeathBenefitIRRArray=YearlyDeathBenefitIRRArrayKey
            List<double?> YearlyDeathBenefitIRRArray = new List<double?>(AsHelper.ToInt(0));
            // Starts as a placeholder; because it is passed by ref below, the callee can fill it
            // or replace it, and whatever it holds afterwards is what gets stored.
            YearlyDeathBenefitIRRArray.AddRange(Enumerable.Repeat<double?>((double?)0d, AsHelper.ToInt(0)));

            //. UFun ULIllustrationCalcIRR.zef: #CalcIRR(maxNumOfYears as obj, YearlyPolicyDeathBenefitArray as obj, YearlyDepositsArray as obj, result &YearlyDeathBenefitIRRArray as obj)
            double RESULT1 = Function_ULIllustrationCalcIRR.Execute(illusCtx, maxNumOfYears, YearlyPolicyDeathBenefitArray, YearlyDepositsArray, ref YearlyDeathBenefitIRRArray);
            // Stores the IRR array under YearlyDeathBenefitIRRArrayKey in the caller's dictionary;
            // the double returned by the IRR call is not stored.
            AsHelper.CollectionSetValue(OutputArraysCollection,"YearlyDeathBenefitIRRArrayKey",YearlyDeathBenefitIRRArray);
            // Returns the same dictionary instance that was passed in, now holding the IRR array
            // under its key.
            return OutputArraysCollection;
          }
        }
}
