/*
 * Computes the guaranteed cash surrender value for the current illustration year by summing over
 * base segments, then stores it in the scenario dictionary. The segment dictionary is nested in
 * the scenario dictionary, and its list of base segment GUIDs drives the loop. Each GUID is
 * appended to key prefixes to read that segment's status code, issue face amount and guaranteed
 * cash value rate array. Only segments whose status code equals "01" or "04" contribute, each
 * adding that year's rate times its face amount per thousand. The rounded total goes under
 * GuaranteedCSVKey, which Function_ULIllustrationCalcFacePlusFundExemptFund reads, and the same
 * dictionary is returned.
 */
using Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_ULIllustrationCalcGuaranteedCashValue
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the very ScenarioDataCollection instance it was given, after setting
        /// GuaranteedCSVKey on it; no new dictionary is built.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ScenarioDataCollection)
        {

            #region workspace definition

            double MAX_NUM = AsHelper.ToDouble(999999999999);
            int c_AP_Unselected = AsHelper.ToInt(1);
            double c_FALSE = AsHelper.ToDouble(1);
            double c_TRUE = AsHelper.ToDouble(0);
            int AXIS_NONE = AsHelper.ToInt(0);
            int OPT_NA = AsHelper.ToInt(-1);
            double DBL_NA = AsHelper.ToDouble(-1.0);
            string STR_CHECK = System.Convert.ToString("CHECKED");
            string STR_UNCHECK = System.Convert.ToString("UNCHECKED");
            bool BVAL_TRUE = AsHelper.ToBool(true);
            bool BVAL_FALSE = AsHelper.ToBool(false);
            string NAONE_YEAR = System.Convert.ToString("01");
            string NAONE_MONTH = System.Convert.ToString("00");
            int SONE_BEGIN = AsHelper.ToInt(1);
            int SONE_END = AsHelper.ToInt(0);
            string BENEFIT_NA = System.Convert.ToString("NA");
            double PI_VALUE = AsHelper.ToDouble(3.141592);
            int BINABLE_CORRIDOR_ID = AsHelper.ToInt(2);
            string SEGBASE_TERM = System.Convert.ToString("01");
            string SEGBASE_WL = System.Convert.ToString("02");
            string SEGBENEFIT_BASE = System.Convert.ToString("01");
            string SEGBENEFIT_RIDER = System.Convert.ToString("02");
            string SEGBASE_TERM_BENEFIT = System.Convert.ToString("01");
            string SEGBENEFITTERM_BASE = System.Convert.ToString("03");
            string SEGBENEFIT_GPOOL = System.Convert.ToString("01");
            string SEGBENEFIT_BILLING = System.Convert.ToString("12");
            string PRODSET_T10 = System.Convert.ToString("T10");
            string PRODSET_T10RPB = System.Convert.ToString("T10RPB");
            string PRODSET_T15 = System.Convert.ToString("T15");
            string PRODSET_T20 = System.Convert.ToString("T20");
            string PRODSET_T30 = System.Convert.ToString("T30");
            string BENEFIT_TERM = System.Convert.ToString("01");
            string BENEFIT_PERMANENT = System.Convert.ToString("02");
            string BENEFIT_ADB = System.Convert.ToString("03");
            string POLICY_STATUS_PENDING = System.Convert.ToString("01");
            string POLICY_STATUS_INAPPLICATION = System.Convert.ToString("03");
            string POLICY_STATUS_INFORCE = System.Convert.ToString("02");
            string POLICY_STATUS_INGRACE = System.Convert.ToString("04");
            string POLICY_STATUS_INLAPSE = System.Convert.ToString("37");
            string POLICY_STATUS_REINSTATED = System.Convert.ToString("01");
            string POLICY_STATUS_CANCELLED = System.Convert.ToString("35");
            string POLICY_STATUS_DEATHCLAIM = System.Convert.ToString("20");
            string POLICY_STATUS_FULLEXPENSE = System.Convert.ToString("07");
            string POLICY_STATUS_NEWINSERT = System.Convert.ToString("00");
            string POLICY_STATUS_LIVECONVERSION = System.Convert.ToString("01");
            string POLICY_STATUS_1035RECEIVED = System.Convert.ToString("02");
            string POLICY_CATEGORY_ACTIVE = System.Convert.ToString("01");
            string POLICY_CATEGORY_INACTIVE = System.Convert.ToString("02");
            string POLICY_INACTIVE_WITHDRAWN = System.Convert.ToString("00");
            string POLICY_INACTIVE_DECLINED = System.Convert.ToString("11");
            string POLICY_INACTIVE_DNTICLAPSED = System.Convert.ToString("10");
            string POLICY_INACTIVE_DNTI = System.Convert.ToString("79");
            string POLICY_ACTIVE_INFORCE = System.Convert.ToString("01");
            string POLICY_ACTIVE_INGRACE = System.Convert.ToString("04");
            string POLICY_ACTIVE_DEATHCLAIM = System.Convert.ToString("71");
            string POLICY_ACTIVE_INTERMEDIATE = System.Convert.ToString("34");
            string SEGSTATUS_NEWINSERT = System.Convert.ToString("01");
            string SEGSTATUS_LIVECONVERSION = System.Convert.ToString("02");
            string SEGSTATUS_1035RECEIVED = System.Convert.ToString("03");
            string SEGSTATUS_INFORCETRANSFER = System.Convert.ToString("04");
            // This constant shares the value "01" with SEGSTATUS_NEWINSERT, so the status test in
            // the loop matches it as well.
            string SEGSTATUS_REINSTATETRANSFER = System.Convert.ToString("01");
            string SEGSTATUS_INFORCENEW = System.Convert.ToString("02");
            string SEGSTATUS_INTERMEDIATE = System.Convert.ToString("34");
            string SEGSTATUSRES_MANUALCHANGE = System.Convert.ToString("300");
            string SEGSTATUSRES_1035CONVERSION = System.Convert.ToString("341");
            string SEGSTATUSRES_MANUALREINSTATE = System.Convert.ToString("301");
            string SEGSTATUSRES_1035RECEIVED = System.Convert.ToString("340");
            string SEGSTATUSRES_MANUALCANCEL = System.Convert.ToString("701");
            string SEGSTATUSRES_MANUALDELAY = System.Convert.ToString("700");
            string SEGSTATUSRES_INFORCEDETERMINATEATHCLAIM = System.Convert.ToString("3401");
            string SEGSTATUSRES_INFORCEDEATH = System.Convert.ToString("3402");
            string SEGSTATUSRES_INFORCEGRACE = System.Convert.ToString("3403");
            string INTACTCODE_DEATH = System.Convert.ToString("131");
            string INTACTCODE_MATURITY = System.Convert.ToString("137");
            string INTACTCODE_TERMINATION = System.Convert.ToString("520");
            string INTACTCODE_GRACEPERIOD = System.Convert.ToString("530");
            string INTACTCODE_CANINSUL = System.Convert.ToString("700");
            string INTACTCODE_CANUNSUL = System.Convert.ToString("701");
            string SALESPOINT_WITHSPONSOR = System.Convert.ToString("01");
            string SALESPOINT_SOLDDIRECT = System.Convert.ToString("02");
            string SALESCHANNEL_BROKERDEALER = System.Convert.ToString("01");
            string SALESCHANNEL_INSURANCEAGENT = System.Convert.ToString("02");
            string SALESCHANNEL_BANKINGINSTITUTION = System.Convert.ToString("03");
            string SALESCHANNEL_EMPLOYEEBENEFITS = System.Convert.ToString("01");
            string SALESCHANNEL_DIRECTRESPONSE = System.Convert.ToString("02");
            string SALESCHANNEL_BRANCH = System.Convert.ToString("01");
            string SALESCHANNEL_HOMEOFFICE = System.Convert.ToString("02");
            string SALESCHANNEL_FRANCHISE = System.Convert.ToString("03");
            string SALESCHANNEL_OTHER = System.Convert.ToString("04");
            string SALESPREMIERSUBOPTION_NOTEMPLOYER = System.Convert.ToString("05");
            string PAYMENT_MODE_ANNUAL = System.Convert.ToString("01");
            string PAYMENT_MODE_SEMIANNUAL = System.Convert.ToString("02");
            string PAYMENT_MODE_QUARTERLY = System.Convert.ToString("03");
            string PAYMENT_MODE_MONTHLY = System.Convert.ToString("04");
            string PAYMENT_MODE_LUMPSUM = System.Convert.ToString("22");
            string PAYMENT_METHOD_COST = System.Convert.ToString("34");
            string PAYMENT_METHOD_FLEXIBLEPREMIUM = System.Convert.ToString("75");
            string PAYMENT_METHOD_FIXEDPREMIUM = System.Convert.ToString("76");
            string PAYMENT_METHOD_ADVANCECOST = System.Convert.ToString("77");
            string PAYMENT_METHOD_FLEXIBLESCHEDULE = System.Convert.ToString("78");
            string PAYMENT_METHOD_MONTHLYVGUL = System.Convert.ToString("08");
            string INCOME_NONE = System.Convert.ToString("80");
            string TELEMARKETED_NO = System.Convert.ToString("01");
            string TELEMARKETED_YES = System.Convert.ToString("02");
            int SEGTYPE_ALL = AsHelper.ToInt(3);
            int SEGTYPE_BASE = AsHelper.ToInt(1);
            int SEGTYPE_RIDER = AsHelper.ToInt(2);


            // From_app unknown_module section start

            double vG_CASH_SURRENDER = 0.0;
            List<double?> vGuaranteedCSVRateArrayTest = new List<double?>(AsHelper.ToInt(0));
            vGuaranteedCSVRateArrayTest.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
            List<string> BaseSegmentsGUIDArray = new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // All per-segment data below is read from this nested dictionary, under keys built
            // from a prefix plus the segment GUID.
            Dictionary<string, object> BaseSegmentsDataCollection = (Dictionary<string, object>)AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey");
            // The illustration year counts from 1 and is turned into a zero-based index into each
            // rate array, so year 1 reads element 0 and year 10 reads element 9.
            int vfIllustrationYear = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
            // BASE SEGMENTS - Calculation
            BaseSegmentsGUIDArray = (List<string>)AsHelper.ItemAtIndex(BaseSegmentsDataCollection, "BaseSegmentsGUIDArrayKey");
            // The count is taken once before the loop; an empty GUID list skips the loop, and a
            // total of 0.0 is rounded and stored.
            int vSegmentCounter_max = BaseSegmentsGUIDArray.Count;

            for (int vSegmentCounter = 0; vSegmentCounter < vSegmentCounter_max; vSegmentCounter++)
            {
                int c_1st_base_seg_count = vSegmentCounter;
                string vThisSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex((IList)BaseSegmentsGUIDArray, c_1st_base_seg_count));
                // Keys take the form prefix plus GUID, so for GUID "abc" this reads
                // "SegmentStatusCode_abc"; face amounts and rate arrays use the same pattern with
                // their own prefixes.
                string vThisSegmentStatusCodeString = "SegmentStatusCode_"+vThisSegmentGUID;
                string vThisSegmentStatusCode = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsDataCollection, vThisSegmentStatusCodeString));
 
                // The string comparison is exact and ordinal, so only codes equal to "01" or "04"
                // pass. A value such as "1" or " 01", or any other code, adds nothing to the
                // total.
                if (vThisSegmentStatusCode == SEGSTATUS_NEWINSERT || vThisSegmentStatusCode == SEGSTATUS_INFORCETRANSFER)
                {
                    string vThisSegmentFAString = "IssueFaceAmount_" + vThisSegmentGUID;
                    // Holds the segment's issue face amount, read under the IssueFaceAmount_ key;
                    // it scales the per-thousand rate below.
                    double vThisSegmentCount = AsHelper.ToDouble(AsHelper.ItemAtIndex(BaseSegmentsDataCollection, vThisSegmentFAString));
                    string vThisSegmentCSVRateArrayString = "GuaranteedCSVRateArray_" + vThisSegmentGUID;
                    // The cast requires the stored rate array to be a List<double?>; any other
                    // type throws InvalidCastException.
                    vGuaranteedCSVRateArrayTest = (List<double?>)AsHelper.ItemAtIndex(BaseSegmentsDataCollection, vThisSegmentCSVRateArrayString);
                    // Takes this year's rate from the segment's array; illustration year 3, for
                    // example, reads index 2.
                    double vThisSegmentCSVRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)vGuaranteedCSVRateArrayTest, (vfIllustrationYear - 1)));
                    // Rates are per 1000 of face amount: a rate of 12.5 on a face amount of 250000
                    // adds 12.5 * 250000 * 0.001 = 3125. The contributions of all matching
                    // segments build up in the running total.
                    vG_CASH_SURRENDER = vG_CASH_SURRENDER + ((vThisSegmentCSVRate * vThisSegmentCount) * 0.001);
                }
            }

            // Rounding to two decimals happens once, on the total. Two segments adding 10.004 each
            // give 20.008, stored as 20.01, where rounding each segment first would give 20.00.
            vG_CASH_SURRENDER = AsHelper.ToDouble(AsHelper.Round(vG_CASH_SURRENDER, 2));

            // Overwrites any earlier value under GuaranteedCSVKey. The exempt-test fund
            // calculation reads this key, so it sees the value written here only if this function
            // has run first.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "GuaranteedCSVKey", vG_CASH_SURRENDER);
            #region Function_UnknownModule syntax_DB
            // From_App unknown_module section end

            #endregion

            #endregion workspace definition

            #region Body
            return ScenarioDataCollection;
            #endregion
        }
    }
}
