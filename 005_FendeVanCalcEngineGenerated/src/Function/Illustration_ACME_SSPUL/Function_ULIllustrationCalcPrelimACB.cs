/*
 * Computes a preliminary ACB for the current illustration month. It adds to the stored PolicyACB
 * the deposits of up to the last 12 months, then subtracts the gap between full-year benefit COI
 * and term COI and the pre-test dump-out impact. Deposits are read from
 * MonthlyFundValueDepositsArray in OutputArraysCollection; the month number and charges come from
 * ScenarioDataCollection. The result is written to PrelimACBKey and into MonthlyPrelimACBArray at
 * the month's zero-based slot. When the deposit list is empty, nothing is computed or written.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcPrelimACB
    {
        #region Constants
        private static readonly IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        #endregion
    #region Function Definition
        /// <summary>
        /// Returns ScenarioDataCollection. The caller gets the output arrays through
        /// oOutputArraysCollection, which is assigned on every path, including when the deposit
        /// list is empty.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx ,Dictionary<string, dynamic> ScenarioDataCollection, Dictionary<string, dynamic> OutputArraysCollection, ref Dictionary<string, dynamic> oOutputArraysCollection) {
            #region globalConstants Definition
            //variable declarations
            double unlimitedValue;
            int ZERO;
            double ONE;
            double ZERO_DOLLAR;
            int ZERO_INT;
            int NEG_ONE;
            double NEG_ONE_DOLLAR;
            string CHECKED;
            string UNCHECKED;
            bool TRUE;
            bool FALSE;
            string LEVEL_DB_CODE;
            string LEVEL_SA_CODE;
            int INCREMENTAL_ONE;
            int INCREMENTAL_ZERO;
            string NOT_AVAILABLE;
            double PI;
            int DIGIT_TWO;
            #endregion
            #region inputData Definition

            #endregion
            #region outputData Definition

            #endregion
            #region internalStructures Definition
            //collection class definitions
            List<double?> MonthlyFundValueDepositsArray = new List<double?>();
            List<double?> MonthlyPrelimACBArray = new List<double?>();
            //collection object instances
            //simple data field definitions
            double PolicyACB;
            double PreTestDumpOutImpact;
            double FullYearBenefitCOI;
            double FullYearTermCOI;
            int IllustrationMonth;
            #endregion
            #region localVariables Definition
            //collection class definitions
            //collection object instances
            //simple data field definitions
            double netAnnualDeposits;
            double PrelimACB;
            #endregion
            #region secondaryFunctionOutput Definition
            #endregion
            #region storeIntermediatePreCalc Definition
            #endregion
            #region assignConstants Definition
            // ZERO_INT and INCREMENTAL_ONE from this block drive the month indexing below, and
            // ZERO_DOLLAR seeds the deposit sum.
            unlimitedValue = AsHelper.ToDouble(999999999999L);
            //Initialized Global variables
            ZERO = AsHelper.ToInt(1);
            ONE = Convert.ToDouble(1);
            ZERO_DOLLAR = Convert.ToDouble(0);
            ZERO_INT = AsHelper.ToInt(0);
            NEG_ONE = Convert.ToInt32(-1);
            NEG_ONE_DOLLAR = Convert.ToDouble(-1);
            CHECKED = Convert.ToString("CHECKED");
            UNCHECKED = Convert.ToString("UNCHECKED");
            TRUE = AsHelper.ToBool(true);
            FALSE = AsHelper.ToBool(false);
            LEVEL_DB_CODE = Convert.ToString("01");
            LEVEL_SA_CODE = Convert.ToString("00");
            INCREMENTAL_ONE = AsHelper.ToInt(1);
            INCREMENTAL_ZERO = AsHelper.ToInt(0);
            NOT_AVAILABLE = Convert.ToString("NA");
            PI = Convert.ToDouble(3.141592);
            DIGIT_TWO = AsHelper.ToInt(2);
            #endregion
            #region assignInputData
            #region assignStructures

            #endregion
            #region assignFields

            PolicyACB = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey"));
            MonthlyFundValueDepositsArray = new List<double?>(AsHelper.ToInt(0));

            MonthlyFundValueDepositsArray.AddRange(Enumerable.Repeat<double?>(0,AsHelper.ToInt(0)));
            MonthlyFundValueDepositsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyFundValueDepositsArrayKey");
            PreTestDumpOutImpact = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PreTestDumpOutImpactKey"));
            FullYearBenefitCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearBenefitCOIKey"));
            FullYearTermCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearTermCOIKey"));
            // IllustrationMonth is one-based here, so month 1 maps to list index 0.
            IllustrationMonth = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey"));
            #endregion
            #endregion
            #region assignInternalStructures
            #endregion
            #region localFunctionInitialization
            netAnnualDeposits = ZERO_DOLLAR;
            #endregion
            #region localCalculations
            // An empty deposit list skips the whole calculation, leaving PrelimACBKey and
            // MonthlyPrelimACBArray as they were.
            if (MonthlyFundValueDepositsArray.Count > ZERO_INT)
            {
                int DollarValIndex = IllustrationMonth - INCREMENTAL_ONE;

                // Walks backwards from the current month for at most 12 entries, stopping at index
                // 0. Month 5 sums indexes 4 down to 0 (five deposits); month 20 sums indexes 19
                // down to 8 (twelve deposits).
                foreach(int month in Enumerable.Range(0, 12)){
                    int usedIndex = DollarValIndex - month;
                    if (usedIndex < ZERO_INT) { break; }
                    // The deposit list must hold an entry at DollarValIndex for the walk to start
                    // there.
                    double usedValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(MonthlyFundValueDepositsArray, usedIndex));
                    netAnnualDeposits = netAnnualDeposits + usedValue;
                    }

                    // Worked example: PolicyACB 1000, deposits 1200, benefit COI 300, term COI 100
                    // and dump-out impact 50 give 1000 + (1200 - 200 - 50) = 1950.
                    PrelimACB = PolicyACB + (netAnnualDeposits - (FullYearBenefitCOI - FullYearTermCOI) - PreTestDumpOutImpact);
                    AsHelper.CollectionSetValue(ScenarioDataCollection, "PrelimACBKey", PrelimACB);

                    MonthlyPrelimACBArray = new List<double?>(AsHelper.ToInt(0));

                    MonthlyPrelimACBArray.AddRange(Enumerable.Repeat<double?>(0,AsHelper.ToInt(0)));
                    MonthlyPrelimACBArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyPrelimACBArrayKey");
                    // The List indexer throws ArgumentOutOfRangeException unless
                    // MonthlyPrelimACBArray already has more than DollarValIndex entries, so the
                    // list must be sized for the whole illustration beforehand.
                    MonthlyPrelimACBArray[DollarValIndex] = PrelimACB;
                    AsHelper.CollectionSetValue(OutputArraysCollection, "MonthlyPrelimACBArrayKey", MonthlyPrelimACBArray);
            }
            #endregion
            #region assignOutput
            // The output collection is passed back through a temporary dictionary under RenameKey
            // and then assigned to the ref parameter.
            Dictionary<string, dynamic> localRenameObj = new Dictionary<string, dynamic>();
            AsHelper.CollectionSetValue(localRenameObj, "RenameKey",OutputArraysCollection);
            oOutputArraysCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(localRenameObj, "RenameKey");

            return ScenarioDataCollection;

            #endregion
            } //end of function
    #endregion
        }
}
