/*
 * Sorts one trial amount of an iterative solve into a low or a high bound, by comparing
 * BOYTotalPUA values against a crossover value, and records the result in the shared solve and
 * dividend collections. Execute reads the trial, offset method, distribution type and year count
 * from SolveForDataCollection, and the BOYTotalPUA list from DividendsDataCollection. It then
 * scans the years from the trial onward to the last illustrated year. If any year falls below the
 * crossover, the trial is a low bound; otherwise it is a high bound, and the trial is appended to
 * the matching bound list. Depending on the bound and on the method and type codes, it may also
 * set the stop flag, write "NA" over the method or type, and reset the bound lists or the
 * withdrawal array. The two collections are written through AsHelper.CollectionSetValue and handed
 * back under keys of a new dictionary, ready for the caller's next iteration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Helpers;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state of its own apart from the shared AsHelper; everything Execute reads or
    /// changes lives in the dictionaries passed to it.
    /// </summary>
    public static class Function_WLIllustrationGetTrialPremiumOffsetResult
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute. All conversions, lookups and writes below go through it. If resolution
        /// fails, the error surfaces as a TypeInitializationException on first use.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>Entry point for function named Function_WLIllustrationGetTrialPremiumOffsetResult</summary>
        /// <param name="illusCtx">Provides access to the current calculation state.</param>
        /// <param name="IterationIndex">Provided to function as parameter 'IterationIndex'.</param>
        /// <param name="SolveForDataCollection">Provided to function as parameter 'SolveForDataCollection'.</param>
        /// <param name="DividendsInputDataCollection">Provided to function as parameter 'DividendsInputDataCollection'.</param>
        /// <param name="DividendsDataCollection">Provided to function as parameter 'DividendsDataCollection'.</param>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, int IterationIndex, Dictionary<string, Object> SolveForDataCollection, Dictionary<string, Object> DividendsInputDataCollection, Dictionary<string, Object> DividendsDataCollection)
        {

            // Of the values assigned below, PrimaryLivesKey and VBA_NEGONEINT shape the year
            // window and VBA_TRUE and VBA_FALSE set the flags. VBA_ZERO fills the withdrawal
            // array, and VBA_NOT_APPLICABLE and DVPTN52 are the codes compared with the method and
            // the type.
            double HighBoundTrialAmount = 0;
            int PrimaryLivesKey = 0;
            double VBA_ONE = 0;
            double VBA_ZERO = 0;
            int VBA_ZEROINT = 0;
            int VBA_NEGONEINT = 0;
            double VBA_NEGONEDBL = 0;
            String VBA_CHECKED = String.Empty;
            String VBA_UNCHECKED = String.Empty;
            bool VBA_TRUE = false;
            bool VBA_FALSE = false;
            String Hidden_Illustrated = String.Empty;
            String Hidden_Not_Illustrated = String.Empty;
            int COMBINED_ANNUITY_FORMAT = 0;
            int STANDARD_ILLUSTRATION_FORMAT = 0;
            String VBA_NOT_APPLICABLE = String.Empty;
            double VBA_PI = 0;
            int DIVIDEND_BUY_UP_OPTION = 0;
            String DVPTN1A = String.Empty;
            String DVPTN2A = String.Empty;
            String DVPTN1APR = String.Empty;
            String DVPTN3P = String.Empty;
            String DVPTN1P = String.Empty;
            String DVPTN12 = String.Empty;
            String DVPTN99 = String.Empty;
            String DVPTNT10 = String.Empty;
            String DVPTNT10RPB = String.Empty;
            String DVPTNT15 = String.Empty;
            String DVPTNT20 = String.Empty;
            String DVPTNT30 = String.Empty;
            String DVPTN1N = String.Empty;
            String DVPTN2N = String.Empty;
            String DVPTN3 = String.Empty;
            String DVPTN1 = String.Empty;
            String DVPTN3P3 = String.Empty;
            String DVPTN2P = String.Empty;
            String DVPTN4P = String.Empty;
            String VBA_STRZERO = String.Empty;
            int PERCENT_100 = 0;
            int PERCENT_85 = 0;
            int PERCENT_70 = 0;
            int PERCENT_70B = 0;
            int PERCENT_20 = 0;
            int PERCENT_55 = 0;
            int PERCENT_10 = 0;
            int PERCENT_60 = 0;
            int PERCENT_60B = 0;
            int PERCENT_70C = 0;
            int PERCENT_70BB = 0;
            int PERCENT_25 = 0;
            int PERCENT_17 = 0;
            int PERCENT_18 = 0;
            int PERCENT_16 = 0;
            int PERCENT_0 = 0;
            double MORTALITY_RESERVE_INTEREST_RATE = 0;
            int COMMISSION_PERCENT = 0;
            double COMMISSION_MULT = 0;
            String COMM_CONTRACT_MODE = String.Empty;
            String COMM_LEVEL_TERM = String.Empty;
            String COMMISSION_TYPE_FIRST_YEAR = String.Empty;
            String COMM_RENEWAL_A = String.Empty;
            String RENEWAL_YEAR = String.Empty;
            String COMMISSION_TYPE_RENEWAL = String.Empty;
            String COMM_RENEWAL_B = String.Empty;
            String COMM_RENEWAL_D = String.Empty;
            String COMM_BROKERAGE_FEE_PUA = String.Empty;
            String COMM_CSV = String.Empty;
            String COMM_OVERRIDE = String.Empty;
            String COMM_PARTIAL_WITHDRAWAL = String.Empty;
            String COMM_POLICYLOAN = String.Empty;
            String COMM_POLICYLOAN01 = String.Empty;
            String COMM_POLICYLOAN02 = String.Empty;
            String COMM_FACE_AMOUNT_CHANGE_STDWHOLELIFE = String.Empty;
            String COMM_FACE_AMOUNT_CHANGE_TERM = String.Empty;
            String INCREASE = String.Empty;
            String DECREASE = String.Empty;
            String COMM_LUMPSUM = String.Empty;
            String PLAN_OPTION = String.Empty;
            String COMM_TRIAL_PREMIUM_REDUCTION = String.Empty;
            String COMM_CODE_75 = String.Empty;
            String COMM_CODE_76 = String.Empty;
            String COMM_CODE_77 = String.Empty;
            String COMM_CODE_78 = String.Empty;
            String COMM_CODE_08 = String.Empty;
            String COMM_CODE_80 = String.Empty;
            String COMM_CODE_71 = String.Empty;
            double HUNDRED = 0;
            String DEATH = String.Empty;
            String MATURITY = String.Empty;
            String CHILDRIDERDEATH = String.Empty;
            String DEATHMSRB = String.Empty;
            String CHILDRIDERDEATHMSRB = String.Empty;
            String DEATHNMSRB = String.Empty;
            String DEATHMSRBTRMRIDERCPO = String.Empty;
            String DEATHMSRBTRMRIDER = String.Empty;
            String DVPTN52 = String.Empty;
            String COCORRIDORPREMIUMOFFSETPERCENTAGE = String.Empty;
            String ASSETCHARGE = String.Empty;
            String ASSETCHARGEMAXIMUMAMOUNT = String.Empty;
            String MONTHLYDEDUCTIONPROCCESINGCHARGE = String.Empty;
            String MONTHLYDEDUCTIONRENEWALPLACHRG = String.Empty;
            String APPLICATIONSOURCE = String.Empty;
            String CHARGECODE164 = String.Empty;
            String CHARGECODE1618 = String.Empty;
            String DEATHMSRBTRMRIDERCPI = String.Empty;
            String BENEFITTYPE07 = String.Empty;
            String BENEFITTYPE08 = String.Empty;
            String BENEFITTYPE09 = String.Empty;
            HighBoundTrialAmount = AsHelper.ToDouble((object)999999999999L);
            // Value 1, added twice when UpperLimit is computed, which widens the scanned window by
            // two years.
            PrimaryLivesKey = AsHelper.ToInt(1);
            VBA_ONE = AsHelper.ToDouble((object)1);
            VBA_ZERO = AsHelper.ToDouble((object)0);
            VBA_ZEROINT = AsHelper.ToInt(0);
            // Value -1, added to the trial so that the first index read in the scan is one below
            // the trial value.
            VBA_NEGONEINT = AsHelper.ToInt(-1);
            VBA_NEGONEDBL = AsHelper.ToDouble((object)(-1.0));
            VBA_CHECKED = System.Convert.ToString("CHECKED");
            VBA_UNCHECKED = System.Convert.ToString("UNCHECKED");
            VBA_TRUE = AsHelper.ToBool(true);
            VBA_FALSE = AsHelper.ToBool(false);
            Hidden_Illustrated = System.Convert.ToString("01");
            Hidden_Not_Illustrated = System.Convert.ToString("00");
            COMBINED_ANNUITY_FORMAT = AsHelper.ToInt(1);
            STANDARD_ILLUSTRATION_FORMAT = AsHelper.ToInt(0);
            // The "NA" code is both tested against and written into PremiumOffsetMethodKey and
            // DistributionTypeKey, so later iterations see the changed code.
            VBA_NOT_APPLICABLE = System.Convert.ToString("NA");
            VBA_PI = AsHelper.ToDouble((object)3.141592);
            DIVIDEND_BUY_UP_OPTION = AsHelper.ToInt(2);
            DVPTN1A = System.Convert.ToString("01");
            DVPTN2A = System.Convert.ToString("02");
            DVPTN1APR = System.Convert.ToString("01");
            DVPTN3P = System.Convert.ToString("03");
            DVPTN1P = System.Convert.ToString("01");
            DVPTN12 = System.Convert.ToString("12");
            DVPTN99 = System.Convert.ToString("99");
            DVPTNT10 = System.Convert.ToString("T10");
            DVPTNT10RPB = System.Convert.ToString("T10RPB");
            DVPTNT15 = System.Convert.ToString("T15");
            DVPTNT20 = System.Convert.ToString("T20");
            DVPTNT30 = System.Convert.ToString("T30");
            DVPTN1N = System.Convert.ToString("01");
            DVPTN2N = System.Convert.ToString("02");
            DVPTN3 = System.Convert.ToString("03");
            DVPTN1 = System.Convert.ToString("01");
            DVPTN3P3 = System.Convert.ToString("03");
            DVPTN2P = System.Convert.ToString("02");
            DVPTN4P = System.Convert.ToString("04");
            VBA_STRZERO = System.Convert.ToString("00");
            PERCENT_100 = AsHelper.ToInt(100);
            PERCENT_85 = AsHelper.ToInt(85);
            PERCENT_70 = AsHelper.ToInt(70);
            PERCENT_70B = AsHelper.ToInt(70);
            PERCENT_20 = AsHelper.ToInt(20);
            PERCENT_55 = AsHelper.ToInt(55);
            PERCENT_10 = AsHelper.ToInt(10);
            PERCENT_60 = AsHelper.ToInt(60);
            PERCENT_60B = AsHelper.ToInt(60);
            PERCENT_70C = AsHelper.ToInt(70);
            PERCENT_70BB = AsHelper.ToInt(70);
            PERCENT_25 = AsHelper.ToInt(25);
            PERCENT_17 = AsHelper.ToInt(17);
            PERCENT_18 = AsHelper.ToInt(18);
            PERCENT_16 = AsHelper.ToInt(16);
            PERCENT_0 = AsHelper.ToInt(0);
            MORTALITY_RESERVE_INTEREST_RATE = AsHelper.ToDouble((object)1.035);
            COMMISSION_PERCENT = AsHelper.ToInt(8);
            COMMISSION_MULT = AsHelper.ToDouble((object)0.09);
            COMM_CONTRACT_MODE = System.Convert.ToString("37");
            COMM_LEVEL_TERM = System.Convert.ToString("01");
            COMMISSION_TYPE_FIRST_YEAR = System.Convert.ToString("35");
            COMM_RENEWAL_A = System.Convert.ToString("20");
            RENEWAL_YEAR = System.Convert.ToString("07");
            COMMISSION_TYPE_RENEWAL = System.Convert.ToString("00");
            COMM_RENEWAL_B = System.Convert.ToString("01");
            COMM_RENEWAL_D = System.Convert.ToString("02");
            COMM_BROKERAGE_FEE_PUA = System.Convert.ToString("00");
            COMM_CSV = System.Convert.ToString("01");
            COMM_OVERRIDE = System.Convert.ToString("02");
            COMM_PARTIAL_WITHDRAWAL = System.Convert.ToString("00");
            COMM_POLICYLOAN = System.Convert.ToString("04");
            COMM_POLICYLOAN01 = System.Convert.ToString("71");
            COMM_POLICYLOAN02 = System.Convert.ToString("34");
            COMM_FACE_AMOUNT_CHANGE_STDWHOLELIFE = System.Convert.ToString("01");
            COMM_FACE_AMOUNT_CHANGE_TERM = System.Convert.ToString("02");
            INCREASE = System.Convert.ToString("03");
            DECREASE = System.Convert.ToString("04");
            COMM_LUMPSUM = System.Convert.ToString("04");
            PLAN_OPTION = System.Convert.ToString("22");
            COMM_TRIAL_PREMIUM_REDUCTION = System.Convert.ToString("34");
            COMM_CODE_75 = System.Convert.ToString("75");
            COMM_CODE_76 = System.Convert.ToString("76");
            COMM_CODE_77 = System.Convert.ToString("77");
            COMM_CODE_78 = System.Convert.ToString("78");
            COMM_CODE_08 = System.Convert.ToString("08");
            COMM_CODE_80 = System.Convert.ToString("80");
            COMM_CODE_71 = System.Convert.ToString("71");
            HUNDRED = AsHelper.ToDouble((object)100.0);
            DEATH = System.Convert.ToString("01");
            MATURITY = System.Convert.ToString("02");
            CHILDRIDERDEATH = System.Convert.ToString("03");
            DEATHMSRB = System.Convert.ToString("01");
            CHILDRIDERDEATHMSRB = System.Convert.ToString("02");
            DEATHNMSRB = System.Convert.ToString("03");
            DEATHMSRBTRMRIDERCPO = System.Convert.ToString("04");
            DEATHMSRBTRMRIDER = System.Convert.ToString("05");
            // Distribution type "52" is the only type for which the bound lists or the withdrawal
            // array are reset below.
            DVPTN52 = System.Convert.ToString("52");
            COCORRIDORPREMIUMOFFSETPERCENTAGE = System.Convert.ToString("53");
            ASSETCHARGE = System.Convert.ToString("520");
            ASSETCHARGEMAXIMUMAMOUNT = System.Convert.ToString("530");
            MONTHLYDEDUCTIONPROCCESINGCHARGE = System.Convert.ToString("161");
            MONTHLYDEDUCTIONRENEWALPLACHRG = System.Convert.ToString("162");
            APPLICATIONSOURCE = System.Convert.ToString("163");
            CHARGECODE164 = System.Convert.ToString("164");
            CHARGECODE1618 = System.Convert.ToString("1618");
            DEATHMSRBTRMRIDERCPI = System.Convert.ToString("06");
            BENEFITTYPE07 = System.Convert.ToString("07");
            BENEFITTYPE08 = System.Convert.ToString("08");
            BENEFITTYPE09 = System.Convert.ToString("09");
            double TrialAmount = 0;
            int intTrialAmount = 0;
            string PremiumOffsetMethod = string.Empty;
            string DistributionType = string.Empty;
            int YearsToIllustrate = 0;
            bool ExitSolveForLoop = false;
            bool LastTrialIsHighBound = false;
            List<string> DividendOptionArray = new List<string>(AsHelper.ToInt(0)); DividendOptionArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            string DividendOption = string.Empty;
            List<double?> BOYTotalPUAArray = new List<System.Double?>(AsHelper.ToInt(0)); BOYTotalPUAArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            double CrossoverPUA = 0;
            int UpperLimit = 0;
            int YearOfPolicy = 0;
            int DividendYear = 0;
            double BOYTotalPUA = 0;
            bool ExitForLoop = false;
            List<double?> TrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); TrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            int ArraySize = 0;
            int LastYearOfWithdrawals = 0;
            List<double?> BasisRequestedWithdrawalsArray = new List<System.Double?>(AsHelper.ToInt(0)); BasisRequestedWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            List<double?> BasisRequestedWithdrawalsArrayResult = new List<System.Double?>(AsHelper.ToInt(0)); BasisRequestedWithdrawalsArrayResult.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            List<double?> LowerBoundTrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); LowerBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            List<double?> LowerBoundTrialAmountArrayResult = new List<System.Double?>(AsHelper.ToInt(0)); LowerBoundTrialAmountArrayResult.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            List<double?> HigherBoundTrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); HigherBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            List<double?> HigherBoundTrialAmountArrayResult = new List<System.Double?>(AsHelper.ToInt(0)); HigherBoundTrialAmountArrayResult.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            // The trial is kept as a double for the bound lists and converted to int for the year
            // arithmetic, where it acts as a year position in BOYTotalPUAArray.
            TrialAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountKey"));
            intTrialAmount = AsHelper.ToInteger(TrialAmount);
            // The offset method and distribution type are read once here; later writes to the
            // collection do not update these locals.
            PremiumOffsetMethod = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "PremiumOffsetMethodKey"));
            DistributionType = System.Convert.ToString(AsHelper.ItemAtIndex(SolveForDataCollection, "DistributionTypeKey"));
            // YearsToIllustrate is the last index the scan can reach and the length of any new
            // withdrawal array.
            YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "YearsToIllustrateKey"));
            ExitSolveForLoop = VBA_FALSE;
            // Every trial starts as a high bound and becomes a low bound only when the scan finds
            // a year under the crossover. Since ExitForLoop starts false, exactly one of the two
            // flags ends up true.
            LastTrialIsHighBound = VBA_TRUE;
            DividendOptionArray = new List<string>(AsHelper.ToInt(0)); DividendOptionArray.AddRange(System.Linq.Enumerable.Repeat<string>(System.Convert.ToString(""), AsHelper.ToInt(0)));
            DividendOptionArray = (List<System.String>)AsHelper.ItemAtIndex(DividendsInputDataCollection, "DividendOptionArrayKey");
            DividendOption = System.Convert.ToString(AsHelper.ItemAtIndex(DividendOptionArray, 0));
            BOYTotalPUAArray = new List<System.Double?>(AsHelper.ToInt(0)); BOYTotalPUAArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            // The explicit cast throws InvalidCastException if the stored value is a different
            // type.
            BOYTotalPUAArray = (List<System.Double?>)AsHelper.ItemAtIndex(DividendsDataCollection, "BOYTotalPUAArrayKey");
            // Threshold for the scan: any BOYTotalPUA strictly below it makes the trial a low
            // bound.
            CrossoverPUA = AsHelper.ToDouble(AsHelper.ItemAtIndex(SolveForDataCollection, "CrossoverPUAKey"));
            // This simplifies to YearsToIllustrate - intTrialAmount + 2 iterations. With 10 years
            // and trial 7 it gives 5, so indices 6 to 10 are read. Trial 11 gives 1, so index 10
            // alone is read. Trial 12 or more gives zero or less, so the loop never runs and the
            // trial stays a high bound.
            UpperLimit = YearsToIllustrate + PrimaryLivesKey - intTrialAmount + PrimaryLivesKey;
            for (YearOfPolicy = 0; YearOfPolicy < UpperLimit; YearOfPolicy++) {
                DividendYear = YearOfPolicy;
                // The index is intTrialAmount - 1 + DividendYear, so the scan starts one below the
                // trial value and, if it runs to the end, finishes at index YearsToIllustrate
                // whatever the trial.
                BOYTotalPUA = AsHelper.ToDouble(AsHelper.ItemAtIndex(BOYTotalPUAArray, (intTrialAmount + VBA_NEGONEINT + DividendYear)));
                // A single year below the crossover is enough to mark a low bound; a value equal
                // to the crossover does not count.
                if (BOYTotalPUA < CrossoverPUA) {
                    ExitForLoop = VBA_TRUE;
                    LastTrialIsHighBound = VBA_FALSE;
                    // The condition is constant true, so the scan stops at the first year below
                    // the crossover and later years are not read.
                    if (VBA_TRUE) {
                        break;
                    }
                }
            }
            TrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); TrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
            // The list of trials held in the solve collection; only its length is used here.
            TrialAmountArray = (List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "TrialAmountArrayKey");
            ArraySize = TrialAmountArray.Count;
            // A high bound while that list holds exactly one entry sets ExitSolveForLoopKey. A low
            // bound, or a longer list, leaves the key as it was.
            if (LastTrialIsHighBound == VBA_TRUE && ArraySize == AsHelper.ToInt(0 + 1)) {
                AsHelper.CollectionSetValue(SolveForDataCollection, "ExitSolveForLoopKey", VBA_TRUE);
            }
            // Runs only when the offset method read at entry is something other than "NA".
            if (PremiumOffsetMethod != VBA_NOT_APPLICABLE) {
                LastYearOfWithdrawals = intTrialAmount;
                // A low bound needs the loop to have run, which means trial <= YearsToIllustrate +
                // 1. Together with trial > YearsToIllustrate, the trial must equal
                // YearsToIllustrate + 1, for example 11 with 10 years, where the single year
                // checked fell below the crossover.
                if (ExitForLoop == VBA_TRUE && LastYearOfWithdrawals > YearsToIllustrate) {
                    // Only the collection entry changes; the local PremiumOffsetMethod keeps its
                    // entry value, so the "NA" block below cannot fire in this same call.
                    AsHelper.CollectionSetValue(SolveForDataCollection, "PremiumOffsetMethodKey", VBA_NOT_APPLICABLE);
                    // For type "52", new empty trial, lower and higher lists replace the stored
                    // ones. Because the low-bound append below reads the lower list back from the
                    // collection, this trial then becomes its only entry.
                    if (DistributionType == DVPTN52) {
                        TrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); TrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
                        LowerBoundTrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); LowerBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
                        HigherBoundTrialAmountArray = new List<System.Double?>(AsHelper.ToInt(0)); HigherBoundTrialAmountArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
                        AsHelper.CollectionSetValue(SolveForDataCollection, "TrialAmountArrayKey", TrialAmountArray);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArray);
                        AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArray);
                    }
                }
            }
            // Runs when the method was already "NA" on entry and the distribution type is "52".
            if (PremiumOffsetMethod == VBA_NOT_APPLICABLE && DistributionType == DVPTN52) {
                LastYearOfWithdrawals = intTrialAmount;
                // The stored LastYearOfWithdrawalsKey is converted with AsHelper.ToInt and
                // compared inclusively, so a low-bound trial equal to it also qualifies.
                if (ExitForLoop == VBA_TRUE && LastYearOfWithdrawals >= AsHelper.ToInt(AsHelper.ItemAtIndex(SolveForDataCollection, "LastYearOfWithdrawalsKey"))) {
                    // Writes "NA" over the distribution type in the collection; the local
                    // DistributionType is left unchanged.
                    AsHelper.CollectionSetValue(SolveForDataCollection, "DistributionTypeKey", VBA_NOT_APPLICABLE);
                    // A new list of YearsToIllustrate zeros, for example ten entries of 0 for 10
                    // years, takes the place of the requested withdrawals.
                    BasisRequestedWithdrawalsArray = new List<System.Double?>(AsHelper.ToInt(YearsToIllustrate)); BasisRequestedWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(VBA_ZERO), AsHelper.ToInt(YearsToIllustrate)));
                    // The zeroed withdrawals go into DividendsDataCollection, not the solve
                    // collection, so they reach the caller through DividendsDataCollectionKey.
                    AsHelper.CollectionSetValue(DividendsDataCollection, "BasisRequestedWithdrawalsArrayKey", BasisRequestedWithdrawalsArray);
                }
            }
            // Low bound: the trial as read, not its int conversion, is appended to the stored
            // lower-bound list, and the list is written back under the same key.
            if (ExitForLoop == VBA_TRUE) {
                LowerBoundTrialAmountArrayResult = new List<System.Double?>(AsHelper.ToInt(0)); LowerBoundTrialAmountArrayResult.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
                LowerBoundTrialAmountArrayResult = (List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "LowerBoundTrialAmountArrayKey");
                LowerBoundTrialAmountArrayResult.Add(new System.Nullable<Double>(TrialAmount));
                AsHelper.CollectionSetValue(SolveForDataCollection, "LowerBoundTrialAmountArrayKey", LowerBoundTrialAmountArrayResult);
            }
            // High bound: the same append-and-store is done on the higher-bound list. Because the
            // two flags are exclusive, each call appends the trial to exactly one of the two
            // lists.
            if (LastTrialIsHighBound == VBA_TRUE) {
                HigherBoundTrialAmountArrayResult = new List<System.Double?>(AsHelper.ToInt(0)); HigherBoundTrialAmountArrayResult.AddRange(System.Linq.Enumerable.Repeat<System.Double?>(new System.Double?(0), AsHelper.ToInt(0)));
                HigherBoundTrialAmountArrayResult = (List<System.Double?>)AsHelper.ItemAtIndex(SolveForDataCollection, "HigherBoundTrialAmountArrayKey");
                HigherBoundTrialAmountArrayResult.Add(new System.Nullable<Double>(TrialAmount));
                AsHelper.CollectionSetValue(SolveForDataCollection, "HigherBoundTrialAmountArrayKey", HigherBoundTrialAmountArrayResult);
            }
            // ExitForLoop is stored under LastTrialIsLowBoundKey, so after a call this key and
            // LastTrialIsHighBoundKey always hold opposite values.
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsLowBoundKey", ExitForLoop);
            AsHelper.CollectionSetValue(SolveForDataCollection, "LastTrialIsHighBoundKey", LastTrialIsHighBound);
            // Both collections go back to the caller under fixed keys of a new dictionary;
            // DividendsInputDataCollection, which is only read, is not included.
            var rtAr = new Dictionary<string, Object>();
            AsHelper.CollectionSetValue(rtAr, "SolveForDataCollectionKey", SolveForDataCollection);
            AsHelper.CollectionSetValue(rtAr, "DividendsDataCollectionKey", DividendsDataCollection);
            return rtAr;
        }
    }
}
