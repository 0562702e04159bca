/*
 * Builds a month-by-month temporary flat extra schedule for a segment by combining the temporary
 * flat extras of its roles. The output list, passed by ref, is replaced with MonthsToIllustrate
 * zeros. Each role with a positive RoleTempFlatExtraAmt_ has its start and end dates turned into a
 * monthly trigger list by Function_CreateTriggerArray. Each month's trigger value times that
 * role's amount is then added into the output, so overlapping roles stack in the same months. The
 * schedule is delivered only through the ref parameter, and the returned string is the fixed "NA"
 * constant.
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

    public static class Function_ULIllustrationCalcEffTempFlatExtraAmt
    {
        /// <summary>
        /// Resolved once from the Ninject kernel on first use and shared across all calls.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// IllustrationStartDate and MonthsToIllustrate define the monthly grid on which the output
        /// and every trigger list are built. RolesDataCollection must hold RoleTempFlatExtraAmt_
        /// for each listed GUID, and for positive amounts also RoleTempFlatExtraStartDate_ and
        /// RoleTempFlatExtraEndDate_.
        /// </summary>
        public static string Execute(IllustrationContext illusCtx, DateTime? IllustrationStartDate, int MonthsToIllustrate, List<string> SegmentRolesGUIDArray, Dictionary<string, object> RolesDataCollection, ref List<double?> SegmentTempFlatExtraArray)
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
            // Replaces whatever list the caller passed in rather than adding to it, so the values
            // from an earlier call are discarded. Every one of the MonthsToIllustrate slots starts
            // at zero, so months with no active extra stay at 0.
            SegmentTempFlatExtraArray = new List<double?>(AsHelper.ToInt(MonthsToIllustrate));
            SegmentTempFlatExtraArray.AddRange(Enumerable.Repeat<double?>(NumberZero, AsHelper.ToInt(MonthsToIllustrate)));
            int loopMax = SegmentRolesGUIDArray.Count;
            for (int loopSequenceCounter = 0; loopSequenceCounter < loopMax; loopSequenceCounter++)
            {
                int i = loopSequenceCounter;
                string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, i));
                string RoleTempFlatExtraAmtKey = "RoleTempFlatExtraAmt_" + RoleGUID;
                double RoleTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraAmtKey));
                // Roles with an amount of zero or less are skipped entirely, so their start and
                // end dates are never read and they add nothing.
                if (RoleTempFlatExtraAmt > NumberZero)
                {
                    string RoleTempFlatExtraStartDateKey = "RoleTempFlatExtraStartDate_" + RoleGUID;
                    DateTime? RoleTempFlatExtraStartDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraStartDateKey));
                    string RoleTempFlatExtraEndDateKey = "RoleTempFlatExtraEndDate_" + RoleGUID;
                    DateTime? RoleTempFlatExtraEndDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraEndDateKey));
                    // A fresh zero-filled trigger list is built for each role, so one role's
                    // active months never carry over into another's.
                    List<int?> PolicyActiveExtraTrigger = new List<int?>(AsHelper.ToInt(MonthsToIllustrate));
                    PolicyActiveExtraTrigger.AddRange(Enumerable.Repeat<int?>(ZERO, AsHelper.ToInt(MonthsToIllustrate)));
                    // The same scheduled item type code is passed in both code positions, and the
                    // trigger list is filled through ref.
                    string RetVal = Function_CreateTriggerArray.Execute(illusCtx, RoleTempFlatExtraStartDate, RoleTempFlatExtraEndDate, IllustrationStartDate, SCHEDULED_ITEM_TYPE_CODE, MonthsToIllustrate, SCHEDULED_ITEM_TYPE_CODE, ref PolicyActiveExtraTrigger);
                    // Resizes the output to the length GetMinLength gives for the two lists, so
                    // the loop below stays within both. If that length is shorter, the output
                    // remains shorter for every later role as well.
                    AsHelper.Resize<double?>(ref SegmentTempFlatExtraArray, AsHelper.GetMinLength(SegmentTempFlatExtraArray, PolicyActiveExtraTrigger));
                    for (int k = 0; k < SegmentTempFlatExtraArray.Count; k++)
                    {
                        // Adds this role's share on top of earlier roles. With amount 3.00, a
                        // trigger of 1 adds 3.00 for that month and a trigger of 0 adds nothing; a
                        // second role of 2.00 active in the same month brings it to 5.00. .Value
                        // throws InvalidOperationException if either entry is null.
                        SegmentTempFlatExtraArray[k] = SegmentTempFlatExtraArray[k].Value + PolicyActiveExtraTrigger[k].Value * RoleTempFlatExtraAmt;
                    }
                }
            }
            // The schedule itself goes back through SegmentTempFlatExtraArray; this return value
            // is "NA" on every path.
            return NOT_APPLICABLE_PLAN_NAME;
        }
    }
}
