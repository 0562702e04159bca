/*
 * Applies the current year's UL face-amount change and any maturing term segments to the ETP
 * arrays held in the scenario's ETP collection. The indexed change minus the withdrawal change
 * gives a net change, which is split into an increase and a decrease. A decrease trims or removes
 * entries from the end of five parallel ETP_UL arrays. An increase adds to element 0, capped at 8%
 * of the beginning-of-year UL plus term ETP face, and appends any remainder as a new entry across
 * all five arrays. Then the amounts of term segments whose maturity trigger fires this month are
 * subtracted from element 0 of the ETP_TERM array. Every array is read from ETPsDataCollection and
 * written back under its own key, and that collection is then stored back into the scenario
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationProcessETPFaceChange
    {
        /// <summary>
        /// Resolved once from the Ninject kernel and shared by every call; all collection reads,
        /// writes, rounding and min/max go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Expects ScenarioDataCollection to hold the segments, ETP, BOY ETP and input arrays
        /// collections plus the month, year and face-change values. OutputArraysCollection is only
        /// read, and only from year 2 on.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,  
Dictionary<string, object> ScenarioDataCollection, 
Dictionary<string, object> OutputArraysCollection)
        {
            // Step 1: Local variable declaration ...
            // Notice that the "Step" numbers do NOT carried over from the ILF into the CalcStep implementations,
            // for ease in later integration of recursive calls.


            // A. Variable Declarations:
            int cintIllusMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            int cintIllusYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            double dcBigNumber = 999999999999;
            int n0 = 1;
            double dcOne = 1;
            double dcZero = 0.00;
            // n1 holds 0 and serves below as the index of the first ETP element and as the
            // duration given to a new ETP entry.
            int n1 = 0;
            int n0c = 0;
            int cintNegativeOne = -1;
            double dcNegativeOne = -1.00;
            string UlReport_UsedKey_Checked = "CHECKED";
            string UlReport_UsedKey_UnChecked = "UNCHECKED";
            bool ndTrue = true;
            bool n1n2False = false;
            string BasicABCCodetoreturn = "01";
            string IULPREMIUM = "00";
            // Icounter holds 1, the trigger value that marks a term segment as maturing in the
            // current month.
            int Icounter = 1;
            int Icounter0 = 0;
            string DecreaseType = "NA";
            double PIQuestionAnswer = 3.141592;
            int Numpoint25 = 2;
            string EN21_PIACS_Planned_Age = "01";
            string EN21_PIACS_Actual_Face = "02";
            string EN21_BEN_OPT_Level = "01";
            string EN21_BEN_OPT_Increasing = "02";
            string EN21_PREM_TYP_CD_Level = "01";
            string EN21_PREM_TYP_CD_Standard = "03";
            string EN21_MORT_INDEX_CD = "01";
            string EN21_DCAT_CD_Issue = "12";
            string EN21_BENEFIT_TYP_CD_TERM_10 = "T10";
            string EN21_BENEFIT_TYP_CD_TERM_10_RPB = "T10RPB";
            string EN21_BENEFIT_TYP_CD_TERM_15 = "T15";
            string EN21_BENEFIT_TYP_CD_TERM_20 = "T20";
            string EN21_BENEFIT_TYP_CD_TERM_30 = "T30";
            string EN21_LIFE_INSUR_STAT_CD_Alive = "01";
            string EN21_LIFE_INSUR_STAT_CD_Lapsed = "02";
            string EN21_LIFE_INSUR_STAT_CD_TERMINATED = "03";
            string EN21_TAX_CD_Taxable = "01";
            string EN21_TAX_CD_10Tax = "03";
            string EN21_TAX_CD_7702_New_Adjust = "02";
            string EN21_TAX_CD_Basis_Recovery = "04";
            string EN21_TRS_TYP_CD_Death = "37";
            string EN21_TRS_TYP_CD_Defaults = "01";
            string EN21_TRS_TYP_CD_Lapse = "35";
            string EN21_TRS_TYP_CD_WITHDRAWAL_A_PART = "20";
            string EN21_TRS_TYP_CD_WITHDRAWAL_C_WHOLE = "07";
            string EN21_TRXN_TYP_CD_DEFAULT = "00";
            string EN21_VALU_TYP_CD_NET_PREM_ADD = "01";
            string EN21_VALU_TYP_CD_PREM = "02";
            string EN21_WD_TYP_CD_PARTIAL = "01";
            string EN21_WD_TYP_CD_FULL = "02";
            string EN21_VALU_TYP_CD_CHARGE = "00";
            string EN21_VALU_TYP_CD_FUND_VAL_ADJ = "11";
            string EN21_VALU_TYP_CD_WDRWL_INT_ADJ = "10";
            string EN21_VALU_TYP_CD_NET_ADD_PREM = "79";
            string EN21_VALU_TYP_CD_FUND_VALUE_ADD = "01";
            string EN21_VALU_TYP_CD_WD_ADJ = "04";
            string EN21_VALU_TYP_CD_OUTSTANDING_LOAN = "71";
            string EN21_VALU_TYP_CD_WITHDRAWAL = "34";
            string EN21_VNDR_CD_AllStateCrpIns = "01";
            string EN21_VNDR_CD_BCELifeandHealth = "02";
            string EN21_VNDR_CD_JackText = "03";
            string EN21_VNDR_CD_Legacy = "04";
            string EN21_LIFE_INSUR_SYS_ID_ACTUARIAL = "01";
            string EN21_LIFE_INSUR_SYS_ID_ADMINISTRATION = "02";
            string EN21_LIFE_RIDR_TRXN_Withdrawal = "34";
            string EN21_ACCT_300 = "300";
            string EN21_ACCT_341 = "341";
            string EN21_ACCT_301 = "301";
            string EN21_ACCT_340 = "340";
            string EN21_ACCT_701 = "701";
            string EN21_ACCT_700 = "700";
            string EN21_ACCT_3401 = "3401";
            string EN21_ACCT_3402 = "3402";
            string EN21_ACCT_3403 = "3403";
            string EN21_ACCT_131 = "131";
            string EN21_ACCT_137 = "137";
            string EN21_ACCT_520 = "520";
            string EN21_ACCT_530 = "530";
            string EN21_ACCT_700CODE = "700";
            string EN21_ACCT_701CODE = "701";
            string EN21_ASSUM_ACCUM_SW_Cost = "01";
            string EN21_ASSUM_ACCUM_SW_Count = "02";
            string EN21_ACCU_FUNC_CD_ROLL_FWD = "01";
            string EN21_ACCU_FUNC_CD_PREMIUMS = "02";
            string EN21_ACCU_FUNC_CD_WITHDRAWALS = "03";
            string EN21_ACCU_TYP_CD_MONTHLY = "01";
            string EN21_ACCU_TYP_CD_ANNUAL = "02";
            string EN21_ACCU_FUNC_CD_DEDUCTION = "01";
            string EN21_ACCU_FUNC_CD_INTEREST = "02";
            string EN21_ACCU_FUNC_CD_AV_BEG = "03";
            string EN21_ACCU_FUNC_CD_PREM = "04";
            string EN21_ACCU_FUNC_CD_COI = "05";
            string EN21_CRIT_01 = "01";
            string EN21_CRIT_02 = "02";
            string EN21_CRIT_03 = "03";
            string EN21_CRIT_04 = "04";
            string EN21_VALU_TYP_CD_CHG = "22";
            string EN21_VALU_TYP_CD_W_INT = "34";
            string EN21_VALU_TYP_CD_QUARTERLY_ASSET_CHARGE = "75";
            string EN21_VALU_TYP_CD_COI_CHARGE = "76";
            string EN21_VALU_TYP_CD_SURR_CHARGE = "77";
            string EN21_VALU_TYP_CD_INTEREST = "78";
            string EN21_LIFE_RIDR_TRXN_ID_Unscheduled = "08";
            string EN21_LIFE_RIDR_TRXN_ID_7702_Band = "80";
            string EN21_PREM_TYP_CD_TARGET = "01";
            string EN21_PREM_TYP_CD_NONTARGET = "02";
            int cintThree = 3;
            int cintOne = 1;
            int cintTwo = 2;


            // 4: create empty collection to return
            Dictionary<string, object> oResultCollection = new Dictionary<string, object>();
            Dictionary<string, object> SegmentsDataCollection = new Dictionary<string, object>();
            Dictionary<string, object> ETPsDataCollection = new Dictionary<string, object>();
            Dictionary<string, object> BOYETPsDataCollection = new Dictionary<string, object>();
            Dictionary<string, object> InputArraysCollection = new Dictionary<string, object>();
            double FaceAmountULIndexedChange = 0.00;
            double FaceAmountULWithdrawalChange = 0.00;
            double FaceAmountULChange = 0.00;
            double FaceAmountULDecrease = 0.00;
            double FaceAmountULIncrease = 0.00;
            double FaceAmountULChangeBOY = 0.00;
            List<double?> YearlyFundValueArray = new List<double?>();
            double ETP_UL_FA_BOY = 0.00;
            double FaceAmountULChangeBOY_Increase = 0.00;
            double FaceAmountTermChangeBOY_Increase = 0.00;
            double FaceAmountULChangeEOY_Increase = 0.00;
            int Counter_Temp = 0;
            int Counter_Temp0 = 0;
            List<string> DeathBenefitOptionArray = new List<string>();
            string DeathBenefitOption = string.Empty;
            double UL_FA_Change1Yr = 0.00;
            double UL_FA_Change1Yr_TERM10RPB = 0.00;
            double UL_FA_Change1Yr_Reversal = 0.00;
            List<double?> ETP_UL_FA_Array = new List<double?>();
            List<int?> ETP_UL_Duration_Array = new List<int?>();
            List<double?> ETP_UL_Rate_Array = new List<double?>();
            List<double?> ETP_UL_Rate_Restart_Array = new List<double?>();
            int ETP_UL_Duration = 0;
            int ETP_UL_IssueAge = 0;
            int ETP_UL_IssueAge_Temp = 0;

            double remainingFAChange = 0;
            int numOfELements = 0;
            int i;
            int j;
            double currENTFaceAmount = 0.00;
            double currETPFaceAmount;

            List<int?> ETP_UL_IssueAge_Array = new List<int?>();
            double FaceAmountTermIncreased = 0.00;
            List<string> MainInsuredTermSegmentsGUIDArray = new List<string>();
            int TermSegmentCount = 0;

            string segGUID0 = string.Empty;
            string SegmentMaturityTriggerArray = string.Empty;
            List<int?> SegmentMaturityTriggerArray0 = new List<int?>();
            int SegmentMaturityTrigger = 0;

            string SegmentAmount = string.Empty;
            double SegmentAmount0 = 0.00;

            double ETP_TERM_FA_DECREASE_Temp = 0.00;
            double ETP_TERM_FA = 0.00;
            List<double?> ETP_TERM_FA_Array = new List<double?>();


            // Step 2: Undo data source code and push into c# code ...

            SegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            ETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ETPsDataCollectionKey");
            BOYETPsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "BOYETPsDataCollectionKey");
            InputArraysCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");

            // Produce FA demand from Indexing
            FaceAmountULIndexedChange = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULIndexedChangeKey"));
            FaceAmountULWithdrawalChange = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULWithdrawalChangeKey"));
            // Example: an indexed change of 1000 and a withdrawal change of 3000 give a net of
            // -2000, so the increase is 0 and the decrease is 2000. At most one of the two can be
            // positive.
            FaceAmountULChange = FaceAmountULIndexedChange - FaceAmountULWithdrawalChange;
            FaceAmountULIncrease = AsHelper.MaxOf(dcZero, FaceAmountULChange);
            FaceAmountULDecrease = dcNegativeOne * AsHelper.MinOf(dcZero, FaceAmountULChange);
            // The floor used in both demand formulas stays 0 in year 1; from year 2 it is the
            // previous year's entry of YearlyFundValueArray, so year 3 reads index 1.
            var DBAmtBOP = dcZero;
            if (cintIllusYear > 1)
            {
                YearlyFundValueArray = new List<double?>(n0c);
                YearlyFundValueArray.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                YearlyFundValueArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueArrayKey");
                DBAmtBOP = AsHelper.ToDouble(AsHelper.ItemAtIndex(YearlyFundValueArray, cintIllusYear - 2));
            }
            // The BOY face comes from the ETP collection, while the BOY ETP UL and term amounts
            // come from the separate BOY ETP collection.
            FaceAmountULChangeBOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "BOY_FaceAmountULKey"));
            ETP_UL_FA_BOY = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_UL_FAKey"));
            FaceAmountTermChangeBOY_Increase = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYETPsDataCollection, "BOY_ETP_TERM_FAKey"));
            if (FaceAmountULDecrease > dcZero)
            {
                // Demand equals decrease, unless BOY DB <> BOY CVAT
                FaceAmountULChangeBOY_Increase = AsHelper.ToDouble(AsHelper.Round(ETP_UL_FA_BOY - AsHelper.MaxOf(FaceAmountULChangeBOY - FaceAmountULDecrease, DBAmtBOP), 2));
                if (FaceAmountULChangeBOY_Increase > dcZero)
                {
                    // The five ETP_UL arrays are parallel and must stay the same length, because
                    // each removal below drops the same index k from all of them.
                    ETP_UL_FA_Array = new List<double?>(n0c);
                    ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                    ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                    ETP_UL_Duration_Array = new List<int?>(n0c);
                    ETP_UL_Duration_Array.AddRange(Enumerable.Repeat<int?>(new int?(0), 0));
                    ETP_UL_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
                    ETP_UL_Rate_Array = new List<double?>(n0c);
                    ETP_UL_Rate_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                    ETP_UL_Rate_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
                    ETP_UL_Rate_Restart_Array = new List<double?>(n0c);
                    ETP_UL_Rate_Restart_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                    ETP_UL_Rate_Restart_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
                    ETP_UL_IssueAge_Array = new List<int?>(n0c);
                    ETP_UL_IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(0), 0));
                    ETP_UL_IssueAge_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");

                    // Loop from end to beginning
                    remainingFAChange = FaceAmountULChangeBOY_Increase;
                    // Example: the amounts [5000, 8000, 4000] with 10000 to remove. At k = 2, the
                    // 4000 entry is removed and 6000 remains. At k = 1, the 8000 entry is trimmed
                    // to 2000 and nothing remains, giving [5000, 2000]. Walking backward means
                    // removing index k never shifts an index still to be visited.
                    numOfELements = ETP_UL_FA_Array.Count;
                    for (i = 0; i < numOfELements; i++)
                    {
                        j = i;
                        int k = numOfELements - 1 - j;
                        currETPFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FA_Array, k));
                        // If we still have remaining face and this ETP element is small enough
                        //   to fits within that remaining amount, remove it from all five arrays
                        if (remainingFAChange >= currETPFaceAmount)
                        {
                            currENTFaceAmount = currETPFaceAmount;
                            // Each removal acts on the list returned by DeepClone, and it is that
                            // list which is written back to the collection after the loop.
                            ETP_UL_FA_Array = AsHelper.DeepClone(ETP_UL_FA_Array);
                            AsHelper.RemoveItems(ETP_UL_FA_Array, new List<int>{ k });
                            ETP_UL_Duration_Array = AsHelper.DeepClone(ETP_UL_Duration_Array);
                            AsHelper.RemoveItems(ETP_UL_Duration_Array, new List<int>{ k });
                            ETP_UL_Rate_Array = AsHelper.DeepClone(ETP_UL_Rate_Array);
                            AsHelper.RemoveItems(ETP_UL_Rate_Array, new List<int>{ k });
                            ETP_UL_Rate_Restart_Array = AsHelper.DeepClone(ETP_UL_Rate_Restart_Array);
                            AsHelper.RemoveItems(ETP_UL_Rate_Restart_Array, new List<int>{ k });
                            ETP_UL_IssueAge_Array = AsHelper.DeepClone(ETP_UL_IssueAge_Array);
                            AsHelper.RemoveItems(ETP_UL_IssueAge_Array, new List<int>{ k });
                        }
                        //  Otherwise decrement the face amount for just that element
                        //   NOTE: In this case we can also assume remainingFAChange now equals 0
                        if (remainingFAChange < currETPFaceAmount)
                        {
                            currETPFaceAmount -= remainingFAChange;
                            currENTFaceAmount = remainingFAChange;
                            ETP_UL_FA_Array[k] = currETPFaceAmount;
                        }
                        // Decrement our remaining face change for next iteration of loop
                        remainingFAChange -= currENTFaceAmount;
                        if (remainingFAChange == dcZero)
                        {
                            break;
                        }
                    }
                    //  Overwrite Old ETP Arrays in ETP collection
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array);
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array);
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_Rate_Array);
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_Restart_Array);
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAge_Array);
                }
            }
            // Process any increase in face
            if (FaceAmountULIncrease > dcZero)
            {
                cintIllusMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
                DeathBenefitOptionArray = new List<string>(n0c);
                DeathBenefitOptionArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), 0));
                DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");
                // The option is taken from the monthly input array at month - 12 and compared with
                // the "05" held in EN21_ACCU_FUNC_CD_COI.
                DeathBenefitOption = System.Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, cintIllusMonth - 12));
                // Demand:
                FaceAmountULChangeEOY_Increase = dcZero;
                // The two tests below are complementary, so exactly one demand formula applies.
                if (DeathBenefitOption == EN21_ACCU_FUNC_CD_COI)
                {
                    FaceAmountULChangeEOY_Increase = AsHelper.ToDouble(AsHelper.Round(FaceAmountULIncrease, 2));
                }
                if (DeathBenefitOption != EN21_ACCU_FUNC_CD_COI)
                {
                    // Example: BOY face 100000, increase 10000, floor 90000 and ETP_UL_FA_BOY
                    // 95000 give max(110000, 90000) - 95000 = 15000.
                    FaceAmountULChangeEOY_Increase = AsHelper.ToDouble(AsHelper.Round(AsHelper.MaxOf(FaceAmountULChangeBOY + FaceAmountULIncrease, DBAmtBOP) - ETP_UL_FA_BOY, 2));
                }
                if (FaceAmountULChangeEOY_Increase > dcZero)
                {
                    // Supply: [ .08 x ( BOY ETP_UL_FA plus BOY ETP_TERM_FA ) ], but capped at the purchased amount
                    UL_FA_Change1Yr = AsHelper.ToDouble(AsHelper.Round(AsHelper.MinOf(0.08 * (ETP_UL_FA_BOY + FaceAmountTermChangeBOY_Increase), FaceAmountULChangeEOY_Increase), 2));
                    // Compute amount that will go into restart
                    UL_FA_Change1Yr_Reversal = AsHelper.ToDouble(AsHelper.Round(FaceAmountULChangeEOY_Increase - UL_FA_Change1Yr, 2));
                    // 1. TERM-10 Restarts: Adjust (duration zero) ETP_UL_FA arrays by UL_FA_Change1Yr amount
                    //        (only if this amount > 0; no reason to do if 0)
                    if (UL_FA_Change1Yr > dcZero)
                    {
                        ETP_UL_FA_Array = new List<double?>(n0c);
                        ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                        ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                        // This step needs the ETP_UL_FA array to have at least one element, since
                        // it adds to index 0 in place.
                        UL_FA_Change1Yr_TERM10RPB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_UL_FA_Array, n1));
                        UL_FA_Change1Yr_TERM10RPB += UL_FA_Change1Yr;
                        ETP_UL_FA_Array[n1] = UL_FA_Change1Yr_TERM10RPB;
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array);
                    }
                    // 2. REGULAR ("Other") Restarts: Push remaining amount from
                    //      duration zero amount into a new ETP_UL_FA_Array element, everything else
                    //      stays the same except restart rate
                    if (UL_FA_Change1Yr_Reversal > dcZero)
                    {
                        // Create Other ETP (Regular Restart):
                        // Update ETP_UL_FA array with remaining amount
                        //     NOTE: We already know we must add an element if made it inside
                        //           this condition, no need for IF or similar check
                        ETP_UL_FA_Array = new List<double?>(n0c);
                        ETP_UL_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                        // The array re-read here already carries the index 0 update written just
                        // above, and the new entry is appended after all existing ones.
                        ETP_UL_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_FA_ArrayKey");
                        ETP_UL_FA_Array.Add(UL_FA_Change1Yr_Reversal);
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_FA_ArrayKey", ETP_UL_FA_Array);
                        // Update ETP_UL_Duration array with n1
                        ETP_UL_Duration_Array = new List<int?>(n0c);
                        ETP_UL_Duration_Array.AddRange(Enumerable.Repeat<int?>(new int?(0), 0));
                        ETP_UL_Duration_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
                        // Each of the five arrays gets exactly one appended value, so they keep
                        // equal lengths. The new entry has duration 0 and both rates 0.
                        ETP_UL_Duration_Array.Add(n1);
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", ETP_UL_Duration_Array);
                        // Update ETP_UL_Rate array with dcZero
                        ETP_UL_Rate_Array = new List<double?>(n0c);
                        ETP_UL_Rate_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                        ETP_UL_Rate_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_ArrayKey");
                        ETP_UL_Rate_Array.Add(dcZero);
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", ETP_UL_Rate_Array);
                        // Update ETP_UL_Rate_Restart array with dcZero
                        ETP_UL_Rate_Restart_Array = new List<double?>(n0c);
                        ETP_UL_Rate_Restart_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                        ETP_UL_Rate_Restart_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
                        ETP_UL_Rate_Restart_Array.Add(dcZero);
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey", ETP_UL_Rate_Restart_Array);
                        // Retrieve current ETP_UL_IssueAge
                        ETP_UL_IssueAge_Array = new List<int?>(n0c);
                        ETP_UL_IssueAge_Array.AddRange(Enumerable.Repeat<int?>(new int?(0), 0));
                        ETP_UL_IssueAge_Array = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
                        // Recompute ETP_UL_IssueAge from the first ETP's issue age and duration
                        ETP_UL_Duration = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_Duration_Array, n1));
                        ETP_UL_IssueAge_Temp = AsHelper.ToInt(AsHelper.ItemAtIndex(ETP_UL_IssueAge_Array, n1));
                        ETP_UL_IssueAge = ETP_UL_IssueAge_Temp + ETP_UL_Duration;
                        // Update ETP_UL_IssueAge array with this element
                        ETP_UL_IssueAge_Array.Add(ETP_UL_IssueAge);
                        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", ETP_UL_IssueAge_Array);
                    }
                }
            }


            // Work TERM: Get total excess ETP by subtracting segment removals (inludes 10-Yr Term Conversions)
            FaceAmountTermIncreased = dcZero;
            // Grab all segments of all statuses
            MainInsuredTermSegmentsGUIDArray = new List<string>(n0c);
            MainInsuredTermSegmentsGUIDArray.AddRange(Enumerable.Repeat<string>(System.Convert.ToString(""), 0));
            MainInsuredTermSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "MainInsuredTermSegmentsGUIDArrayKey");
            TermSegmentCount = MainInsuredTermSegmentsGUIDArray.Count;
            // The block runs only when at least one main-insured term segment GUID exists.
            // Otherwise FaceAmountTermChangeKey is not written and the decrease stored below stays
            // 0.
            if (TermSegmentCount > n1)
            {
                for (Counter_Temp = 0; Counter_Temp < TermSegmentCount; Counter_Temp++)
                {
                    Counter_Temp0 = Counter_Temp;
                    segGUID0 = System.Convert.ToString(AsHelper.ItemAtIndex(MainInsuredTermSegmentsGUIDArray, Counter_Temp0));
                    // Each segment's per-month trigger array and its amount are stored under keys
                    // built from a fixed prefix plus the segment GUID.
                    SegmentMaturityTriggerArray = "SegmentMaturityTriggerArray_" + segGUID0;
                    SegmentMaturityTriggerArray0 = new List<int?>(n0c);
                    SegmentMaturityTriggerArray0.AddRange(Enumerable.Repeat<int?>(new int?(0), 0));
                    SegmentMaturityTriggerArray0 = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentMaturityTriggerArray);
                    SegmentMaturityTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentMaturityTriggerArray0, cintIllusMonth - 12));
                    if (SegmentMaturityTrigger == Icounter)
                    {
                        SegmentAmount = "SegmentAmount_" + segGUID0;
                        SegmentAmount0 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmount));
                        // Only subtractions happen here, so the total is 0 or negative. For
                        // example, two maturing segments of 50000 and 25000 give -75000.
                        FaceAmountTermIncreased -= SegmentAmount0;
                    }
                }
                AsHelper.CollectionSetValue(ScenarioDataCollection, "FaceAmountTermChangeKey", FaceAmountTermIncreased);
                // Negating the non-positive total turns it into the amount taken off ETP_TERM_FA
                // element 0, which is 75000 in that example.
                ETP_TERM_FA_DECREASE_Temp = dcNegativeOne * AsHelper.MinOf(dcZero, FaceAmountTermIncreased);
                if (ETP_TERM_FA_DECREASE_Temp > dcZero)
                {
                    ETP_TERM_FA_Array = new List<double?>(n0c);
                    ETP_TERM_FA_Array.AddRange(Enumerable.Repeat<double?>(new double?(dcZero), 0));
                    ETP_TERM_FA_Array = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_FA_ArrayKey");
                    ETP_TERM_FA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETP_TERM_FA_Array, n1));
                    ETP_TERM_FA -= ETP_TERM_FA_DECREASE_Temp;
                    ETP_TERM_FA_Array[n1] = ETP_TERM_FA;
                    AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_FA_ArrayKey", ETP_TERM_FA_Array);
                }
            }
            // This is written on every call and is 0 when there are no segments or none of them
            // matured this month.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_FA_DECREASEKey", ETP_TERM_FA_DECREASE_Temp);

            // Add modified ETPsDataCollection back to ScenarioDataCollection
            AsHelper.CollectionSetValue(ScenarioDataCollection, "ETPsDataCollectionKey", ETPsDataCollection);

            return ScenarioDataCollection;
        }
    }
}
