/*
 * Searches for a switch-to-cash year by repeatedly re-running the dividend projection. It runs
 * only when the dividend inputs name a switch-to-cash method other than "NA". When it does, it
 * builds a solve-for collection from dividend and premium inputs and enriches it through
 * Function_WLIllustrationGetSolveForData. It then loops over up to 50 trial indices. For each
 * trial it resets accumulators and gets a trial dividend-option schedule from
 * Function_WLIllustrationGetTrialSwitchToCashYear. It recalculates the plus premium, then walks
 * every illustrated year computing PUA and total dividends, an optional maximum withdrawal and the
 * handling for that year's dividend option. Function_WLIllustrationGetTrialSwitchToCashResult
 * judges each trial and can set a flag that ends the search; the dividends collection from the
 * last trial run is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.CalcEngine.Generated.Function;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationSolveSwitchToCashYear
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute; all conversions, lookups and collection writes below go through it.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Takes the working dictionaries by reference and passes them through the called
        /// functions, reassigning them from each result. Besides the returned dividends data,
        /// DividendsInputDataCollection is changed in place: its DividendOptionArrayKey entry is
        /// overwritten on every trial.
        /// </summary>
        public static Dictionary<string, object> Execute(
             IllustrationContext illusCtx
            ,Dictionary<string, object> DividendsInputDataCollection
            ,Dictionary<string, object> DividendsDataCollection
            ,Dictionary<string, object> PremiumsDataCollection
            ,string  IllustrationBasisGUID
            )
        {
            double CONST_Max_Pay_Premium_Years;
            int CONST_Max_Solve_Results;
            double CONST_One_Dollar;
            double CONST_Put_Zero = default(double) ;
            int CONST_Start_Zero;
            int CONST_Start_Neg_One;
            double CONST_NEGATIVE_ONE;
            string Lit_Checked;
            string Lit_Unchecked;
            bool TRUE;
            bool FALSE;

            string LitCorridorTable;
            string LitVintageMonth;
            int InitYearVal;
            int YearCounterConst;
            string LitStaticDefault;
            double SY_pie;
            int InitialYear;
            string LitTableType01 = default(string) ;
            string LitCompanyCode02;
            string LitTableType01_2;
            string LitCompanyCode03;
            string LitTermConversionPolType01 = default(string) ;
            string LitTermConversionPlanCode11;
            string LitTableTypeCode99;
            string LitTableTypeCodeT10;
            string LitTableTypeCodeT10RPB;
            string LitTableTypeCodeT15;
            string LitTableTypeCodeT20;
            string LitTableTypeCodeT30;
            string LitTableType01_3;
            string LitTableType02;
            string LitTableType03;
            string LitGroupPolicyNumber01 = default(string) ;
            string LitVintageMonth_3;
            string LitVintageMonth_2;
            string LitTableType04;
            string LitVintageMonth_02;
            int DefIntegerMax = default(int) ;
            int DefIntegerRoster10 = default(int) ;
            int DefIntegerRoster15;
            int DefIntegerRoster20;
            int DefIntegerRoster30;
            int DefIntegerRoster10RPB;
            int DefIntegerRoster05;
            int DefIntegerRoster20Spouse;
            int DefIntegerRoster10Spouse;
            int DefIntegerRoster15Spouse;
            int DefIntegerRoster20RPB;
            int DefIntegerRoster15RPB;
            int DefIntegerRoster10RPB10RF;
            int DefIntegerRoster10RPB15RF;
            int DefIntegerRoster10RPB20RF;
            int DefIntegerRoster10RPB30RF;
            double DefNumberInitialMTP;
            int DefMTP_Factor_Limit_Multiple;
            double DefCash_Distribution_Percentage;
            string LitStatus;
            string LitVintageMonth_01;
            string LitStatus_02_C;
            string LitStatus_02_U;
            string LitStatus_01;
            string LitStatusSux;
            string LitBooleanTrue;
            string LitBooleanFalse;
            string LitStaticStatus;
            string LitCompanyCode;
            string LitStaticCompanyCode;
            string LitStaticTable01;
            string LitLapseAge;
            string LitLapseMonth;
            string LitStaticPolicyExpAge;
            string LitTableType01_4;
            string LitTableType02_2;
            string LitTableType03_2;
            string LitTableType04_2;
            string LitTableType;
            string LitStaticPolicyExpMonth;
            string LitStaticMaxMonthsToIllustrate;
            string LitLapseMonth_WithLiteral;
            string LitStaticStaticTableType;
            string LitdescriptionF;
            string LitInvestmentType;
            string LityearN;
            string LitlapsedIndA_Present_Diff;
            string LitlapsedIndA_Past_Diff;
            double DefIAVInterestRate;
            string LitLitDescription;
            string LitLitDescription_04 = default(string) ;
            string LitLitDescription_19;
            string LitMinDeathBenefitYears;
            string LitMinDeathBenefitMonths;
            string LitStaticUnusedLiteral;
            string LitLapseAge_01;
            string LitStaticRiderStatusTerminated;
            string LitmonthH;
            string LitmonthG = default(string) ;
            string LitSHAPolInd;
            string LitSHAIssInd;
            string LitDivOptionCash;
            string LitDivOptionPUA;
            string LitDivOptionPremiumReduction;
            string LitDivOptionDeposit;
            string LitDivOptionEnhance;
            string LitRiderStatusTerminated_W1;
            string LitsHAPolInd;
            string LitsHAIssInd;
            string LitStaticTable09;

            int SolveResultIdx;
            string DistributionTypeCondition;
            Dictionary<string, object>  SolveForDataCollection;
            string litCollection_0;
            string SolvForTypeCondition;
            Dictionary<string, object>  TempCollection;
            Dictionary<string, object>  SolveForDataResultCollection;
            List<string> ItemSourceTemp;
            int OriginalDividendOptionArray_Cnt_1;
            int nYearsElapsed;
            double RequestedEnhancementAmount;
            double RequestedPUAAmount;
            double CrossoverPUAVal;
            int DataLoopIndexCondition;
            int nTimePeriodsSolveOption;
            List<string> DividendOptionArray;
            int YearLoopIndexCondition;
            string CurrentDividendOption;
            bool ExitSolveForLoopCondition;
            int i;
            int nTimePeriodsSolveOptionFour = default(int) ;
            // Of the constants set below, the ones this method reads are CONST_Put_Zero, TRUE,
            // FALSE, LitStaticDefault, LitmonthH, LitSHAPolInd and the five LitDivOption codes.
            CONST_Max_Pay_Premium_Years = AsHelper.ToDouble(999999999999);
            CONST_Max_Solve_Results = AsHelper.ToInt(1);
            CONST_One_Dollar = AsHelper.ToDouble(1.0);
            CONST_Put_Zero = AsHelper.ToDouble(0.0);
            CONST_Start_Zero = AsHelper.ToInt(0);
            CONST_Start_Neg_One = AsHelper.ToInt(-1);
            CONST_NEGATIVE_ONE = AsHelper.ToDouble(-1.0);
            Lit_Checked = Convert.ToString("CHECKED");
            Lit_Unchecked = Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);

            LitCorridorTable = Convert.ToString("01");
            LitVintageMonth = Convert.ToString("00");
            InitialYear = AsHelper.ToInt(1);
            InitYearVal = AsHelper.ToInt(0);
            // "NA" has two jobs. In the guard it means no switch-to-cash method was chosen. It is
            // also the solve type handed to Function_WLIllustrationGetSolveForData and stored
            // under SolveTypeKey.
            LitStaticDefault = Convert.ToString("NA");
            SY_pie = 3.141592;
            YearCounterConst = AsHelper.ToInt(2);
            LitTableType01 = Convert.ToString("01");
            LitCompanyCode02 = Convert.ToString("02");
            LitTableType01_2 = Convert.ToString("01");
            LitCompanyCode03 = Convert.ToString("03");
            LitTermConversionPolType01 = Convert.ToString("01");
            LitTermConversionPlanCode11 = Convert.ToString("12");
            LitTableTypeCode99 = Convert.ToString("99");
            LitTableTypeCodeT10 = Convert.ToString("T10");
            LitTableTypeCodeT10RPB = Convert.ToString("T10RPB");
            LitTableTypeCodeT15 = Convert.ToString("T15");
            LitTableTypeCodeT20 = Convert.ToString("T20");
            LitTableTypeCodeT30 = Convert.ToString("T30");
            LitTableType01_3 = Convert.ToString("01");
            LitTableType02 = Convert.ToString("02");
            LitTableType03 = Convert.ToString("03");
            LitGroupPolicyNumber01 = Convert.ToString("01");
            LitVintageMonth_3 = Convert.ToString("03");
            LitVintageMonth_2 = Convert.ToString("02");
            LitTableType04 = Convert.ToString("04");
            LitVintageMonth_02 = Convert.ToString("00");
            DefIntegerMax = AsHelper.ToInt(100);
            DefIntegerRoster10 = AsHelper.ToInt(85);
            DefIntegerRoster15 = AsHelper.ToInt(70);
            DefIntegerRoster20 = AsHelper.ToInt(70);
            DefIntegerRoster30 = AsHelper.ToInt(20);
            DefIntegerRoster10RPB = AsHelper.ToInt(55);
            DefIntegerRoster05 = AsHelper.ToInt(10);
            DefIntegerRoster20Spouse = AsHelper.ToInt(60);
            DefIntegerRoster10Spouse = AsHelper.ToInt(60);
            DefIntegerRoster15Spouse = AsHelper.ToInt(70);
            DefIntegerRoster20RPB = AsHelper.ToInt(70);
            DefIntegerRoster15RPB = AsHelper.ToInt(25);
            DefIntegerRoster10RPB10RF = AsHelper.ToInt(17);
            DefIntegerRoster10RPB15RF = AsHelper.ToInt(18);
            DefIntegerRoster10RPB20RF = AsHelper.ToInt(16);
            DefIntegerRoster10RPB30RF = AsHelper.ToInt(0);
            DefNumberInitialMTP = AsHelper.ToDouble(1.035);
            DefMTP_Factor_Limit_Multiple = AsHelper.ToInt(8);
            DefCash_Distribution_Percentage = AsHelper.ToDouble(0.09);

            LitStatus = Convert.ToString("37");
            LitVintageMonth_01 = Convert.ToString("01");
            LitStatus_02_C = Convert.ToString("35");
            LitStatus_02_U = Convert.ToString("20");
            LitStatus_01 = Convert.ToString("07");

            LitStatusSux = Convert.ToString("00");
            LitBooleanTrue = Convert.ToString("01");
            LitBooleanFalse = Convert.ToString("02");

            LitStaticStatus = Convert.ToString("00");
            LitCompanyCode = Convert.ToString("01");
            LitStaticCompanyCode = Convert.ToString("02");
            LitStaticTable01 = Convert.ToString("00");
            LitLapseAge = Convert.ToString("04");
            LitLapseMonth = Convert.ToString("71");
            LitStaticPolicyExpAge = Convert.ToString("34");
            LitTableType01_4 = Convert.ToString("01");
            LitTableType02_2 = Convert.ToString("02");
            LitTableType03_2 = Convert.ToString("03");
            LitTableType04_2 = Convert.ToString("04");
            LitTableType = Convert.ToString("04");
            LitStaticPolicyExpMonth = Convert.ToString("22");
            LitStaticMaxMonthsToIllustrate = Convert.ToString("34");
            LitLapseMonth_WithLiteral = Convert.ToString("75");
            LitStaticStaticTableType = Convert.ToString("76");
            LitdescriptionF = Convert.ToString("77");
            LitInvestmentType = Convert.ToString("78");
            LityearN = Convert.ToString("08");
            LitlapsedIndA_Present_Diff = Convert.ToString("80");
            LitlapsedIndA_Past_Diff = Convert.ToString("71");
            DefIAVInterestRate = AsHelper.ToDouble(100.0);
            LitLitDescription = Convert.ToString("01");
            LitLitDescription_04 = Convert.ToString("02");
            LitLitDescription_19 = Convert.ToString("03");
            LitMinDeathBenefitYears = Convert.ToString("01");
            LitMinDeathBenefitMonths = Convert.ToString("02");
            LitStaticUnusedLiteral = Convert.ToString("03");
            LitLapseAge_01 = Convert.ToString("04");
            LitStaticRiderStatusTerminated = Convert.ToString("05");
            // "52" and "530"-style codes here are plain string values compared for equality with
            // the distribution type. "52" (LitmonthH) and "520" (LitSHAPolInd) are the two that
            // turn on the per-year maximum-withdrawal step.
            LitmonthH = Convert.ToString("52");
            LitmonthG = Convert.ToString("53");
            LitSHAPolInd = Convert.ToString("520");
            LitSHAIssInd = Convert.ToString("530");
            // Dividend option codes matched exactly against each year's entry in the trial option
            // array. Because the match is string equality, "1618" is not mistaken for "161" or
            // "1".
            LitDivOptionCash = Convert.ToString("161");
            LitDivOptionPUA = Convert.ToString("162");
            LitDivOptionPremiumReduction = Convert.ToString("163");
            LitDivOptionDeposit = Convert.ToString("164");
            LitDivOptionEnhance = Convert.ToString("1618");
            LitRiderStatusTerminated_W1 = Convert.ToString("06");
            LitsHAPolInd = Convert.ToString("07");
            LitsHAIssInd = Convert.ToString("08");
            LitStaticTable09 = Convert.ToString("09");

            // Everything below is skipped when the method is "NA". In that case the caller's
            // DividendsDataCollection comes back exactly as passed, with no trial run.
            if (System.Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection,"SwitchToCashMethodKey")) != LitStaticDefault)
            {
                // Upper bound on the number of trials. Indices 0 through 49 are tried in order
                // unless the trial result asks to stop earlier.
                SolveResultIdx = AsHelper.ToInt(50);
                // Read once before the loop, so the distribution type that decides the withdrawal
                // step is the same for every trial and year.
                DistributionTypeCondition = System.Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection,"DistributionTypeKey"));
                // The request carries the solve type, switch-to-cash method, base short name and
                // premium offset method. Function_WLIllustrationGetSolveForData receives these
                // four entries.
                SolveForDataCollection = new Dictionary<string, object>();
                AsHelper.CollectionSetValue(SolveForDataCollection, "SolveTypeKey", LitStaticDefault);
                AsHelper.CollectionSetValue(SolveForDataCollection, "SwitchToCashMethodKey", System.Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection,"SwitchToCashMethodKey")));
                litCollection_0 = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection,"BaseShortNameKey"));
                AsHelper.CollectionSetValue(SolveForDataCollection, "BaseShortNameKey", litCollection_0);
                AsHelper.CollectionSetValue(SolveForDataCollection, "PremiumOffsetMethodKey", System.Convert.ToString(AsHelper.ItemAtIndex(DividendsInputDataCollection,"PremiumOffsetMethodKey")));
                SolvForTypeCondition = LitStaticDefault;
                TempCollection = new Dictionary<string, object>();
                // The call returns a wrapper dictionary. The enriched solve-for collection is
                // taken out of its SolveForDataCollectionKey entry and replaces the request built
                // above, so later writes go into the returned collection.
                SolveForDataResultCollection = Function_WLIllustrationGetSolveForData.Execute(illusCtx,SolvForTypeCondition, SolveForDataCollection, TempCollection);
                SolveForDataCollection = (Dictionary<string, object> ) AsHelper.ItemAtIndex(SolveForDataResultCollection, "SolveForDataCollectionKey");
                // The empty list built here is replaced straight away by the stored original
                // option array. That entry has to hold a List<string>, or the cast fails with
                // InvalidCastException.
                ItemSourceTemp = new List<string>(AsHelper.ToInt(0));
                ItemSourceTemp.AddRange(Enumerable.Repeat(System.Convert.ToString(""),AsHelper.ToInt(0)));
                ItemSourceTemp = (List<string> ) AsHelper.ItemAtIndex(DividendsInputDataCollection, "OriginalDividendOptionArrayKey");
                AsHelper.CollectionSetValue(SolveForDataCollection, "OriginalDividendOptionArrayKey", ItemSourceTemp);
                // Despite its name, this variable holds the requested switch-to-cash year as an
                // int. It is copied into the solve-for data for the trial functions.
                OriginalDividendOptionArray_Cnt_1 = AsHelper.ToInt(AsHelper.ItemAtIndex(DividendsInputDataCollection, "RequestedSwitchToCashYearKey"));
                AsHelper.CollectionSetValue(SolveForDataCollection, "RequestedSwitchToCashYearKey", OriginalDividendOptionArray_Cnt_1);
                // nYearsElapsed is the number of years to illustrate and bounds the inner year
                // loop. At zero or below, no per-year dividend step runs, though the plus premium
                // and trial evaluation still do.
                nYearsElapsed = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
                AsHelper.CollectionSetValue(SolveForDataCollection, "YearsToIllustrateKey", nYearsElapsed);
                RequestedEnhancementAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(DividendsInputDataCollection,"MaximumEnhancementKey"));
                RequestedPUAAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection,"RequestedEnhancementAmountKey"));
                // The crossover PUA value is the smaller of the maximum enhancement and the
                // requested enhancement amount. For example, a maximum of 5000 and a request of
                // 3000 give 3000, and a request of 8000 gives 5000.
                CrossoverPUAVal = AsHelper.MinOf(RequestedEnhancementAmount,RequestedPUAAmount);
                AsHelper.CollectionSetValue(SolveForDataCollection, "CrossoverPUAKey", CrossoverPUAVal);
                i = 0;
                // Each pass is one trial. The index i is passed both to the trial-year builder and
                // to the result evaluator, so the two agree on which candidate is being judged.
                for (i = AsHelper.ToInt(0); i < SolveResultIdx ; i++)
                {
                    DataLoopIndexCondition = i;
                    nTimePeriodsSolveOption = DataLoopIndexCondition;
                    // Total PUA and dividend on deposit are zeroed and future withdrawals
                    // re-allowed before every trial, so one trial's accumulations and rejections
                    // do not leak into the next.
                    AsHelper.CollectionSetValue(DividendsDataCollection, "TotalPUAKey", CONST_Put_Zero);
                    AsHelper.CollectionSetValue(DividendsDataCollection, "DividendOfDepositKey", CONST_Put_Zero);
                    AsHelper.CollectionSetValue(DividendsDataCollection, "RejectFutureWithdrawalsKey", FALSE);
                    // The trial function returns both working collections inside one result. Both
                    // are taken back, so the next steps see the trial's changes to dividends data
                    // and solve-for data.
                    SolveForDataResultCollection = Function_WLIllustrationGetTrialSwitchToCashYear.Execute(illusCtx,DataLoopIndexCondition, SolveForDataCollection, DividendsDataCollection, PremiumsDataCollection);
                    DividendsDataCollection = (Dictionary<string, object> ) AsHelper.ItemAtIndex(SolveForDataResultCollection, "DividendsDataCollectionKey");
                    SolveForDataCollection = (Dictionary<string, object> ) AsHelper.ItemAtIndex(SolveForDataResultCollection, "SolveForDataCollectionKey");
                    // As at 283, the empty list is only a placeholder for the trial's per-year
                    // option schedule. That schedule is written into the dividend inputs so that
                    // the plus-premium and per-year functions read the candidate schedule rather
                    // than the original one.
                    DividendOptionArray = new List<string>(AsHelper.ToInt(0));
                    DividendOptionArray.AddRange(Enumerable.Repeat(System.Convert.ToString(""),AsHelper.ToInt(0)));
                    DividendOptionArray = (List<string> ) AsHelper.ItemAtIndex(SolveForDataCollection, "DividendOptionArrayKey");
                    AsHelper.CollectionSetValue(DividendsInputDataCollection, "DividendOptionArrayKey", DividendOptionArray);
                    // The plus premium is computed once per trial, after the trial schedule is in
                    // the inputs and before any year is projected.
                    DividendsDataCollection = Function_WLIllustrationCalcPlusPremium.Execute(illusCtx,DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                    nTimePeriodsSolveOptionFour = 0;
                    // Years are processed in order from 0 up to nYearsElapsed - 1. Each year's
                    // functions receive the dividends data already updated by the years before it.
                    for (; nTimePeriodsSolveOptionFour < nYearsElapsed ; nTimePeriodsSolveOptionFour++)
                    {
                        YearLoopIndexCondition = nTimePeriodsSolveOptionFour;
                        // PUA dividends are computed before total dividends for the same year, so
                        // the total includes this year's PUA dividend.
                        DividendsDataCollection = Function_WLIllustrationCalcPUADividends.Execute(illusCtx,DividendsInputDataCollection, DividendsDataCollection, IllustrationBasisGUID, YearLoopIndexCondition);
                        DividendsDataCollection = Function_WLIllustrationCalcTotalDividends.Execute(illusCtx,DividendsDataCollection, YearLoopIndexCondition);
                        // The maximum-withdrawal calculation runs only for distribution types "52"
                        // and "520". Any other code, including an empty one, skips it.
                        if (DistributionTypeCondition == LitmonthH || DistributionTypeCondition == LitSHAPolInd)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcMaxWithdrawal.Execute(illusCtx,YearLoopIndexCondition, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                        }
                        // The schedule is indexed by year, so it is expected to hold an entry for
                        // every illustrated year.
                        CurrentDividendOption = System.Convert.ToString(AsHelper.ItemAtIndex(DividendOptionArray,YearLoopIndexCondition));
                        // The option checks are separate ifs, but the codes are distinct, so at
                        // most one option handler runs per year. A year whose code matches none of
                        // them gets no option-specific processing.
                        if(CurrentDividendOption == LitDivOptionCash)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcDividendsCashOption.Execute(illusCtx,YearLoopIndexCondition, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                        }
                        if(CurrentDividendOption == LitDivOptionPremiumReduction)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcDividendsPremiumRedOpt.Execute(illusCtx,YearLoopIndexCondition, DividendsDataCollection, PremiumsDataCollection);
                        }
                        if(CurrentDividendOption == LitDivOptionDeposit)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcDividendsDepositOption.Execute(illusCtx,YearLoopIndexCondition, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                        }
                        if(CurrentDividendOption == LitDivOptionPUA)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcDividendsPUAOption.Execute(illusCtx,YearLoopIndexCondition, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                        }
                        if(CurrentDividendOption == LitDivOptionEnhance)
                        {
                            DividendsDataCollection = Function_WLIllustrationCalcDividendsEnhanceOption.Execute(illusCtx,YearLoopIndexCondition, DividendsInputDataCollection, DividendsDataCollection, PremiumsDataCollection);
                        }
                    }
                    // After all years are projected, the trial is scored against the solve-for
                    // data. The updated solve-for collection carries the exit flag and is passed
                    // into the next trial.
                    SolveForDataCollection = Function_WLIllustrationGetTrialSwitchToCashResult.Execute(illusCtx,DataLoopIndexCondition, SolveForDataCollection, DividendsInputDataCollection, DividendsDataCollection);
                    // Once the exit flag converts to true, no further trial indices are run.
                    // DividendsDataCollection then holds the projection of the trial that set the
                    // flag.
                    ExitSolveForLoopCondition = AsHelper.ToBool(AsHelper.ItemAtIndex(SolveForDataCollection, "ExitSolveForLoopKey"));
                    if (ExitSolveForLoopCondition == TRUE)
                    {
                        break;
                    }
                }
            }

            // If no trial sets the exit flag, all 50 trials run and the projection from index 49
            // is returned. The caller's dictionaries may still have been modified along the way,
            // because they were passed into the called functions.
            return DividendsDataCollection;
        }
    }
}
