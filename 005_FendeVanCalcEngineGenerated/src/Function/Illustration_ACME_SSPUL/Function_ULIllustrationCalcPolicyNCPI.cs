/*
 * Builds the policy-level NCPI for one illustration month. It sums per-segment values from
 * Function_ULIllustrationCalcSegmentNCPI over each base and term segment whose status code is "01"
 * or "04", then adds the full-year flat extra. Inputs come from ScenarioDataCollection and the
 * segment, mortality, rules and input-array collections nested inside it. The month's total is
 * written to NCPIKey and also added onto whatever PolicyNCPIKey already holds, so PolicyNCPIKey
 * must be seeded before the first call and grows with each call. Per-segment values are kept under
 * DEBUG_NCPICollectionKey.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_ULIllustrationCalcPolicyNCPI
    {
        #region Constants
        private static readonly IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<IAsHelper>(NinjectKernelHelper.GetKernel());

        #endregion
    #region Function Definition
        /// <summary>
        /// Mutates ScenarioDataCollection in place and returns it. IllustrationMonth is used
        /// directly as an index into the death benefit option list and is passed through unchanged
        /// to the segment calculation.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx ,int IllustrationMonth, Dictionary<string, dynamic> ScenarioDataCollection) {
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

            Dictionary<string, dynamic> SegmentsDataCollection;
            Dictionary<string, dynamic> MortalityDataCollection;
            Dictionary<string, dynamic> ULProductCalculationRulesMap;
            int IllustrationYear;
            double FaceAmountUL;
            double FundValue;
            Dictionary<string, dynamic> InputArraysCollection;

            #endregion
            #region outputData Definition
            #endregion
            #region internalStructures Definition
            //collection class definitions
            List<string> DeathBenefitOptionArray = new List<string>();
            List<string> BaseSegmentsGUIDArray = new List<string>();
            List<string> TermSegmentsGUIDArray = new List<string>();
            //collection object instances

            //temporary lists
            Dictionary<string, dynamic> NCPICollection;
            Dictionary<string, dynamic> DEBUG_NCPICollection;
            #endregion
            #region localVariables Definition
            //collection class definitions
            List<string> UnderLyingSegmentIDsArray = new List<string>();
            //collection object instances
            //simple data field definitions
            int ArrayCount;
            string Index;
            string SegmentCode;
            string SegmentStatusCode;
            double NCPI;
            double SegmentNCPI;
            double FullYearFlatExtra;
            double PolicyNCPI;
            #endregion
            #region secondaryFunctionOutput Definition
            #endregion
            #region storeIntermediatePreCalc Definition
            #endregion
            #region assignConstants Definition
            // The constant block is rebuilt on each call; ZERO holds 1, while ZERO_INT and
            // INCREMENTAL_ZERO hold 0.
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

            // Each of these keys must hold an object of the expected type, because the casts throw
            // InvalidCastException when the stored object is not a Dictionary<string, dynamic>.
            SegmentsDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            MortalityDataCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "MortalityDataCollectionKey");
            ULProductCalculationRulesMap = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey");
            IllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey"));
            FundValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey"));
            InputArraysCollection = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey");
            #endregion
            #endregion
            #region assignInternalStructures
            // The empty list built here is replaced by the list stored in InputArraysCollection,
            // so the option list's length comes entirely from the input data.
            DeathBenefitOptionArray = new List<string>(AsHelper.ToInt(0));

            DeathBenefitOptionArray.AddRange(Enumerable.Repeat("",AsHelper.ToInt(0)));
            DeathBenefitOptionArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, "DeathBenefitOptionArrayKey");

            // Picks the death benefit option for this month; it is read once and handed unchanged
            // to every segment's NCPI calculation.
            string TargetOption = Convert.ToString(AsHelper.ItemAtIndex(DeathBenefitOptionArray, IllustrationMonth));

            BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));

            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat("",AsHelper.ToInt(0)));
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            TermSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));

            TermSegmentsGUIDArray.AddRange(Enumerable.Repeat("",AsHelper.ToInt(0)));
            TermSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "TermSegmentsGUIDArrayKey");

            // Segments are processed with base segment IDs first, then term segment IDs. Because
            // the new list is a copy, appending to it leaves BaseSegmentsGUIDArray itself
            // unchanged.
            UnderLyingSegmentIDsArray = new List<string>(BaseSegmentsGUIDArray);
            AsHelper.AppendTo(ref UnderLyingSegmentIDsArray,TermSegmentsGUIDArray);

            NCPICollection = new Dictionary<string, dynamic>();
            DEBUG_NCPICollection = new Dictionary<string, dynamic>();
            #endregion
            #region localFunctionInitialization
            // The running total starts at zero, so a policy with no qualifying segments ends with
            // an NCPI equal to the flat extra alone.
            NCPI = ZERO_DOLLAR;
            #endregion
            #region localCalculations
            ArrayCount = UnderLyingSegmentIDsArray.Count;

            foreach(int index in Enumerable.Range(0, ArrayCount)) {

                Index = Convert.ToString(AsHelper.ItemAtIndex(UnderLyingSegmentIDsArray, index));
                // Status codes are stored per segment under "SegmentStatusCode_" plus the segment
                // ID; for example, ID "abc" is looked up as "SegmentStatusCode_abc".
                SegmentCode = "SegmentStatusCode_" + Index;
                SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentCode));

                // Only segments with status "01" or "04" contribute; any other code, including an
                // empty string, is skipped and gets no entry in NCPICollection.
                if (SegmentStatusCode == Convert.ToString("01") || SegmentStatusCode == Convert.ToString("04")){
                    SegmentNCPI = Function_ULIllustrationCalcSegmentNCPI.Execute(illusCtx, Index, IllustrationYear, IllustrationMonth, FaceAmountUL, FundValue, TargetOption, SegmentsDataCollection, ULProductCalculationRulesMap, MortalityDataCollection);
                    // A segment ID that appears twice in the combined list is added to the running
                    // sum twice.
                    NCPI = NCPI + SegmentNCPI;
                    AsHelper.CollectionSetValue(NCPICollection, Index, SegmentNCPI);
                }
            }
            // The flat extra is added once per call after all segments; for example, segment
            // values 120 and 80 with a flat extra of 30 give an NCPI of 230.
            FullYearFlatExtra = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "FullYearFlatExtraKey"));
            NCPI = NCPI + FullYearFlatExtra;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "NCPIKey", NCPI);
            // PolicyNCPIKey is accumulated rather than replaced: a prior value of 500 plus this
            // month's 230 stores 730.
            PolicyNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyNCPIKey"));
            PolicyNCPI = PolicyNCPI + NCPI;
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyNCPIKey", PolicyNCPI);
            // The per-segment breakdown built in NCPICollection is what gets stored under the
            // DEBUG key.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_NCPICollectionKey", NCPICollection);
            #endregion
            #region assignOutput

            return ScenarioDataCollection;

            #endregion
            } //end of function
    #endregion
        }
}
