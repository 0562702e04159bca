 /*
  * Updates one segment's status code for one illustration month, reading month-indexed trigger
  * arrays and rule values stored in SegmentsDataCollection under keys built from a name prefix
  * plus SegmentGUID. Four checks run in a fixed order: activation, paid-up, maturity, then
  * renewal. Each check writes the same "SegmentStatusCode_" key, so when several fire in one month
  * the last one wins. The same dictionary is changed in place and returned.
  */
 using Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationTriggerSegmentStatusChange
    {
        /// <summary>
        /// Helper resolved once from the Ninject kernel and shared by every call; it does all the
        /// collection lookups, conversions and writes below.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection, int IllustrationMonth)
        {
            int LifeOne_Q0_1 = 0;
            string SegmentStatusActive = String.Empty;
            string SegmentStatusMatured = String.Empty;
            string SegmentStatusPaidUp = String.Empty;

            // $REGION{Variable_Initialization}

            LifeOne_Q0_1 = AsHelper.ToInt(1);
            SegmentStatusActive = Convert.ToString("01");
            SegmentStatusMatured = Convert.ToString("03");
            SegmentStatusPaidUp = Convert.ToString("04");


            // $ENDREGION{Variable_Initialization}
            String SegmentActivationTriggerArrayKey = "SegmentActivationTriggerArray_" + SegmentGUID;
            List<int?> SegmentActivationTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentActivationTriggerArrayKey);
            // IllustrationMonth is used directly as the list index, so month 0 reads the first
            // entry of the array.
            int SegmentActivationTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)SegmentActivationTriggerArray, IllustrationMonth/*Index*/));
            if (SegmentActivationTrigger == LifeOne_Q0_1)
            {
                String KeySegmentStatusCode = "SegmentStatusCode_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, KeySegmentStatusCode, SegmentStatusActive);
            }

            String SegmentPaidUpTriggerArrayKey = "SegmentPaidUpTriggerArray_" + SegmentGUID;
            List<int?> SegmentPaidUpTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentPaidUpTriggerArrayKey);
            Int32 SegmentPaidUpTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)SegmentPaidUpTriggerArray, IllustrationMonth/*Index*/));
            // $REGION{Read_Parameters}
            String ULSegmentCalculationRulesMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
            Dictionary<String, Object> ULSegmentCalculationRulesMap = (Dictionary<String, Object>)AsHelper.ItemAtIndex(SegmentsDataCollection, ULSegmentCalculationRulesMapKey);
            // Age at which an active segment is moved to paid-up even if no paid-up trigger is set
            // for this month.
            int PreIssue_PaidUpAge = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "MaximumPaidUpAgeFromMap"));
            String IssueAgeKey = "EffIssueAge_" + SegmentGUID;
            int ChildRiderIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueAgeKey));
            String ValueOfSegmentYearKey = "SegmentYear_" + SegmentGUID;
            int ChildRiderSegYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, ValueOfSegmentYearKey));
            // Attained age is the effective issue age plus the segment year, for example issue age
            // 5 in segment year 13 gives 18, which is compared to the rules-map age.
            int ChildRiderAge = ChildRiderIssueAge + ChildRiderSegYear;
            // $ENDREGION{Read_Parameters}
            String SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentGUID;
            // Read after the activation step, so a segment activated earlier in this same month
            // already counts as active here.
            String SegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentStatusCodeKey));
            // Paid-up applies on an explicit trigger, or when the attained age equals the paid-up
            // age exactly while the status equals SegmentStatusActive; an age past that value does
            // not match.
            if (SegmentPaidUpTrigger == LifeOne_Q0_1 || (ChildRiderAge == PreIssue_PaidUpAge && SegmentStatusCode == SegmentStatusActive))
            {
                SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentStatusCodeKey, SegmentStatusPaidUp);
            }

            String SegmentMaturityTriggerArrayKey = "SegmentMaturityTriggerArray_" + SegmentGUID;
            List<int?> SegmentMaturityTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentMaturityTriggerArrayKey);
            Int32 SegmentMaturityTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)SegmentMaturityTriggerArray, IllustrationMonth/*Index*/));
            // Runs after the paid-up step, so a maturity in the same month replaces a paid-up
            // status.
            if (SegmentMaturityTrigger == LifeOne_Q0_1)
            {
                SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentStatusCodeKey, SegmentStatusMatured);
            }

            String SegmentRenewalTriggerArrayKey = "SegmentRenewalTriggerArray_" + SegmentGUID;
            List<int?> SegmentRenewalTriggerArray = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentRenewalTriggerArrayKey);
            Int32 SegmentRenewalTrigger = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)SegmentRenewalTriggerArray, IllustrationMonth/*Index*/));
            // Checked last, so a renewal trigger sets the status back to the SegmentStatusActive
            // value even if paid-up or maturity fired this month.
            if (SegmentRenewalTrigger == LifeOne_Q0_1)
            {
                SegmentStatusCodeKey = "SegmentStatusCode_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentStatusCodeKey, SegmentStatusActive);
            }
            return SegmentsDataCollection;
        }
    }
}
