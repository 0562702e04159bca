/*
 * Builds three per-year owner waiver cost-of-insurance rate arrays for one segment and writes them
 * back into the premiums dictionary. Execute reads the segment's gender, tobacco basis, issue age
 * and short name from the segments dictionary. It then asks
 * Function_WLIllustrationGetSegmentsRules for the segment's COI type and uses that type to fetch a
 * death rate, a disability rate, both, or neither from the rate cache. A loop over the illustrated
 * years copies those single rates into each year whose ages fall under fixed cutoffs and sums them
 * into a total array. The premiums dictionary must already hold the year count and the base age
 * array, and the caller gets that same dictionary back with the three arrays stored in it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Stateless apart from the shared helper below, so concurrent calls share nothing except that
    /// helper and whatever the dictionaries passed in hold.
    /// </summary>
    public static class Function_WLIllustrationCalcOWBCOIRate
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first initialized, and reused
        /// by every call for dictionary reads, list indexing, integer conversion and the final
        /// writes.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        
        /// <summary>
        /// Reads inputs by key from PremiumsDataCollection and SegmentsDataCollection, looks up at
        /// most two rates, fills three arrays of length YearsToIllustrateKey, and stores them into
        /// PremiumsDataCollection, which is also the return value, so the caller's dictionary is
        /// changed in place.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,string SegmentGUID, Dictionary<string, object> PremiumsDataCollection, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            // Every local is declared with a default here and given its working value in the
            // assignment block that follows; the thresholds and codes that drive the rate logic
            // are commented where they are assigned.
            double VAR_LOCAL_DIMENSION_MAX = 0;
            int VAR_LOCAL_YEAR_1 = 0;
            double VAR_LOCAL_ONE = 0;
            double VAR_LOCAL_ZERO = 0;
            int VAR_LOCAL_ZERO_INT = 0;
            int VAR_LOCAL_NEG_ONE = 0;
            double VAR_LOCAL_NEG_ONE_FLOAT = 0;
            string VAR_LOCAL_CHECKED = String.Empty;
            string VAR_LOCAL_UNCHECKED = String.Empty;
            bool VAR_LOCAL_TRUE = false;
            bool VAR_LOCAL_FALSE = false;
            string VAR_LOCAL_STATE_MAJOR = String.Empty;
            string VAR_LOCAL_STATE_MINOR = String.Empty;
            int VAR_LOCAL_ONE_INT = 0;
            int VAR_LOCAL_ZERO_INT2 = 0;
            string VAR_LOCAL_NA = String.Empty;
            double VAR_LOCAL_PI = 0;
            int VAR_LOCAL_TWO = 0;
            string VAR_LOCAL_ATTAIN_AGE0 = String.Empty;
            string VAR_LOCAL_ATTAIN_AGE1 = String.Empty;
            string VAR_LOCAL_FLEX_LIMRIR_MAJOR = String.Empty;
            string VAR_LOCAL_FLEX_LIMRIR_MINOR = String.Empty;
            string VAR_LOCAL_LIMRIR = String.Empty;
            string VAR_LOCAL_LIMRIR_PERCENT = String.Empty;
            string VAR_LOCAL_PLAN_99 = String.Empty;
            string VAR_LOCAL_PLAN_T10 = String.Empty;
            string VAR_LOCAL_PLAN_T10RPB = String.Empty;
            string VAR_LOCAL_PLAN_T15 = String.Empty;
            string VAR_LOCAL_PLAN_T20 = String.Empty;
            string VAR_LOCAL_PLAN_T30 = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_MAJOR = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_MINOR = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_INSO = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_INSO2 = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_EX_INSO = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_EX_INSO2 = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_EX_MODAL = String.Empty;
            string VAR_LOCAL_SMOOTH_OPTION_EX_MODAL2 = String.Empty;
            int VAR_LOCAL_BACKUP_TARGET = 0;
            int VAR_LOCAL_BACKUP_PERCENT = 0;
            int VAR_LOCAL_OUTLINE_SPLASH = 0;
            int VAR_LOCAL_THUMB_SPLASH = 0;
            int VAR_LOCAL_OUTLINE_REF = 0;
            int VAR_LOCAL_THUMB_REF = 0;
            int VAR_LOCAL_OUTLINE_COND = 0;
            int VAR_LOCAL_PLANSUMMARY_COND = 0;
            int VAR_LOCAL_OUTLINE_RET = 0;
            int VAR_LOCAL_OUTLINE_PROVISIONS = 0;
            int VAR_LOCAL_OUTLINE_SIG = 0;
            int VAR_LOCAL_OUTLINE_REPLACE = 0;
            int VAR_LOCAL_PLANSUMMARY_PROVISION = 0;
            int VAR_LOCAL_OUTLINE_NON_PART = 0;
            int VAR_LOCAL_COUNTER_YEARS_PER_TIERS_1 = 0;
            int VAR_LOCAL_COUNTER_YEARS_PER_TIERS_2 = 0;
            double VAR_LOCAL_INTERESTRATE = 0;
            int VAR_LOCAL_COUNTER_YEARS_PER_TIERS_3 = 0;
            double VAR_LOCAL_WAITVALUE = 0;
            string VAR_LOCAL_OLDNEW = String.Empty;
            string VAR_LOCAL_SPLIT01 = String.Empty;
            string VAR_LOCAL_SPLIT02 = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_LINKED = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED_ID = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED_COI_OPTION = String.Empty;
            string VAR_LOCAL_FEATURE_COLB_PRE = String.Empty;
            string VAR_LOCAL_FEATURE_COLB_PRE_AU = String.Empty;
            string VAR_LOCAL_FEATURE_COLB_POST = String.Empty;
            string VAR_LOCAL_TOBACCO_NO = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_AUTO = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_LGKAMPS = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_LGKAMPS_BOOL = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_ACME = String.Empty;
            string VAR_LOCAL_FEATURE_COLA_ACME_BOOL = String.Empty;
            string VAR_LOCAL_SP = String.Empty;
            string VAR_LOCAL_NON_SP = String.Empty;
            string VAR_LOCAL_RIDER_CODE_04 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_04_2 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_22 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_34 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_75 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_76 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_77 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_78 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_08 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_80 = String.Empty;
            string VAR_LOCAL_RIDER_CODE_71 = String.Empty;
            double VAR_LOCAL_ONE_HUNDRED = 0;
            string VAR_LOCAL_RATEDESC_LIMPAY10 = String.Empty;
            string VAR_LOCAL_RATEDESC_LIMPAY15 = String.Empty;
            string VAR_LOCAL_RATEDESC_LIMPAY20 = String.Empty;
            string VAR_LOCAL_RATEDESC_YRT100 = String.Empty;
            string VAR_LOCAL_RATEDESC_ANCHOR = String.Empty;
            string VAR_LOCAL_OWB_TYPE_DISABILITY = String.Empty;
            string VAR_LOCAL_OWB_TYPE_DEATH = String.Empty;
            string VAR_LOCAL_OWB_TYPE_BOTH = String.Empty;
            string VAR_LOCAL_COI_TYPE_NO_SHORT = String.Empty;
            string VAR_LOCAL_COI_TYPE_SHORT = String.Empty;
            string VAR_LOCAL_PLAN_CODE = String.Empty;
            int VAR_LOCAL_YEAR_VALS = 0;
            string VAR_LOCAL_KEY_GENDER = String.Empty;
            string VAR_LOCAL_MAP_VALUE_GENDER = String.Empty;
            string VAR_LOCAL_KEY_TOBACCO = String.Empty;
            string VAR_LOCAL_MAP_VALUE_TOBACCO = String.Empty;
            string VAR_LOCAL_KEY_ISSUE_AGE = String.Empty;
            int VAR_LOCAL_MAP_VALUE_ISSUE_AGE = 0;
            string VAR_LOCAL_KEY_SEGMENT_SHORT_NAME = String.Empty;
            string VAR_LOCAL_SEGMENT_SHORT_NAME_VALUE = String.Empty;
            Dictionary<string, object> VAR_LOCAL_RULES_DICTIONARY = new Dictionary<string, object>();
            string VAR_LOCAL_RATE_DESC = String.Empty;
            string VAR_LOCAL_TYPE_COI = String.Empty;
            string VAR_LOCAL_TYPE_COI_SEC = String.Empty;
            List<int?> VAR_LOCAL_YEAR_VALS_ARRAY = new List<int?>();
            int VAR_LOCAL_YEAR_1_VALUE = 0;
            double VAR_LOCAL_OWB_D_COIRATEGET = 0;
            double VAR_LOCAL_OWB_DI_COIRATEGET = 0;
            int VARIABLE_MAP_YEAR_COUNTER_KEY = 0;
            int VARIABLE_MAP_YEAR_KEY = 0;
            int VARIABLE_MAP_YEAR_KEY2 = 0;
            double VARIABLE_OWB_D_COIRATEGET = 0;
            List<double?> VARIABLE_OWB_D_COIRATEARRAY = new List<double?>();
            List<double?> VARIABLE_OWB_DI_COIRATEARRAY = new List<double?>();
            List<double?> VARIABLE_OWBCOIRATEARRAY = new List<double?>();
            int i = 0;

            VAR_LOCAL_DIMENSION_MAX = Convert.ToDouble(999999999999);
            VAR_LOCAL_YEAR_1 = Convert.ToInt32(1);
            VAR_LOCAL_ONE = Convert.ToDouble(1);
            VAR_LOCAL_ZERO = Convert.ToDouble(0);
            VAR_LOCAL_ZERO_INT = Convert.ToInt32(0);
            VAR_LOCAL_NEG_ONE = Convert.ToInt32(-1);
            VAR_LOCAL_NEG_ONE_FLOAT = Convert.ToDouble(-1.0);
            VAR_LOCAL_CHECKED = Convert.ToString("CHECKED");
            VAR_LOCAL_UNCHECKED = Convert.ToString("UNCHECKED");
            VAR_LOCAL_TRUE = Convert.ToBoolean(true);
            VAR_LOCAL_FALSE = Convert.ToBoolean(false);
            VAR_LOCAL_STATE_MAJOR = Convert.ToString("01");
            VAR_LOCAL_STATE_MINOR = Convert.ToString("00");
            VAR_LOCAL_ONE_INT = Convert.ToInt32(1);
            VAR_LOCAL_ZERO_INT2 = Convert.ToInt32(0);
            VAR_LOCAL_NA = Convert.ToString("NA");
            VAR_LOCAL_PI = Convert.ToDouble(3.141592);
            VAR_LOCAL_TWO = Convert.ToInt32(2);
            VAR_LOCAL_ATTAIN_AGE0 = Convert.ToString("01");
            VAR_LOCAL_ATTAIN_AGE1 = Convert.ToString("02");
            VAR_LOCAL_FLEX_LIMRIR_MAJOR = Convert.ToString("01");
            VAR_LOCAL_FLEX_LIMRIR_MINOR = Convert.ToString("03");
            VAR_LOCAL_LIMRIR = Convert.ToString("01");
            VAR_LOCAL_LIMRIR_PERCENT = Convert.ToString("12");
            VAR_LOCAL_PLAN_99 = Convert.ToString("99");
            VAR_LOCAL_PLAN_T10 = Convert.ToString("T10");
            VAR_LOCAL_PLAN_T10RPB = Convert.ToString("T10RPB");
            VAR_LOCAL_PLAN_T15 = Convert.ToString("T15");
            VAR_LOCAL_PLAN_T20 = Convert.ToString("T20");
            VAR_LOCAL_PLAN_T30 = Convert.ToString("T30");
            VAR_LOCAL_SMOOTH_OPTION_MAJOR = Convert.ToString("01");
            VAR_LOCAL_SMOOTH_OPTION_MINOR = Convert.ToString("02");
            VAR_LOCAL_SMOOTH_OPTION_INSO = Convert.ToString("03");
            VAR_LOCAL_SMOOTH_OPTION_INSO2 = Convert.ToString("01");
            VAR_LOCAL_SMOOTH_OPTION_EX_INSO = Convert.ToString("03");
            VAR_LOCAL_SMOOTH_OPTION_EX_INSO2 = Convert.ToString("02");
            VAR_LOCAL_SMOOTH_OPTION_EX_MODAL = Convert.ToString("04");
            VAR_LOCAL_SMOOTH_OPTION_EX_MODAL2 = Convert.ToString("00");
            VAR_LOCAL_BACKUP_TARGET = Convert.ToInt32(100);
            VAR_LOCAL_BACKUP_PERCENT = Convert.ToInt32(85);
            VAR_LOCAL_OUTLINE_SPLASH = Convert.ToInt32(70);
            VAR_LOCAL_THUMB_SPLASH = Convert.ToInt32(70);
            VAR_LOCAL_OUTLINE_REF = Convert.ToInt32(20);
            VAR_LOCAL_THUMB_REF = Convert.ToInt32(55);
            VAR_LOCAL_OUTLINE_COND = Convert.ToInt32(10);
            VAR_LOCAL_PLANSUMMARY_COND = Convert.ToInt32(60);
            // Cutoff for the disability rate: a year gets that rate only while issue age plus the
            // year index is below 60.
            VAR_LOCAL_OUTLINE_RET = Convert.ToInt32(60);
            // Cutoff for the death rate: a year gets that rate only while issue age plus the year
            // index is below 70.
            VAR_LOCAL_OUTLINE_PROVISIONS = Convert.ToInt32(70);
            VAR_LOCAL_OUTLINE_SIG = Convert.ToInt32(70);
            // Second eligibility test: when the first base age is under 18, a year qualifies only
            // while that base age plus the year index is below 25.
            VAR_LOCAL_OUTLINE_REPLACE = Convert.ToInt32(25);
            VAR_LOCAL_PLANSUMMARY_PROVISION = Convert.ToInt32(17);
            // First eligibility test: a first base age of 18 or more makes every illustrated year
            // eligible for the waiver rates, subject to the age cutoffs above.
            VAR_LOCAL_OUTLINE_NON_PART = Convert.ToInt32(18);
            VAR_LOCAL_COUNTER_YEARS_PER_TIERS_1 = Convert.ToInt32(16);
            VAR_LOCAL_COUNTER_YEARS_PER_TIERS_2 = Convert.ToInt32(9);
            VAR_LOCAL_INTERESTRATE = Convert.ToDouble(1.035);
            VAR_LOCAL_COUNTER_YEARS_PER_TIERS_3 = Convert.ToInt32(8);
            VAR_LOCAL_WAITVALUE = Convert.ToDouble(0.09);
            VAR_LOCAL_OLDNEW = Convert.ToString("37");
            VAR_LOCAL_SPLIT01 = Convert.ToString("01");
            VAR_LOCAL_SPLIT02 = Convert.ToString("35");
            VAR_LOCAL_FEATURE_COLA_LINKED = Convert.ToString("20");
            VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED = Convert.ToString("07");
            VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED_ID = Convert.ToString("00");
            VAR_LOCAL_FEATURE_COLA_FLAT_HUNDRED_COI_OPTION = Convert.ToString("01");
            VAR_LOCAL_FEATURE_COLB_PRE = Convert.ToString("02");
            VAR_LOCAL_FEATURE_COLB_PRE_AU = Convert.ToString("00");
            VAR_LOCAL_FEATURE_COLB_POST = Convert.ToString("01");
            // Fixed tobacco code sent with every disability rate lookup, in place of the segment's
            // own tobacco basis.
            VAR_LOCAL_TOBACCO_NO = Convert.ToString("02");
            VAR_LOCAL_FEATURE_COLA_AUTO = Convert.ToString("00");
            VAR_LOCAL_FEATURE_COLA_LGKAMPS = Convert.ToString("04");
            VAR_LOCAL_FEATURE_COLA_LGKAMPS_BOOL = Convert.ToString("71");
            VAR_LOCAL_FEATURE_COLA_ACME = Convert.ToString("34");
            VAR_LOCAL_FEATURE_COLA_ACME_BOOL = Convert.ToString("01");
            VAR_LOCAL_SP = Convert.ToString("02");
            VAR_LOCAL_NON_SP = Convert.ToString("03");
            VAR_LOCAL_RIDER_CODE_04 = Convert.ToString("04");
            VAR_LOCAL_RIDER_CODE_04_2 = Convert.ToString("04");
            VAR_LOCAL_RIDER_CODE_22 = Convert.ToString("22");
            VAR_LOCAL_RIDER_CODE_34 = Convert.ToString("34");
            VAR_LOCAL_RIDER_CODE_75 = Convert.ToString("75");
            VAR_LOCAL_RIDER_CODE_76 = Convert.ToString("76");
            VAR_LOCAL_RIDER_CODE_77 = Convert.ToString("77");
            VAR_LOCAL_RIDER_CODE_78 = Convert.ToString("78");
            VAR_LOCAL_RIDER_CODE_08 = Convert.ToString("08");
            VAR_LOCAL_RIDER_CODE_80 = Convert.ToString("80");
            VAR_LOCAL_RIDER_CODE_71 = Convert.ToString("71");
            VAR_LOCAL_ONE_HUNDRED = Convert.ToDouble((100));
            VAR_LOCAL_RATEDESC_LIMPAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
            VAR_LOCAL_RATEDESC_LIMPAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
            VAR_LOCAL_RATEDESC_LIMPAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
            VAR_LOCAL_RATEDESC_YRT100 = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
            VAR_LOCAL_RATEDESC_ANCHOR = Convert.ToString("ANCHOR");
            VAR_LOCAL_ONE_HUNDRED = Convert.ToDouble((100));
            // These three codes are matched against the COI type from the segment rules to pick
            // which lookups run, and are also sent as the OwnerWaiverType criterion.
            VAR_LOCAL_OWB_TYPE_DISABILITY = Convert.ToString("01");
            VAR_LOCAL_OWB_TYPE_DEATH = Convert.ToString("02");
            VAR_LOCAL_OWB_TYPE_BOTH = Convert.ToString("03");
            VAR_LOCAL_COI_TYPE_NO_SHORT = Convert.ToString("01");
            VAR_LOCAL_COI_TYPE_SHORT = Convert.ToString("02");
            VAR_LOCAL_PLAN_CODE = Convert.ToString("1618");
            // The number of illustrated years sets the length of all three output arrays and the
            // loop count; zero yields three empty arrays.
            VAR_LOCAL_YEAR_VALS = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Segment values are stored under a name prefix joined to the segment GUID, for
            // example "EffGender_" followed by the GUID.
            VAR_LOCAL_KEY_GENDER = "EffGender_" + SegmentGUID;
            VAR_LOCAL_MAP_VALUE_GENDER = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_LOCAL_KEY_GENDER));
            VAR_LOCAL_KEY_TOBACCO = "EffTobaccoPremiumBasis_" + SegmentGUID;
            VAR_LOCAL_MAP_VALUE_TOBACCO = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_LOCAL_KEY_TOBACCO));
            VAR_LOCAL_KEY_ISSUE_AGE = "EffIssueAge_" + SegmentGUID;
            // Issue age is both a rate criterion and the starting point of the per-year age that
            // the 60 and 70 cutoffs are tested against.
            VAR_LOCAL_MAP_VALUE_ISSUE_AGE = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_LOCAL_KEY_ISSUE_AGE));
            VAR_LOCAL_KEY_SEGMENT_SHORT_NAME = "SegmentShortName_" + SegmentGUID;
            VAR_LOCAL_SEGMENT_SHORT_NAME_VALUE = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_LOCAL_KEY_SEGMENT_SHORT_NAME));
            // The rules for this segment are found by its short name, not by its GUID.
            VAR_LOCAL_RULES_DICTIONARY = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx,VAR_LOCAL_SEGMENT_SHORT_NAME_VALUE);
            VAR_LOCAL_RATE_DESC = Convert.ToString(AsHelper.ItemAtIndex(VAR_LOCAL_RULES_DICTIONARY, "RateDescriptionFromMap"));
            // This COI type alone decides which of the three lookup branches below runs; a value
            // other than the three codes runs none.
            VAR_LOCAL_TYPE_COI = Convert.ToString(AsHelper.ItemAtIndex(VAR_LOCAL_RULES_DICTIONARY, "COITypeFromMap"));
            VAR_LOCAL_TYPE_COI_SEC = Convert.ToString(AsHelper.ItemAtIndex(VAR_LOCAL_RULES_DICTIONARY, "COISecondaryTypeFromMap"));
            VAR_LOCAL_YEAR_VALS_ARRAY = new List<int?>(AsHelper.ToInt(0)); VAR_LOCAL_YEAR_VALS_ARRAY.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // The stored value must be a List<int?>, or the cast throws InvalidCastException.
            VAR_LOCAL_YEAR_VALS_ARRAY = (List<int?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAgeArrayKey"));
            // Element 0 is the first-year base age used by the eligibility test in the loop.
            VAR_LOCAL_YEAR_1_VALUE = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)VAR_LOCAL_YEAR_VALS_ARRAY, 0));
            // Both rates start at zero so that a COI type matching no branch, or a branch that
            // sets only one rate, leaves the other contributing nothing.
            VAR_LOCAL_OWB_D_COIRATEGET = VAR_LOCAL_ZERO;
            VAR_LOCAL_OWB_DI_COIRATEGET = VAR_LOCAL_ZERO;
            // All lookups below use this fixed table description.
            VAR_LOCAL_RATE_DESC = Convert.ToString("SELDEVEX_SSPPL_OWB");
            // Disability-only branch: fills just the disability rate.
            if (
            VAR_LOCAL_TYPE_COI == VAR_LOCAL_OWB_TYPE_DISABILITY
            && true)
            {
            // IllustrationEffectiveDate must have a value whenever a branch runs, since .Value
            // throws InvalidOperationException on null; it serves as both dates of the request,
            // and the using block disposes the request once the rate is read.
            using(var rateRequest =  NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(VAR_LOCAL_RATE_DESC,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender",VAR_LOCAL_MAP_VALUE_GENDER);
                // The disability rate is looked up with the fixed tobacco code, not the segment's
                // tobacco basis.
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",VAR_LOCAL_TOBACCO_NO);
                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",VAR_LOCAL_OWB_TYPE_DISABILITY);
                // The rate is fetched once for issue age, so the same value is reused for every
                // eligible year in the loop.
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",VAR_LOCAL_MAP_VALUE_ISSUE_AGE);
                VAR_LOCAL_OWB_DI_COIRATEGET = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }}
            // Death-only branch: fills just the death rate, using the segment's own tobacco basis.
            if (
            VAR_LOCAL_TYPE_COI == VAR_LOCAL_OWB_TYPE_DEATH
            && true)
            {
            using (var rateRequest =  NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(VAR_LOCAL_RATE_DESC,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender",VAR_LOCAL_MAP_VALUE_GENDER);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",VAR_LOCAL_MAP_VALUE_TOBACCO);
                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",VAR_LOCAL_OWB_TYPE_DEATH);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",VAR_LOCAL_MAP_VALUE_ISSUE_AGE);
                VAR_LOCAL_OWB_D_COIRATEGET = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }}
            // Combined branch: makes two separate lookups and fills both rates.
            if (
            VAR_LOCAL_TYPE_COI == VAR_LOCAL_OWB_TYPE_BOTH
            && true)
            {
            // The disability lookup uses the same criteria as the disability-only branch, with
            // waiver type "01" and the fixed tobacco code.
            using (var rateRequest =  NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(VAR_LOCAL_RATE_DESC,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender",VAR_LOCAL_MAP_VALUE_GENDER);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",VAR_LOCAL_TOBACCO_NO);
                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",VAR_LOCAL_OWB_TYPE_DISABILITY);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",VAR_LOCAL_MAP_VALUE_ISSUE_AGE);
                VAR_LOCAL_OWB_DI_COIRATEGET = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }
            // The death lookup sends waiver type "03", not "02", so it can return a different rate
            // from the death-only branch for the same person.
            using (var rateRequest =  NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(VAR_LOCAL_RATE_DESC,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender",VAR_LOCAL_MAP_VALUE_GENDER);
                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco",VAR_LOCAL_MAP_VALUE_TOBACCO);
                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType",VAR_LOCAL_OWB_TYPE_BOTH);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge",VAR_LOCAL_MAP_VALUE_ISSUE_AGE);
                VAR_LOCAL_OWB_D_COIRATEGET = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }}
            // All three arrays are pre-filled with zeros to the full year count, so the indexed
            // writes below stay in range and years that are skipped keep 0.
            VARIABLE_OWB_D_COIRATEARRAY = new List<double?>(AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)); VARIABLE_OWB_D_COIRATEARRAY.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)));
            VARIABLE_OWB_DI_COIRATEARRAY = new List<double?>(AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)); VARIABLE_OWB_DI_COIRATEARRAY.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)));
            VARIABLE_OWBCOIRATEARRAY = new List<double?>(AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)); VARIABLE_OWBCOIRATEARRAY.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(VAR_LOCAL_YEAR_VALS)));
            for (i = 0; i<VAR_LOCAL_YEAR_VALS;i++)
            {
                VARIABLE_MAP_YEAR_COUNTER_KEY = Convert.ToInt32(i);
                // Base age for year i, used only in the under-25 eligibility test.
                VARIABLE_MAP_YEAR_KEY = Convert.ToInt32(VAR_LOCAL_YEAR_1_VALUE + VARIABLE_MAP_YEAR_COUNTER_KEY);
                // Issue age for year i, tested against the 70 and 60 cutoffs.
                VARIABLE_MAP_YEAR_KEY2 = Convert.ToInt32(VAR_LOCAL_MAP_VALUE_ISSUE_AGE + VARIABLE_MAP_YEAR_COUNTER_KEY);
                // The running total is reset each year; without it, rates would carry over and
                // build up across years.
                VARIABLE_OWB_D_COIRATEGET = Convert.ToDouble(VAR_LOCAL_ZERO);
                // Example: a first base age of 10 with 30 years gives 10 >= 18 false, so only
                // years where 10 + i < 25 qualify, i = 0..14, and years 15..29 stay 0 in all three
                // arrays.
                if (
                    (VAR_LOCAL_YEAR_1_VALUE >= VAR_LOCAL_OUTLINE_NON_PART || VARIABLE_MAP_YEAR_KEY < VAR_LOCAL_OUTLINE_REPLACE)
                    && true
                )
                {
                    // Example: issue age 45 adds the death rate for i = 0..24, since 45 + 24 = 69
                    // < 70 and 45 + 25 = 70 fails.
                    if (
                        VARIABLE_MAP_YEAR_KEY2 < VAR_LOCAL_OUTLINE_PROVISIONS
                        && true
                    )
                    {
                        VARIABLE_OWB_D_COIRATEGET += Convert.ToDouble(VAR_LOCAL_OWB_D_COIRATEGET);
                        VARIABLE_OWB_D_COIRATEARRAY[VARIABLE_MAP_YEAR_COUNTER_KEY] = Convert.ToDouble(VAR_LOCAL_OWB_D_COIRATEGET);
                    }
                    // With issue age 45 the disability rate is added for i = 0..14. With a death
                    // rate of 0.5 and a disability rate of 0.3, the totals are 0.8 for years
                    // 0..14, 0.5 for years 15..24 and 0 after that.
                    if (
                        VARIABLE_MAP_YEAR_KEY2 < VAR_LOCAL_OUTLINE_RET
                        && true
                    )
                    {
                        VARIABLE_OWB_D_COIRATEGET += Convert.ToDouble(VAR_LOCAL_OWB_DI_COIRATEGET);
                        VARIABLE_OWB_DI_COIRATEARRAY[VARIABLE_MAP_YEAR_COUNTER_KEY] = Convert.ToDouble(VAR_LOCAL_OWB_DI_COIRATEGET);
                    }
                }
                // The total is written for every year, including ineligible ones, which get the
                // zero from the reset.
                VARIABLE_OWBCOIRATEARRAY[VARIABLE_MAP_YEAR_COUNTER_KEY] = Convert.ToDouble(VARIABLE_OWB_D_COIRATEGET);
            }
            // The three arrays go back into the caller's premiums dictionary under fixed keys that
            // later steps read by name.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_D_COIRateArrayKey", VARIABLE_OWB_D_COIRATEARRAY);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWB_DI_COIRateArrayKey", VARIABLE_OWB_DI_COIRATEARRAY);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "OWBCOIRateArrayKey", VARIABLE_OWBCOIRATEARRAY);
                                                                                                                 
            // The returned object is the same dictionary that was passed in, not a copy.
            return PremiumsDataCollection;
        }
    }
}
