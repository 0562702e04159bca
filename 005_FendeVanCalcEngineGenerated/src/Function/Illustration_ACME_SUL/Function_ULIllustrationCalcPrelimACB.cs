/*
 * Works out a preliminary adjusted cost basis for the policy. Fund value deposits are summed over
 * a trailing window of up to 12 months, ending at the current illustration month. From that sum it
 * subtracts the gap between the full-year benefit and term costs of insurance, and the pre-test
 * impact. It then adds the result to the stored PolicyACB. The new value is written to
 * PrelimACBKey and to the current month's slot of the monthly preliminary ACB array. All of this
 * happens only when the monthly deposits array is non-empty. In every case, OutputArraysCollection
 * is handed back to the caller through the ref parameter.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class Function_ULIllustrationCalcPrelimACB
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Function executor for function: Function_ULIllustrationCalcPrelimACB
        /// </summary>         
        /// <param name="illusCtx">Reference to the current IllustrationContext</param>
        /// <param name="ScenarioDataCollection">Function parameter</param>
        /// <param name="OutputArraysCollection">Function parameter</param>
        /// <param name="oOutputArraysCollection">Function parameter</param>
        /// <returns>Returns the value of the Function</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection, Dictionary<string, object> OutputArraysCollection, ref Dictionary<string, object> oOutputArraysCollection)
        {
            double MAXIMUM_NUMBER = AsHelper.ToDouble(999999999999L);
            int ONE = AsHelper.ToInt(1);
            double DAYS_IN_YEAR = AsHelper.ToDouble(1);
            double ZERO = AsHelper.ToDouble(0);
            
            int SIGN_POSITIVE = AsHelper.ToInt(0);
            int SIGN_NEGATIVE = AsHelper.ToInt(-1);
            double OUT_OF_BOUND_NEGATIVE_NUMBER = AsHelper.ToDouble(-1);
            String CHECKED = Convert.ToString("CHECKED");
            String UNCHECKED = Convert.ToString("UNCHECKED");
            bool FALSE = AsHelper.ToBool(true);
            bool TRUE = AsHelper.ToBool(false);
            String MIDPOINT_CODE = Convert.ToString("01");
            String MANUAL_SEGMENT_MATURITY = Convert.ToString("00");
            int FIVE_SEGMENTS_COUNT = AsHelper.ToInt(1);
            int NO_SEGMENTS = AsHelper.ToInt(0);
            String NA = Convert.ToString("NA");
            double PI = AsHelper.ToDouble(3.141592);
            int TWO = AsHelper.ToInt(2);

            // PolicyACB is only read here. The updated basis goes to PrelimACBKey, so PolicyACBKey
            // itself is left unchanged.
            double PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
            List<double?> MonthlyFundValueDepositsArray = new List<double?>(AsHelper.ToInt(0));
            MonthlyFundValueDepositsArray.AddRange(Enumerable.Repeat((double?) ZERO, AsHelper.ToInt(0)));
            MonthlyFundValueDepositsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey");
            double PreTestDumpOutImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey"));
            double FullYearBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
            double FullYearTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
            int IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));

            double Deposit = ZERO;
            int MonthlyFundValueDepositsArraySize = MonthlyFundValueDepositsArray.Count;
            // With no deposit entries, PrelimACBKey is not written and the monthly array is left
            // untouched; only the ref output below is set.
            if (MonthlyFundValueDepositsArraySize > AsHelper.ToInt(0))
            {
                // IllustrationMonth is treated as 1-based here, so month 14 maps to list index 13.
                int FundValueArrayIndex = IllustrationMonth - AsHelper.ToInt(1);
                // Walks back from the current index. For month 14 it sums indices 13 down to 2,
                // which is 12 values. For month 5 it sums indices 4 down to 0, and then the
                // pointer reaches -1 and the loop stops.
                for (int iMonth = 0 ; iMonth < 12 ; iMonth++)
                {
                    int MonthOffSet = iMonth;
                    int FVCollectionPointer = FundValueArrayIndex - MonthOffSet;
                    if(FVCollectionPointer < AsHelper.ToInt(0))
                    {
                        break;
                    }
                    else
                    {
                        double ArrayValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueDepositsArray, FVCollectionPointer));
                        Deposit += ArrayValue;
                    }
                }
                

                // Example: deposits of 12000, benefit COI of 900, term COI of 300 and a pre-test
                // impact of 100 give 12000 - 600 - 100 = 11300. Added to a PolicyACB of 5000, this
                // gives 16300.
                double PrelimACB = Deposit - (FullYearBenefitCOI-FullYearTermCOI) - PreTestDumpOutImpact;
                double NewPolicyACB = PolicyACB + PrelimACB;
                
                AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", NewPolicyACB);
                List<double?> MonthlyPrelimACBArray = new List<double?>(AsHelper.ToInt(0));
                MonthlyPrelimACBArray.AddRange(Enumerable.Repeat((double?) ZERO, AsHelper.ToInt(0)));
                MonthlyPrelimACBArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPrelimACBArrayKey");
                // The plain list indexer needs IllustrationMonth of at least 1 and a list with at
                // least IllustrationMonth entries; otherwise it throws
                // ArgumentOutOfRangeException.
                MonthlyPrelimACBArray[FundValueArrayIndex] = NewPolicyACB;
                AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPrelimACBArrayKey", MonthlyPrelimACBArray);
            }
            Dictionary<string,object> RenameOutputArraysCollection = new Dictionary<string, object>();
            AsHelper.CollectionSetValue(RenameOutputArraysCollection, "RenameKey", OutputArraysCollection);
            // OutputArraysCollection goes through a one-entry dictionary under RenameKey and is
            // read back into oOutputArraysCollection, so the caller gets it through the ref
            // parameter.
            oOutputArraysCollection = (Dictionary<string,object>) AsHelper.ItemAtIndex(RenameOutputArraysCollection, "RenameKey");
            
            return ScenarioDataCollection;
        }
    }
}
