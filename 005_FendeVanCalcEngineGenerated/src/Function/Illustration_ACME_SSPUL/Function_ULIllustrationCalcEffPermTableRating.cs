/*
 * Finds a segment's effective permanent table rating as a multiplier, where 1.0 means no rating.
 * With one role, it returns that role's RolePermTableRating_ value. With several roles, it reads
 * the segment's effective issue age and effective additional COI, which must already be stored in
 * the segment data. It then loads the additional COI table for the segment's COI calculation type
 * and steps through table values from 100 upward in 25s until the entry for the rounded age
 * reaches the target. The chosen value is floored, capped at 500 and divided by 100.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using FendeVan.Engine.Library;
    using System;
    using System.Collections.Generic;
    using FendeVan.Engine.Library.Helpers.Interface;
    using Ninject;
    using FendeVan.Engine.Library.Infrastructure.Ninject;

    public static class Function_ULIllustrationCalcEffPermTableRating
    {
        /// <summary>
        /// Resolved once from the Ninject kernel on first use and shared across all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static double Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> SegmentsDataCollection, string SegmentGUID)
        {
            double HighestInt = AsHelper.ToDouble(999999999999);
            int ONE = AsHelper.ToInt(1);
            double NumberOne = AsHelper.ToDouble(1);
            double NumberZero = AsHelper.ToDouble(0);
            int ZERO = AsHelper.ToInt(0);
            int MinusOne = AsHelper.ToInt(-1);
            double MinusOneDouble = AsHelper.ToDouble(-1);
            string CHECKED = Convert.ToString("CHECKED");
            string UNCHECKED = Convert.ToString("UNCHECKED");
            bool TRUE = AsHelper.ToBool(true);
            bool FALSE = AsHelper.ToBool(false);
            string PRODUCT_MEC_HEALTH_CODE = Convert.ToString("01");
            string PRODUCT_MEC_HEALTH_CODE_02 = Convert.ToString("00");
            int VALUE_ONE = AsHelper.ToInt(1);
            int VALUE_ZERO = AsHelper.ToInt(0);
            string NOT_APPLICABLE_PLAN_NAME = Convert.ToString("NA");
            double PI_VALUE = AsHelper.ToDouble(3.141592);
            int EIGHT = AsHelper.ToInt(2);
            // Starts at 1.0, which is what an empty role list returns, since neither branch below
            // runs.
            double RolePermTableRating = NumberOne;
            bool RolesHaveTableRating = FALSE;
            string COICalculationTypeFromMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
            // The per-segment rules map supplies the COI calculation type, which selects both the
            // additional COI table and the age rounding used below. It is read before the role
            // count is checked, so the map entry is needed even for single-role segments.
            Dictionary<string, object> dictSegmentCalcRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, COICalculationTypeFromMapKey);
            string COICalculationTypeFromMapValue = Convert.ToString(AsHelper.ItemAtIndex(dictSegmentCalcRulesMap, "COICalculationTypeFromMap"));
            int SegRolesGUIDListCount = SegmentRolesGUIDArray.Count;
            double RolePermTableRatingValue = 0;
            for (int loopSequenceCounter = 0; loopSequenceCounter < SegRolesGUIDListCount; loopSequenceCounter++)
            {
                int k = loopSequenceCounter;
                string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, k));
                string RolePermTableRatingKey = "RolePermTableRating_" + RoleGUID;
                RolePermTableRatingValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRatingKey));
                // Any role whose rating is above 1.0 turns on the 125 floor applied to joint
                // segments further down.
                if (RolePermTableRatingValue > NumberOne)
                {
                    RolesHaveTableRating = TRUE;
                }
            }
            // RolePermTableRatingValue holds the value read in the last loop pass, which for a
            // single role is that role's own rating.
            if(SegRolesGUIDListCount == ONE)
            {
                RolePermTableRating = RolePermTableRatingValue;
            }
            if (SegRolesGUIDListCount > ONE)
            {
                string EffectiveIssueAgeKey = "EffIssueAge_" + SegmentGUID;
                int EffectiveIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffectiveIssueAgeKey));
                string EffectiveAdditionalCOIKey = "EffAdditionalCOI_" + SegmentGUID;
                double EffectiveAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffectiveAdditionalCOIKey));
                string AdditionalCOICollectionKey = "AdditionalCOICollection_" + COICalculationTypeFromMapValue;
                Dictionary<string, object> dictAdditionalCOI = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, AdditionalCOICollectionKey);
                // A table already stored under AdditionalCOICollection_ plus the calculation type
                // is reused. Only when it is empty is the table fetched through
                // Function_ULIllustrationGetAdditionalCOITable.
                if (AsHelper.IsEmpty(dictAdditionalCOI))
                {
                    dictAdditionalCOI = Function_ULIllustrationGetAdditionalCOITable.Execute(illusCtx, COICalculationTypeFromMapValue);
                }
                int RoundedIssueAge = Function_ULIllustrationJointAgeRounding.Execute(illusCtx, COICalculationTypeFromMapValue, EffectiveIssueAge);
                int PermTableValue = AsHelper.ToInt(100);
                double TableRatingTarget = EffectiveAdditionalCOI;
                string additionalCOIKey;
                double PermTableToRatingCheck;
                // Each pass looks up the entry for the current table value and rounded age and
                // stops at the first one at or above the target. Table values run 100, 125, … 500
                // and then stay at 500 for the remaining passes, so if no entry reaches the
                // target, the search ends at 500. Example: with target 1.30, entries below it at
                // 100 and 125, and 1.35 at 150, the loop stops at 150.
                for (int k = 0; k < 18; k++)
                {
                    additionalCOIKey = "SLF_UL_Joint_SingleMult_01_02_" + AsHelper.ToText(PermTableValue) + "_" + AsHelper.ToText(RoundedIssueAge);
                    PermTableToRatingCheck = AsHelper.ToDouble(AsHelper.ItemAtIndex(dictAdditionalCOI, additionalCOIKey));
                    if (PermTableToRatingCheck >= TableRatingTarget)
                    {
                        break;
                    }
                    if (PermTableValue < 500)
                    {
                        PermTableValue += 25;
                    }
                }

                // The floor applies only when some role had a rating above 1.0; in that case a
                // search that stopped at 100 becomes 125.
                if (RolesHaveTableRating == TRUE)
                {
                    if (PermTableValue < 125)
                    {
                        PermTableValue = AsHelper.ToInt(125);
                    }
                }
                if (PermTableValue > 500)
                {
                    PermTableValue = AsHelper.ToInt(500);
                }
                RolePermTableRating = AsHelper.ToDecimal(PermTableValue);
                // Converts table points to a multiplier; for example, 150 becomes 1.5 and 125
                // becomes 1.25.
                RolePermTableRating = RolePermTableRating / 100;

             }
            double SegmentCalculatedEffPermTableRating = RolePermTableRating;
            return SegmentCalculatedEffPermTableRating;
        }
    }
}
