/*
 * Works out one effective issue age for a segment from the roles attached to it. For each role
 * GUID in the segment's list, it reads that role's issue age, gender and tobacco premium basis
 * from the shared roles dictionary. Each key is a prefix joined to the GUID, and the three values
 * go into three parallel lists, so index i in every list belongs to role i. A segment with one
 * role takes that role's age unchanged. A segment with two or more roles hands the first two
 * roles' values, the illustration effective date and the segment lives type to
 * Function_ULIllustrationGetJointAge and returns its result, while an empty role list returns
 * zero.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using FendeVan.Engine.Library;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library.Helpers.Interface;
    using Ninject;
    using FendeVan.Engine.Library.Infrastructure.Ninject;

    public static class Function_ULIllustrationCalcEffIssueAge
    {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call. If the kernel cannot supply IAsHelper, the type initializer throws, and every
		/// later use of this class fails with a TypeInitializationException.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// SegmentRolesGUIDArray decides how many roles are read and in what order. The order
        /// matters because only positions 0 and 1 reach the joint-age call. RolesDataCollection
        /// must hold the RoleIssueAge_, RoleGender_ and RoleTobaccoPremiumBasis_ entries for each
        /// listed GUID.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, DateTime? IllustrationEffectiveDate, string SegmentLivesType)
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
            string SEGMENT_FACE_TYPE_CODE = Convert.ToString("01");
            string SEG_STATUS_CODE = Convert.ToString("02");
            string NO_LOAN = Convert.ToString("01");
            string NO_DIVIDEND = Convert.ToString("02");
            string DIVIDEND_TERM_INS = Convert.ToString("01");
            string DIVIDEND_TI = Convert.ToString("03");
            string NO_RIDER = Convert.ToString("01");
            string SCHEDULED_ITEM_TYPE_CODE = Convert.ToString("12");
            string STR_T10 = Convert.ToString("T10");
            string STR_T10RPB = Convert.ToString("T10RPB");
            string STR_T15 = Convert.ToString("T15");
            string STR_T20 = Convert.ToString("T20");
            string STR_T30 = Convert.ToString("T30");
            string ULIAP = Convert.ToString("01");
            string ACCIDENTAL_DEATH_BENEFIT = Convert.ToString("02");
            string STR_ACCIDENT = Convert.ToString("03");
            string PAID_UP_TERM = Convert.ToString("01");
            string PAID_UP_TERM_RETURN_PREMIUM = Convert.ToString("03");
            string EXTENDED_TERM = Convert.ToString("02");
            string TERM_INSURANCE = Convert.ToString("04");
            string PRODUCT_COVERAGE_TYPE_INDICATOR_CODE = Convert.ToString("37");
            string DIVIDEND_OPTION_CODE_PUA_TERM_INS = Convert.ToString("01");
            string OPTIONAL_COV_CODE_UL_RETURN_OF_PREMIUM_RIDER = Convert.ToString("35");
            string LIFE_INSURED_TYPE_ANNUITANT = Convert.ToString("20");
            string PAYER_TYPE_OWN = Convert.ToString("07");
            string NO_DIVIDEND_CODE = Convert.ToString("00");
            string RESIDENT = Convert.ToString("01");
            string NONRESIDENT = Convert.ToString("02");
            string CONTINGENT_TIMING_DEATH = Convert.ToString("01");
            string CONTINGENT_SUBTYPE_INSURED_DOES_NOT_HAVE_RIGHT_TO_REPLACE_PRIMARY_BENE = Convert.ToString("02");
            string NO_SCHEDULE = Convert.ToString("00");
            string AMOUNT = Convert.ToString("11");
            string PERCENTAGE = Convert.ToString("10");
            string BENEFICIARY_TYPE_TRUSTEE_OF_A_TESTAMENTARY_TRUST = Convert.ToString("79");
            string NORMAL_PORTFOLIO_TYPE_CODE = Convert.ToString("01");
            string CDABC_PORTFOLIO_TYPE_CODE = Convert.ToString("04");
            string VIATICAL_STRANGER = Convert.ToString("71");
            string SCHEDULED_ITEM_TYPE_CODE_34 = Convert.ToString("34");
            string NORMAL = Convert.ToString("01");
            string SINGLE = Convert.ToString("02");
            string NONSMOKER_UNDERWRITING = Convert.ToString("03");
            string SMOKER = Convert.ToString("04");
            string PREMIUM = Convert.ToString("01");
            string MORTALITY_FLAT = Convert.ToString("02");
            string SCHEDULED_ITEM_TYPE_CODE_34_REPEAT = Convert.ToString("34");
            string R_500 = Convert.ToString("300");
            string R_300_DECREASING = Convert.ToString("341");
            string R_300_LEVEL = Convert.ToString("301");
            string R_300_FLAT = Convert.ToString("340");
            string R_700_LEVEL = Convert.ToString("701");
            string R_700_FLAT = Convert.ToString("700");
            string R_300_ANNUITANT = Convert.ToString("3401");
            string R_300_MATURED_PAYER = Convert.ToString("3402");
            string R_300_OWNER = Convert.ToString("3403");
            string R_131_ELIGIBILITY_RIDER = Convert.ToString("131");
            string R_137_REPRESENTATIVE_RIDER = Convert.ToString("137");
            string EFFECTIVE_DATE = Convert.ToString("520");
            string MAXIMUM_ISSUE_AGE_CHILD_RIDER = Convert.ToString("530");
            string R_700_RESIDENT = Convert.ToString("700");
            string R_701_NON_RESIDENT = Convert.ToString("701");
            string ADDRESS_LINE_USAGE_TYPE_COUNTY = Convert.ToString("01");
            string ADDRESS_LINE_USAGE_TYPE_CITY = Convert.ToString("02");
            string FIELD_UI_TYPE_DROPDOWN = Convert.ToString("01");
            string FIELD_UI_TYPE_TEXT = Convert.ToString("02");
            string FIELD_UI_TYPE_CHECKBOX = Convert.ToString("03");
            string FIELD_UI_STATE_ENABLED = Convert.ToString("01");
            string FIELD_UI_STATE_DISABLED = Convert.ToString("02");
            string ADDRESS_LINE_USAGE_TYPE_STATE = Convert.ToString("01");
            string ADDRESS_LINE_USAGE_TYPE_COUNTRY = Convert.ToString("02");
            string ADDRESS_LINE_USAGE_TYPE_POSTAL = Convert.ToString("03");
            string ADDRESS_LINE_USAGE_TYPE_SPECIAL_GEOGRAPHY = Convert.ToString("04");
            string ADDRESS_LINE_USAGE_TYPE_UNKNOWN = Convert.ToString("05");
            string GENDER_TYPE_MALE = Convert.ToString("01");
            string GENDER_TYPE_FEMALE = Convert.ToString("02");
            string GENDER_TYPE_UNISEX = Convert.ToString("03");
            string GENDER_TYPE_UNKNOWN = Convert.ToString("04");
            string TRANSACTION_TYPE_SITE_ILLUSTRATION = Convert.ToString("22");
            string HIPAA_CONTINUATION_OF_COVERAGE = Convert.ToString("34");
            string HOME_OFFICE_FUND_MAINTENANCE_CODE_TYPE_CHARGE_FREQUENCY_MONTHLY = Convert.ToString("75");
            string HOME_OFFICE_FUND_MAINTENANCE_CODE_TYPE_CHARGE_FREQUENCY_QUARTERLY = Convert.ToString("76");
            string HOME_OFFICE_FUND_MAINTENANCE_CODE_TYPE_CHARGE_FREQUENCY_SEMIANNUALY = Convert.ToString("77");
            string HOME_OFFICE_FUND_MAINTENANCE_CODE_TYPE_CHARGE_FREQUENCY_ANNUALY = Convert.ToString("78");
            string COMPANY_CODE = Convert.ToString("08");
            string ILLUSTRATION_CORRIDOR_TYPE_CODE_CASH_VALUE_TEST = Convert.ToString("80");
            string NOT_CALCULATED_YET = Convert.ToString("01");
            string CALCULATED = Convert.ToString("02");
            int LOOP_SEQUENCE_COUNTER_THREE = AsHelper.ToInt(3);
            int LOOP_COUNTER_ZERO = AsHelper.ToInt(1);
            int LOOP_COUNTER_ONE = AsHelper.ToInt(2);
            // Starts at zero so that an empty role list, which skips both branches below, returns
            // 0.
            int SegmentCalculatedEffectiveIssueAge = ZERO;
            int SegRolesGUIDListCount = SegmentRolesGUIDArray.Count;
            // Built with capacity 0 and then extended by zero repeated items, so the list starts
            // empty. It grows only through the Add in the loop, one entry per role.
            List<int?> EffectiveIssueAge = new List<int?>(AsHelper.ToInt(0));
            EffectiveIssueAge.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));
            // RoleGender and RoleSmokerStatus start empty in the same way. They grow through
            // AppendTo in step with EffectiveIssueAge, which keeps the three lists aligned by role
            // position.
            List<string> RoleGender = new List<string>(AsHelper.ToInt(0));
            RoleGender.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            List<string> RoleSmokerStatus = new List<string>(AsHelper.ToInt(0));
            RoleSmokerStatus.AddRange(Enumerable.Repeat<string>(Convert.ToString(""), AsHelper.ToInt(0)));
            // Declared outside the loop because the single-role branch reads the value left by the
            // last pass; with exactly one role, that is the only role's age.
            int RoleIssueAge = 0;
            for (int loopSequenceCounter = 0; loopSequenceCounter < SegRolesGUIDListCount; loopSequenceCounter++)
            {
                int k = loopSequenceCounter;
                // Each lookup key is a fixed prefix joined to the GUID. For example, GUID "A1"
                // gives "RoleIssueAge_A1", "RoleGender_A1" and "RoleTobaccoPremiumBasis_A1".
                string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, k));
                string RoleIssueAgeKey = "RoleIssueAge_" + RoleGUID;
                RoleIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, RoleIssueAgeKey));
                string RoleGenderKey = "RoleGender_" + RoleGUID;
                string RoleGen = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleGenderKey));
                string RoleTobaccoPremiumBasisKey = "RoleTobaccoPremiumBasis_" + RoleGUID;
                string RoleSmkSts = Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, RoleTobaccoPremiumBasisKey));
                // The three appends run together for every role, so a role's age, gender and
                // tobacco basis always sit at the same index.
                EffectiveIssueAge.Add(RoleIssueAge);
                AsHelper.AppendTo(ref RoleGender, RoleGen);
                AsHelper.AppendTo(ref RoleSmokerStatus, RoleSmkSts);
            }
            // A single role needs no combining, so its own issue age becomes the segment's
            // effective age.
            if (SegRolesGUIDListCount == ONE)
            {
                SegmentCalculatedEffectiveIssueAge = RoleIssueAge;
            }
            // Only indexes 0 and 1 are passed on, so with three roles the third role's values do
            // not change the result.
            if (SegRolesGUIDListCount > ONE)
            {
                int RoleOneIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(EffectiveIssueAge, 0));
                int RoleTwoIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(EffectiveIssueAge, 1));
                string RoleOneGender = Convert.ToString(AsHelper.ItemAtIndex(RoleGender, 0));
                string RoleTwoGender = Convert.ToString(AsHelper.ItemAtIndex(RoleGender, 1));
                string RoleOneSmoker = Convert.ToString(AsHelper.ItemAtIndex(RoleSmokerStatus, 0));
                string RoleTwoSmoker = Convert.ToString(AsHelper.ItemAtIndex(RoleSmokerStatus, 1));
                // The joint age comes entirely from Function_ULIllustrationGetJointAge. This call
                // passes each role's age, gender and tobacco basis in first-then-second order,
                // plus the effective date and SegmentLivesType, and returns whatever comes back.
                SegmentCalculatedEffectiveIssueAge = Function_ULIllustrationGetJointAge.Execute(illusCtx, IllustrationEffectiveDate, RoleOneIssueAge, RoleOneGender, RoleOneSmoker, RoleTwoIssueAge, RoleTwoGender, RoleTwoSmoker, SegmentLivesType);
            }
            int CalculatedEffectiveIssueAge = SegmentCalculatedEffectiveIssueAge;
            return CalculatedEffectiveIssueAge;
        }
    }
}
