/*
 * Runs a fixed sequence of checks over an illustration scenario and raises coded messages by
 * calling Function_ULIllustrationTriggerValidation with a reference code such as N127, W102 or
 * W157. It reads totals, yearly and monthly arrays and flags that earlier steps stored in
 * OutputArraysCollection, along with segment ids, product codes, owner lists and rules maps from
 * SegmentsDataCollection. Along the way it writes several summary values back into the output
 * collection: whether withdrawals or loans are illustrated, the first and last such years, the
 * 20-year withdrawal flag, the 20-year asset-commission flag and the N132 flag. Each trigger call
 * returns the collection that every later step reads and writes, so callers should keep the
 * dictionary the method returns.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
     /// <summary>
     /// Apart from the helper field, every working value lives in locals of Execute, so separate
     /// calls share only AsHelper and whatever dictionaries their callers pass in.
     /// </summary>
     public static class Function_ULIllustrationValidateScenario
     {
 /// <summary>
 /// Resolved once from the Ninject kernel when the class is first initialised, then reused by every
 /// call. If resolution throws, the failure surfaces as a TypeInitializationException, and the
 /// class cannot be used for the rest of the process.
 /// </summary>
 private static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();
 
        /// <summary>
        /// Takes the illustration context, the segment data and the output collection, applies the
        /// checks in order and returns the output collection as it stands after the last trigger
        /// call. Every value fetched with a direct cast must already be stored under its key with
        /// the cast's type, such as List&lt;double?&gt;, List&lt;string&gt; or
        /// Dictionary&lt;string, object&gt;; any other type makes the cast throw
        /// InvalidCastException. illusCtx is only forwarded to the trigger function.
        /// </summary>
        public static Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> OutputArraysCollection)
        {
            #region Initialize local variables
            // Every working value is declared here with a neutral default. The literal codes and
            // thresholds are assigned in the block that follows, and the inputs are read after
            // that.
            double VAR_MAX_NUMBER = 0.00;
            int VAR_BASE_INDEX = 0;
            double VAR_OFFSET_INDEX = 0.00;
            double VAR_ARITHMETIC_OPERATION = 0.00;
            int VAR_CONTRACT_YEAR_ZERO_VALUE = 0;
            int VAR_CONTRACT_YEAR_MINUS_ONE_VALUE = 0;
            double VAR_NUMBER_MINUS_ONE = 0.00;
            string VAR_CHECKED = string.Empty;
            string VAR_UNCHECKED = string.Empty;
            bool VAR_CHECKED_BOOL_TRUE = false;
            bool VAR_CHECKED_BOOL_FALSE = false;
            string VAR_PERIOD_PARENT_ID = string.Empty;
            string VAR_PERIOD_CHILD_ID = string.Empty;
            int VAR_PERIOD_COUNT_ONE = 0;
            int VAR_PERIOD_COUNT_ZERO = 0;
            string VAR_NO_RECORD = string.Empty;
            double VAR_PI_NUMBER = 0.00;
            int VAR_TWO = 0;
            string VAR_PRODUCT_TYPE_01 = string.Empty;
            string VAR_PRODUCT_TYPE_02 = string.Empty;
            string VAR_SEGMENT_STATUS_01 = string.Empty;
            string VAR_SEGMENT_STATUS_02 = string.Empty;
            string VAR_TAX_CLASS_01 = string.Empty;
            string VAR_TAX_CLASS_03 = string.Empty;
            string VAR_RIDER_CODE_01 = string.Empty;
            string VAR_RIDER_CODE_12 = string.Empty;
            string VAR_LAPSE_CONDITION_T10 = string.Empty;
            string VAR_ENFORCEMENT_T10RPB_NEW = string.Empty;
            string VAR_ENFORCEMENT_T15_NEW = string.Empty;
            string VAR_ENFORCEMENT_T20_NEW = string.Empty;
            string VAR_VALUATION_T30_NEW = string.Empty;
            string VAR_ROLE_CODE_01 = string.Empty;
            string VAR_ROLE_CODE_02 = string.Empty;
            string VAR_ROLE_CODE_03 = string.Empty;
            string VAR_EMPLOYEE_EMPLOYMENT_TYPE_01 = string.Empty;
            string VAR_EMPLOYEE_STATUS_03 = string.Empty;
            string VAR_EMPLOYEE_STATUS_02 = string.Empty;
            string VAR_EMPLOYEE_STATUS_04 = string.Empty;
            string VAR_EMPLOYEE_STATUS_37 = string.Empty;
            string VAR_EMPLOYEE_STATUS_01 = string.Empty;
            string VAR_EMPLOYEE_STATUS_35 = string.Empty;
            string VAR_EMPLOYEE_STATUS_20 = string.Empty;
            string VAR_EMPLOYEE_STATUS_07 = string.Empty;
            string VAR_EMPLOYEE_STATUS_00 = string.Empty;
            string VAR_ACCOUNT_STATEMENT_FREQUENCY_01 = string.Empty;
            string VAR_ACCOUNT_STATEMENT_FREQUENCY_02 = string.Empty;
            string VAR_ACCOUNT_RETURN_INDICATOR_00 = string.Empty;
            string VAR_ACCOUNT_RETURN_INDICATOR_11 = string.Empty;
            string VAR_ACCOUNT_RETURN_INDICATOR_10 = string.Empty;
            string VAR_ACCOUNT_RETURN_INDICATOR_79 = string.Empty;
            string VAR_TRANSACTION_CODE_01 = string.Empty;
            string VAR_TRANSACTION_CODE_04 = string.Empty;
            string VAR_TRANSACTION_CODE_71 = string.Empty;
            string VAR_TRANSACTION_CODE_34 = string.Empty;
            string VAR_FUND_ALLOCATION_GROUP_CODE_01 = string.Empty;
            string VAR_FUND_ALLOCATION_GROUP_CODE_02 = string.Empty;
            string VAR_FUND_ALLOCATION_GROUP_CODE_03 = string.Empty;
            string VAR_FUND_ALLOCATION_GROUP_CODE_04 = string.Empty;
            string VAR_TYPE_OF_POLICY_DESIRED_01 = string.Empty;
            string VAR_TYPE_OF_POLICY_DESIRED_02 = string.Empty;
            string VAR_POLICY_ACTIVITY_34 = string.Empty;
            string VAR_SEGMENT_LEVEL_300 = string.Empty;
            string VAR_SEGMENT_LEVEL_341 = string.Empty;
            string VAR_SEGMENT_LEVEL_301 = string.Empty;
            string VAR_SEGMENT_LEVEL_340 = string.Empty;
            string VAR_SEGMENT_LEVEL_701 = string.Empty;
            string VAR_SEGMENT_LEVEL_700 = string.Empty;
            string VAR_SEGMENT_LEVEL_3401 = string.Empty;
            string VAR_SEGMENT_LEVEL_3402 = string.Empty;
            string VAR_SEGMENT_LEVEL_3403 = string.Empty;
            string VAR_GIB_TERM_PREMIUM_METHOD_131 = string.Empty;
            string VAR_GIB_TERM_PREMIUM_METHOD_137 = string.Empty;
            string VAR_EXISTING_INSURANCE_TYPE_520 = string.Empty;
            string VAR_EXISTING_INSURANCE_TYPE_530 = string.Empty;
            string VAR_SEGMENT_BENEFIT_INDICATOR_700 = string.Empty;
            string VAR_SEGMENT_BENEFIT_INDICATOR_701 = string.Empty;
            string VAR_SUCCESSOR_INTENT = string.Empty;
            string VAR_SUCCESSOR_NO_SUBSTITUTION = string.Empty;
            string VAR_CASE_TYPE_01 = string.Empty;
            string VAR_CASE_TYPE_02 = string.Empty;
            string VAR_CASE_TYPE_03 = string.Empty;
            string VAR_CASE_FAMILY_CODE_01 = string.Empty;
            string VAR_CASE_FAMILY_CODE_02 = string.Empty;
            string VAR_MASTER_POLICY_TYPE_01 = string.Empty;
            string VAR_MASTER_POLICY_TYPE_02 = string.Empty;
            string VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_01 = string.Empty;
            string VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_02 = string.Empty;
            string VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_03 = string.Empty;
            string VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_04 = string.Empty;
            string VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_05 = string.Empty;
            string VAR_DEATH_BNF_PLAN_STD = string.Empty;
            string VAR_DEATH_BNF_PLAN_ADD = string.Empty;
            string VAR_DEATH_BNF_ADD_OPTION_REIN = string.Empty;
            string VAR_CLIENT_TYPE_22 = string.Empty;
            string VAR_CLIENT_TYPE_34 = string.Empty;
            string VAR_BENEFIT_CLASS_75 = string.Empty;
            string VAR_BENEFIT_CLASS_76 = string.Empty;
            string VAR_BENEFIT_CLASS_77 = string.Empty;
            string VAR_BENEFIT_CLASS_78 = string.Empty;
            string VAR_RATING_1_08 = string.Empty;
            string VAR_RATING_1_80 = string.Empty;
            string VAR_OWNER_CODE = string.Empty;
            string VAR_OWNER_STATUS = string.Empty;
            int VAR_FOUR = 0;
            int VAR_THREE = 0;
            int VAR_ONE = 0;
            bool VAR_LAPSE_FLAG = false;
            int VAR_LAST_ILLUSTRATED_YEAR = 0;
            double VAR_FIRST_EFF_MAXDEPOSIT = 0.00;
            double VAR_FIRST_EFF_MINDEPOSIT = 0.00;
            double VAR_FIRST_YEAR_PLANDEPOSIT = 0.00;
            // Empty placeholders that are each replaced wholesale by a list read from one of the
            // two collections, so their initial size does not matter. VAR_YEARLY_WD_LOAN_COMBINED
            // is the exception: it is resized and filled in place when withdrawals or loans are
            // illustrated.
            List<double?> VAR_MONTHLY_SERVICE_ACCT_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_YEARLY_SERVICE_ACCT_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_YEARLY_REQ_PRE_WD_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_YEARLY_REQ_PRE_LOAN_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_YEARLY_PRE_WD_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_YEARLY_LOANS_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_ASSET_COMMISSION_ARRAY = new List<double?>(new double?[(int)0]);
            List<string> VAR_SEGMENTS_GUID_ARRAY = new List<string>(new string[(int)0]);
            double VAR_YEARLY_TOT_REQ_PRE_WD = 0.00;
            double VAR_YEARLY_TOT_PRE_WD = 0.00;
            double VAR_YEARLY_TOT_REQ_PRE_LOAN = 0.00;
            double VAR_YEARLY_TOT_LOANS = 0.00;
            double VAR_YEARLY_TOT_SA_AMNT = 0.00;
            double VAR_YEARLY_TOT_BV = 0.00;
            double VAR_YEARLY_SA_BV_TOT = 0.00;
            bool VAR_FLAG_WDLOAN_ILLUSTRATED = false;
            int VAR_WDLOAN_FIRST_YEAR_PRIMARY = 0;
            int VAR_WDLOAN_LAST_YEAR_PRIMARY = 0;
            List<double?> VAR_YEARLY_WD_LOAN_COMBINED = new List<double?>(new double?[(int)0]);
            int VAR_FIRST_20_YEARS = 0;
            double VAR_FIRST_20_YEARS_YEARLYVALUE = 0.00;
            bool VAR_FLAG_WDILLUSTRATED_FIRST_20YEARS = false;
            bool VAR_FLAG_ASSETCOMMISSION_FIRST_20YEARS = false;
            int VAR_ASSETCOMMISSION_VALUES_OCCUR = 0;
            double VAR_POL_YEAR_AMOUNT = 0.00;
            bool VAR_FLAG_ADBSEGMENTAMOUNTADJUSTED = false;
            string VAR_KEY_VALIDATION_REF_NUMBER = string.Empty;
            bool VAR_FLAG_GIBSEGMENTAMOUNTADJUSTED = false;
            bool VAR_FLAG_PARTIAL_N132 = false;
            double VAR_MAX_ALL_DEPOSIT_N132_DIVIDE = 0.00;
            bool VAR_PRODUCT_CODE_EB_OWNER_ONE = false;
            bool VAR_PRODUCT_CODE_EB_OWNER_TWO = false;
            bool VAR_PRODUCT_CODE_ED_EXISTS = false;
            int VAR_SEG_COUNT_VALIDATION_EB = 0;
            int VAR_THIRD = 0;
            string VAR_ORIGINAL_SEG_NUMBER = string.Empty;
            string VAR_ORIGINAL_SEG_KEY = string.Empty;
            string VAR_ORIGINAL_SEG_CODE = string.Empty;
            string VAR_ORIGINAL_SEG_PRODUCT_CODE_EB = string.Empty;
            List<string> VAR_OWNERS_CURRENT_SEGMENT_GUID = new List<string>(new string[(int)0]);
            List<string> VAR_CLIENTS_GUID_ARRAY = new List<string>(new string[(int)0]);
            string VAR_FIRST_OWNER_GUID = string.Empty;
            int VAR_MATCH_INDEX_FOUND = 0;
            string VAR_SEG_NUMBER_OWNER_ONE = string.Empty;
            string VAR_SEG_NUMBER_OWNER_TWO = string.Empty;
            string VAR_SEG_NUMBER_ED_EXISTS = string.Empty;
            List<double?> VAR_FULL_YR_PRIM_BA_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_SECONDARY_BA_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_GIB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_BVPB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            double VAR_FIRST_YEAR_FY_PRIM_BA_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_BA_COI = 0.00;
            double VAR_FIRST_YEAR_FY_GIB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_BVPB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIMARY_SECONDARY_GIB_BVPB_COI = 0.00;
            List<double?> VAR_YEARLY_FY_POL_FEE_ARRAY = new List<double?>(new double?[(int)0]);
            double VAR_FIRST_YEAR_FY_POL_FEE = 0.00;
            List<double?> VAR_FULL_YR_PRIM_TERM_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_PRIM_ADDITIONAL_TERM_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_PRIM_ADB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_PRIM_TDW_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_PRIM_CTB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            double VAR_FIRST_YEAR_FY_PRIM_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIM_ADDITIONAL_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIM_ADB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIM_TDW_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIM_CTB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_PRIM_ALL_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST = 0.00;
            string VAR_KEY_OF_MAP_PRIM = string.Empty;
            Dictionary<string,object> VAR_ULSEGMENT_CALC_RULES_MAP_PRIM = new Dictionary<string, object>();
            double VAR_MAX_WAIVER_CHARGE_PRIM = 0.00;
            List<double?> VAR_FULL_YR_SECONDARY_TERM_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_SECONDARY_ADDITIONAL_TERM_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_SECONDARY_ADB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_SECONDARY_TDW_COI_ARRAY = new List<double?>(new double?[(int)0]);
            List<double?> VAR_FULL_YR_SECONDARY_CTB_COI_ARRAY = new List<double?>(new double?[(int)0]);
            double VAR_FIRST_YEAR_FY_SECONDARY_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_ADDITIONAL_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_ADB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_TDW_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_CTB_COI = 0.00;
            double VAR_FIRST_YEAR_FY_SECONDARY_ALL_TERM_COI = 0.00;
            double VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST_SECONDARY = 0.00;
            string VAR_KEY_OF_MAP_SEC = string.Empty;
            Dictionary<string,object> VAR_ULSEGMENT_CALC_RULES_MAP_SEC = new Dictionary<string, object>();
            double VAR_MAX_WAIVER_CHARGE_SEC = 0.00;
            List<double?> VAR_YEARLY_FY_POL_COST_ARRAY = new List<double?>(new double?[(int)0]);
            double VAR_FIRST_YEAR_WAIVER_CHARGE_GUAR = 0.00;
            string VAR_KEY_OF_MAP_POLICY = string.Empty;
            Dictionary<string,object> VAR_ULSEGMENT_CALC_RULES_MAP_POLICY = new Dictionary<string, object>();
            double VAR_MAX_WAIVER_CHARGE_POLICY = 0.00;
            #endregion

            VAR_MAX_NUMBER =  Convert.ToDouble(999999999999);// Initialize For Function ULIllustrationValidateScenario
            VAR_BASE_INDEX =  Convert.ToInt16(1);// Initialize For Function ULIllustrationValidateScenario
            VAR_OFFSET_INDEX =  Convert.ToDouble(1);// Initialize For Function ULIllustrationValidateScenario
            // VAR_ARITHMETIC_OPERATION (0) is the threshold for every "greater than zero" test
            // below. VAR_OFFSET_INDEX (1) is the smallest yearly asset commission that counts as
            // present.
            VAR_ARITHMETIC_OPERATION =  Convert.ToDouble(0);// Initialize For Function ULIllustrationValidateScenario
            // VAR_CONTRACT_YEAR_ZERO_VALUE marks "no year found" in the withdrawal/loan year
            // search. It is also the value LastIllustratedYear is compared against in the segment
            // scan and the W157 check.
            VAR_CONTRACT_YEAR_ZERO_VALUE =  Convert.ToInt16(0);// Initialize For Function ULIllustrationValidateScenario
            VAR_CONTRACT_YEAR_MINUS_ONE_VALUE =  Convert.ToInt16(-1);// Initialize For Function ULIllustrationValidateScenario
            VAR_NUMBER_MINUS_ONE =  Convert.ToDouble(-1);// Initialize For Function ULIllustrationValidateScenario
            VAR_CHECKED = Convert.ToString("CHECKED");// Initialize For Function ULIllustrationValidateScenario
            VAR_UNCHECKED = Convert.ToString("UNCHECKED");// Initialize For Function ULIllustrationValidateScenario
            // Every flag below is initialised from and compared against these two booleans.
            // Comparing a bool with VAR_CHECKED_BOOL_TRUE is equivalent to testing the bool
            // itself.
            VAR_CHECKED_BOOL_TRUE =  Convert.ToBoolean(true);// Initialize For Function ULIllustrationValidateScenario
            VAR_CHECKED_BOOL_FALSE =  Convert.ToBoolean(false);// Initialize For Function ULIllustrationValidateScenario
            VAR_PERIOD_PARENT_ID = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_PERIOD_CHILD_ID = Convert.ToString("00");// Initialize For Function ULIllustrationValidateScenario
            // These two counts are compared with the 0-based position of a segment's first owner
            // in the client list. Position 0 marks owner one and position 1 marks owner two.
            VAR_PERIOD_COUNT_ONE =  Convert.ToInt16(1);// Initialize For Function ULIllustrationValidateScenario
            VAR_PERIOD_COUNT_ZERO =  Convert.ToInt16(0);// Initialize For Function ULIllustrationValidateScenario
            VAR_NO_RECORD = Convert.ToString("NA");// Initialize For Function ULIllustrationValidateScenario
            VAR_PI_NUMBER =  Convert.ToDouble(3.141592);// Initialize For Function ULIllustrationValidateScenario
            VAR_TWO =  Convert.ToInt16(2);// Initialize For Function ULIllustrationValidateScenario
            VAR_PRODUCT_TYPE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_PRODUCT_TYPE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_STATUS_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_STATUS_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_TAX_CLASS_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_TAX_CLASS_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_RIDER_CODE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_RIDER_CODE_12 = Convert.ToString("12");// Initialize For Function ULIllustrationValidateScenario
            VAR_LAPSE_CONDITION_T10 = Convert.ToString("T10");// Initialize For Function ULIllustrationValidateScenario
            VAR_ENFORCEMENT_T10RPB_NEW = Convert.ToString("T10RPB");// Initialize For Function ULIllustrationValidateScenario
            VAR_ENFORCEMENT_T15_NEW = Convert.ToString("T15");// Initialize For Function ULIllustrationValidateScenario
            VAR_ENFORCEMENT_T20_NEW = Convert.ToString("T20");// Initialize For Function ULIllustrationValidateScenario
            VAR_VALUATION_T30_NEW = Convert.ToString("T30");// Initialize For Function ULIllustrationValidateScenario
            VAR_ROLE_CODE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_ROLE_CODE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_ROLE_CODE_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_EMPLOYMENT_TYPE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_04 = Convert.ToString("04");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_37 = Convert.ToString("37");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_35 = Convert.ToString("35");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_20 = Convert.ToString("20");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_07 = Convert.ToString("07");// Initialize For Function ULIllustrationValidateScenario
            VAR_EMPLOYEE_STATUS_00 = Convert.ToString("00");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_STATEMENT_FREQUENCY_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_STATEMENT_FREQUENCY_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_RETURN_INDICATOR_00 = Convert.ToString("00");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_RETURN_INDICATOR_11 = Convert.ToString("11");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_RETURN_INDICATOR_10 = Convert.ToString("10");// Initialize For Function ULIllustrationValidateScenario
            VAR_ACCOUNT_RETURN_INDICATOR_79 = Convert.ToString("79");// Initialize For Function ULIllustrationValidateScenario
            VAR_TRANSACTION_CODE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_TRANSACTION_CODE_04 = Convert.ToString("04");// Initialize For Function ULIllustrationValidateScenario
            VAR_TRANSACTION_CODE_71 = Convert.ToString("71");// Initialize For Function ULIllustrationValidateScenario
            VAR_TRANSACTION_CODE_34 = Convert.ToString("34");// Initialize For Function ULIllustrationValidateScenario
            VAR_FUND_ALLOCATION_GROUP_CODE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_FUND_ALLOCATION_GROUP_CODE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_FUND_ALLOCATION_GROUP_CODE_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_FUND_ALLOCATION_GROUP_CODE_04 = Convert.ToString("04");// Initialize For Function ULIllustrationValidateScenario
            VAR_TYPE_OF_POLICY_DESIRED_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_TYPE_OF_POLICY_DESIRED_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_POLICY_ACTIVITY_34 = Convert.ToString("34");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_300 = Convert.ToString("300");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_341 = Convert.ToString("341");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_301 = Convert.ToString("301");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_340 = Convert.ToString("340");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_701 = Convert.ToString("701");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_700 = Convert.ToString("700");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_3401 = Convert.ToString("3401");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_3402 = Convert.ToString("3402");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_LEVEL_3403 = Convert.ToString("3403");// Initialize For Function ULIllustrationValidateScenario
            VAR_GIB_TERM_PREMIUM_METHOD_131 = Convert.ToString("131");// Initialize For Function ULIllustrationValidateScenario
            VAR_GIB_TERM_PREMIUM_METHOD_137 = Convert.ToString("137");// Initialize For Function ULIllustrationValidateScenario
            VAR_EXISTING_INSURANCE_TYPE_520 = Convert.ToString("520");// Initialize For Function ULIllustrationValidateScenario
            VAR_EXISTING_INSURANCE_TYPE_530 = Convert.ToString("530");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_BENEFIT_INDICATOR_700 = Convert.ToString("700");// Initialize For Function ULIllustrationValidateScenario
            VAR_SEGMENT_BENEFIT_INDICATOR_701 = Convert.ToString("701");// Initialize For Function ULIllustrationValidateScenario
            VAR_SUCCESSOR_INTENT = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_SUCCESSOR_NO_SUBSTITUTION = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_CASE_TYPE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_CASE_TYPE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_CASE_TYPE_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_CASE_FAMILY_CODE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_CASE_FAMILY_CODE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_MASTER_POLICY_TYPE_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_MASTER_POLICY_TYPE_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_01 = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_02 = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_03 = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_04 = Convert.ToString("04");// Initialize For Function ULIllustrationValidateScenario
            VAR_DIRECTED_PRODUCT_ORDERING_SYS_OPTION_05 = Convert.ToString("05");// Initialize For Function ULIllustrationValidateScenario
            VAR_DEATH_BNF_PLAN_STD = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_DEATH_BNF_PLAN_ADD = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_DEATH_BNF_ADD_OPTION_REIN = Convert.ToString("03");// Initialize For Function ULIllustrationValidateScenario
            VAR_CLIENT_TYPE_22 = Convert.ToString("22");// Initialize For Function ULIllustrationValidateScenario
            VAR_CLIENT_TYPE_34 = Convert.ToString("34");// Initialize For Function ULIllustrationValidateScenario
            // Segment product codes are compared as exact strings against these values. "76"
            // selects the per-owner waiver checks and "77" the policy-level one, so a code stored
            // as "076" or with padding matches neither.
            VAR_BENEFIT_CLASS_75 = Convert.ToString("75");// Initialize For Function ULIllustrationValidateScenario
            VAR_BENEFIT_CLASS_76 = Convert.ToString("76");// Initialize For Function ULIllustrationValidateScenario
            VAR_BENEFIT_CLASS_77 = Convert.ToString("77");// Initialize For Function ULIllustrationValidateScenario
            VAR_BENEFIT_CLASS_78 = Convert.ToString("78");// Initialize For Function ULIllustrationValidateScenario
            VAR_RATING_1_08 = Convert.ToString("08");// Initialize For Function ULIllustrationValidateScenario
            VAR_RATING_1_80 = Convert.ToString("80");// Initialize For Function ULIllustrationValidateScenario
            VAR_OWNER_CODE = Convert.ToString("01");// Initialize For Function ULIllustrationValidateScenario
            VAR_OWNER_STATUS = Convert.ToString("02");// Initialize For Function ULIllustrationValidateScenario
            VAR_FOUR =  Convert.ToInt16(3);// Initialize For Function ULIllustrationValidateScenario
            VAR_THREE =  Convert.ToInt16(1);// Initialize For Function ULIllustrationValidateScenario
            VAR_ONE =  Convert.ToInt16(2);// Initialize For Function ULIllustrationValidateScenario
            // Get values before executing expressions
            VAR_LAPSE_FLAG =  AsHelper.ToBool(AsHelper.ItemAtIndex(OutputArraysCollection, "LapseFlagKey"));
            // This year count bounds the withdrawal/loan year search and sets the asset-commission
            // scan bound together with 20. It also gates the segment scan when it is above zero
            // and forms one half of the W157 condition when it is exactly zero.
            VAR_LAST_ILLUSTRATED_YEAR =  AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection,"LastIllustratedYearKey"));
            VAR_FIRST_EFF_MAXDEPOSIT = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMaxDepositKey"));
                
            // Each deposit figure passes through AsHelper.Round with 2 digits straight after it is
            // read. The N132, W117 and W157 comparisons therefore work on the rounded amounts, not
            // the raw stored doubles.
            VAR_FIRST_EFF_MAXDEPOSIT =  AsHelper.Round(VAR_FIRST_EFF_MAXDEPOSIT, 2);
           VAR_FIRST_EFF_MINDEPOSIT = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstEffMinDepositKey"));
                
            VAR_FIRST_EFF_MINDEPOSIT =  AsHelper.Round(VAR_FIRST_EFF_MINDEPOSIT, 2);
           VAR_FIRST_YEAR_PLANDEPOSIT = AsHelper.ToDouble(AsHelper.ItemAtIndex(OutputArraysCollection, "FirstYearPlannedDepositKey"));
                
            VAR_FIRST_YEAR_PLANDEPOSIT =  AsHelper.Round(VAR_FIRST_YEAR_PLANDEPOSIT, 2);
           // These casts require each key to hold a List<double?>. The lists are the series that
           // are totalled and scanned below, and nothing in this method writes to them.
           VAR_MONTHLY_SERVICE_ACCT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "MonthlyServiceAccountArrayKey");
VAR_YEARLY_SERVICE_ACCT_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyServiceAccountArrayKey");
VAR_YEARLY_REQ_PRE_WD_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxWithdrawalsArrayKey");
VAR_YEARLY_REQ_PRE_LOAN_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
VAR_YEARLY_PRE_WD_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
VAR_YEARLY_LOANS_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyLoansArrayKey");
VAR_ASSET_COMMISSION_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "AssetCommissionArrayKey");
// Segment ids are later appended to key prefixes to reach each segment's product code, owner list
// and rules map. The totals that follow use Enumerable.Sum over double?, which skips null entries
// and yields 0 for an empty list before the cast to double. A null list would make Sum throw
// ArgumentNullException instead.
VAR_SEGMENTS_GUID_ARRAY = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "CovOptionsSegmentsGUIDArrayKey");

            // STEP : N112
            VAR_YEARLY_TOT_REQ_PRE_WD =   (double) VAR_YEARLY_REQ_PRE_WD_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // STEP : N116
            VAR_YEARLY_TOT_PRE_WD =   (double) VAR_YEARLY_PRE_WD_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // STEP : N114
            VAR_YEARLY_TOT_REQ_PRE_LOAN =   (double) VAR_YEARLY_REQ_PRE_LOAN_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // STEP : N118
            VAR_YEARLY_TOT_LOANS =   (double) VAR_YEARLY_LOANS_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // STEP : N101
            VAR_YEARLY_TOT_SA_AMNT =   (double) VAR_MONTHLY_SERVICE_ACCT_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // STEP : N102
            VAR_YEARLY_TOT_BV =   (double) VAR_YEARLY_SERVICE_ACCT_ARRAY.Sum();// Execute For Function ULIllustrationValidateScenario
            // The combined service-account total adds the monthly series total to the yearly
            // series total. Any positive result raises N124 further down; for example, a monthly
            // sum of 0 with a yearly sum of 25 gives 25 and triggers it.
            VAR_YEARLY_SA_BV_TOT =   VAR_YEARLY_TOT_SA_AMNT + VAR_YEARLY_TOT_BV;// Execute For Function ULIllustrationValidateScenario
            // These defaults apply when nothing is illustrated: the flag is false and both years
            // are 0. They are the values written back unless the block below changes them.
            VAR_FLAG_WDLOAN_ILLUSTRATED =   VAR_CHECKED_BOOL_FALSE ; 
            VAR_WDLOAN_FIRST_YEAR_PRIMARY =   VAR_CONTRACT_YEAR_ZERO_VALUE ; 
            VAR_WDLOAN_LAST_YEAR_PRIMARY =   VAR_CONTRACT_YEAR_ZERO_VALUE ; 
            // Entered only when illustrated withdrawals plus illustrated loans exceed zero;
            // requested amounts play no part here. When the block is skipped, the combined list
            // stays empty and both years stay 0.
            if ((VAR_YEARLY_TOT_PRE_WD) + (VAR_YEARLY_TOT_LOANS) > VAR_ARITHMETIC_OPERATION) {
                 VAR_FLAG_WDLOAN_ILLUSTRATED =   VAR_CHECKED_BOOL_TRUE ; 
                AsHelper.Resize<double?>(ref VAR_YEARLY_WD_LOAN_COMBINED , AsHelper.GetMinLength(new IList[] { VAR_YEARLY_PRE_WD_ARRAY, VAR_YEARLY_LOANS_ARRAY }));
for (int index=0; index < VAR_YEARLY_WD_LOAN_COMBINED.Count; index++)
	VAR_YEARLY_WD_LOAN_COMBINED[index] = (Convert.ToDouble(VAR_YEARLY_PRE_WD_ARRAY[index])) + (Convert.ToDouble(VAR_YEARLY_LOANS_ARRAY[index]));
 
                // Walks indexes 0 to LastIllustratedYear minus 1 and records 1-based years whose
                // combined amount is positive. The last year moves forward on every hit, and the
                // first year is set only while it is still 0. Example: combined [0, 500, 0, 300]
                // with 4 illustrated years gives first year 2 and last year 4. Despite the
                // variable name, this scan is not limited to 20 years.
                for (int VAR_FOR_ITERATOR = 0; VAR_FOR_ITERATOR < VAR_LAST_ILLUSTRATED_YEAR; VAR_FOR_ITERATOR++) {
VAR_FIRST_20_YEARS = VAR_FOR_ITERATOR;// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_20_YEARS_YEARLYVALUE = AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_YEARLY_WD_LOAN_COMBINED, (VAR_FIRST_20_YEARS)));// Execute For Function ULIllustrationValidateScenario
                    if ((VAR_FIRST_20_YEARS_YEARLYVALUE) > VAR_ARITHMETIC_OPERATION) {
                         VAR_WDLOAN_LAST_YEAR_PRIMARY =   (VAR_FIRST_20_YEARS) + 1 ; 
                        // Every recorded year is the index plus 1, so it is at least 1. That makes
                        // 0 a reliable "not yet set" marker, and the first hit is never
                        // overwritten.
                        if ((VAR_WDLOAN_FIRST_YEAR_PRIMARY) == VAR_CONTRACT_YEAR_ZERO_VALUE) {
                             VAR_WDLOAN_FIRST_YEAR_PRIMARY =   (VAR_FIRST_20_YEARS) + 1 ; 
                        }
                    }
                }
            }
            // These values are written on every call, so the three keys always reflect this call:
            // false, 0 and 0 when nothing is illustrated.
            AsHelper.CollectionSetValue(OutputArraysCollection,"FlagWDLoanIllustratedKey", VAR_FLAG_WDLOAN_ILLUSTRATED);
AsHelper.CollectionSetValue(OutputArraysCollection,"WDLoanFirstYearPrimaryKey", VAR_WDLOAN_FIRST_YEAR_PRIMARY);
AsHelper.CollectionSetValue(OutputArraysCollection,"WDLoanLastYearPrimaryKey", VAR_WDLOAN_LAST_YEAR_PRIMARY);

            VAR_FLAG_WDILLUSTRATED_FIRST_20YEARS =   VAR_CHECKED_BOOL_FALSE ; 
            // The amount test uses the withdrawal total alone, but the year test uses the first
            // year found from withdrawals and loans combined. Example: a loan in year 3 with a
            // withdrawal only in year 25 gives first year 3, so the flag is true. If the
            // withdrawal total is positive but none of the scanned combined values is, the first
            // year stays 0, which also passes the 20-year test.
            if (((VAR_YEARLY_TOT_PRE_WD) > VAR_ARITHMETIC_OPERATION) && ((VAR_WDLOAN_FIRST_YEAR_PRIMARY) <= 20)) {
                 VAR_FLAG_WDILLUSTRATED_FIRST_20YEARS =   VAR_CHECKED_BOOL_TRUE ; 
            }
            AsHelper.CollectionSetValue(OutputArraysCollection,"FlagWDIllustratedFirst20YearsKey", VAR_FLAG_WDILLUSTRATED_FIRST_20YEARS);

            VAR_FLAG_ASSETCOMMISSION_FIRST_20YEARS =  VAR_CHECKED_BOOL_FALSE;// Execute For Function ULIllustrationValidateScenario
            // The loop bound is AsHelper.MinOf of LastIllustratedYear and 20. A bound of 0 or less
            // skips the loop entirely and leaves the flag false.
            VAR_ASSETCOMMISSION_VALUES_OCCUR = AsHelper.MinOf((VAR_LAST_ILLUSTRATED_YEAR), 20);// Execute For Function ULIllustrationValidateScenario
            for (int VAR_FOR_ITERATOR = 0; VAR_FOR_ITERATOR < VAR_ASSETCOMMISSION_VALUES_OCCUR; VAR_FOR_ITERATOR++) {
VAR_FIRST_20_YEARS = VAR_FOR_ITERATOR;// Execute For Function ULIllustrationValidateScenario
VAR_POL_YEAR_AMOUNT = AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_ASSET_COMMISSION_ARRAY, (VAR_FIRST_20_YEARS)));// Execute For Function ULIllustrationValidateScenario
                // A year counts only when its amount is at least VAR_OFFSET_INDEX (1): 0.75 does
                // not count, while 1.00 does. The first qualifying year sets the flag, and break
                // ends the scan because later years cannot change the result.
                if ((VAR_POL_YEAR_AMOUNT) >= VAR_OFFSET_INDEX) {
                     VAR_FLAG_ASSETCOMMISSION_FIRST_20YEARS =   VAR_CHECKED_BOOL_TRUE ; 
                    break;
                }
            }
            AsHelper.CollectionSetValue(OutputArraysCollection,"FlagAssetCommissionFirst20YearsKey", VAR_FLAG_ASSETCOMMISSION_FIRST_20YEARS);

            // Each segment-level adjustment flag raises its own message: N32 for the ADB flag and
            // N33 for the GIB flag. Both can fire in one call, each through a separate trigger
            // call.
            VAR_FLAG_ADBSEGMENTAMOUNTADJUSTED = AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsDataCollection, "ADBSegmentAmountAdjustedKey"));// Execute For Function ULIllustrationValidateScenario
            if (VAR_FLAG_ADBSEGMENTAMOUNTADJUSTED == VAR_CHECKED_BOOL_TRUE) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N32");// Execute For Function ULIllustrationValidateScenario
// The trigger receives the collection as it stands. Its return value becomes the collection for
// every later read, write and trigger call in this method.
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            VAR_FLAG_GIBSEGMENTAMOUNTADJUSTED = AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsDataCollection, "GIBSegmentAmountAdjustedKey"));// Execute For Function ULIllustrationValidateScenario
            if (VAR_FLAG_GIBSEGMENTAMOUNTADJUSTED == VAR_CHECKED_BOOL_TRUE) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N33");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // N124 fires on any positive combined service-account total computed at the start.
            if (VAR_YEARLY_SA_BV_TOT > VAR_ARITHMETIC_OPERATION) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N124");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // N127 fires when either illustrated total falls short of its requested total.
            // Example: requested withdrawals of 10,000 against illustrated withdrawals of 8,000
            // trigger it even if loans match exactly. Illustrated amounts above the request do not
            // trigger it.
            if ((VAR_YEARLY_TOT_PRE_WD) < (VAR_YEARLY_TOT_REQ_PRE_WD) || (VAR_YEARLY_TOT_LOANS) < (VAR_YEARLY_TOT_REQ_PRE_LOAN)) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N127");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // N130 reflects the lapse flag read at the start of the method; the flag is not
            // re-read after the earlier trigger calls.
            if (VAR_LAPSE_FLAG == VAR_CHECKED_BOOL_TRUE) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N130");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            VAR_FLAG_PARTIAL_N132 =  VAR_CHECKED_BOOL_FALSE;// Execute For Function ULIllustrationValidateScenario
            // The N132 limit is 5% above the rounded minimum deposit. Example: a minimum of
            // 1,000.00 gives a limit of about 1,050, so a planned first-year deposit of 1,060.00
            // sets the flag and raises N132, while 1,040.00 does neither. A minimum of 0 makes any
            // positive planned deposit exceed the limit.
            VAR_MAX_ALL_DEPOSIT_N132_DIVIDE =  1.05 * VAR_FIRST_EFF_MINDEPOSIT;// Execute For Function ULIllustrationValidateScenario
            if (VAR_FIRST_YEAR_PLANDEPOSIT > VAR_MAX_ALL_DEPOSIT_N132_DIVIDE) {
                 VAR_FLAG_PARTIAL_N132 =   VAR_CHECKED_BOOL_TRUE ; 
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("N132");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // The flag is written after any N132 trigger call, into whichever collection the
            // trigger calls have returned by this point.
            AsHelper.CollectionSetValue(OutputArraysCollection,"FlagPartialN132Key", VAR_FLAG_PARTIAL_N132);

            // The owner flags and the policy-level flag start cleared. If LastIllustratedYear is 0
            // or less, the segment scan is skipped and none of the waiver checks that follow can
            // run.
            VAR_PRODUCT_CODE_EB_OWNER_ONE =  VAR_CHECKED_BOOL_FALSE;// Execute For Function ULIllustrationValidateScenario
            VAR_PRODUCT_CODE_EB_OWNER_TWO =  VAR_CHECKED_BOOL_FALSE;// Execute For Function ULIllustrationValidateScenario
            VAR_PRODUCT_CODE_ED_EXISTS =  VAR_CHECKED_BOOL_FALSE;// Execute For Function ULIllustrationValidateScenario
            if (VAR_LAST_ILLUSTRATED_YEAR > VAR_CONTRACT_YEAR_ZERO_VALUE) {
// The loop bound is taken once from the segment id list. Each id is appended to
// "SegmentProductCode_" to fetch that segment's code; for example, id "S1" looks up
// "SegmentProductCode_S1".
VAR_SEG_COUNT_VALIDATION_EB = VAR_SEGMENTS_GUID_ARRAY.Count;// Execute For Function ULIllustrationValidateScenario
                for (int VAR_FOR_ITERATOR = 0; VAR_FOR_ITERATOR < VAR_SEG_COUNT_VALIDATION_EB; VAR_FOR_ITERATOR++) {
VAR_THIRD = VAR_FOR_ITERATOR;// Execute For Function ULIllustrationValidateScenario
VAR_ORIGINAL_SEG_NUMBER = Convert.ToString(AsHelper.ItemAtIndex(VAR_SEGMENTS_GUID_ARRAY, (VAR_THIRD)));// Execute For Function ULIllustrationValidateScenario
VAR_ORIGINAL_SEG_KEY = string.Concat("SegmentProductCode_", VAR_ORIGINAL_SEG_NUMBER);// Execute For Function ULIllustrationValidateScenario
VAR_ORIGINAL_SEG_CODE = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_ORIGINAL_SEG_KEY));// Execute For Function ULIllustrationValidateScenario
                    // For a code "76" segment, the first entry of its owner list is looked up in
                    // the client list. Only positions 0 and 1 set a flag, and any other result
                    // leaves both flags unchanged. A later matching segment overwrites the
                    // recorded segment number, so when two segments match owner one, the last
                    // one's rules map is used.
                    if (VAR_ORIGINAL_SEG_CODE == VAR_BENEFIT_CLASS_76) {
VAR_ORIGINAL_SEG_PRODUCT_CODE_EB =  Convert.ToString(string.Concat("SegmentOwnersGUIDArray_", VAR_ORIGINAL_SEG_NUMBER));// Execute For Function ULIllustrationValidateScenario
VAR_OWNERS_CURRENT_SEGMENT_GUID = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_ORIGINAL_SEG_PRODUCT_CODE_EB);
VAR_CLIENTS_GUID_ARRAY = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
// The first owner is element 0 of that segment's owner list. The client list is re-read from the
// segment collection for every code "76" segment.
VAR_FIRST_OWNER_GUID =  Convert.ToString(AsHelper.ItemAtIndex(VAR_OWNERS_CURRENT_SEGMENT_GUID, 0));// Execute For Function ULIllustrationValidateScenario
VAR_MATCH_INDEX_FOUND =  AsHelper.ToInt(AsHelper.IndexOf(VAR_CLIENTS_GUID_ARRAY, VAR_FIRST_OWNER_GUID));// Execute For Function ULIllustrationValidateScenario
                        if (VAR_MATCH_INDEX_FOUND == VAR_PERIOD_COUNT_ZERO) {
                             VAR_PRODUCT_CODE_EB_OWNER_ONE =   VAR_CHECKED_BOOL_TRUE ; 
VAR_SEG_NUMBER_OWNER_ONE =  Convert.ToString(VAR_ORIGINAL_SEG_NUMBER);// Execute For Function ULIllustrationValidateScenario
                        }
                        if (VAR_MATCH_INDEX_FOUND == VAR_PERIOD_COUNT_ONE) {
                             VAR_PRODUCT_CODE_EB_OWNER_TWO =   VAR_CHECKED_BOOL_TRUE ; 
VAR_SEG_NUMBER_OWNER_TWO =  Convert.ToString(VAR_ORIGINAL_SEG_NUMBER);// Execute For Function ULIllustrationValidateScenario
                        }
                    }
                    // Any code "77" segment sets the policy-level flag. As with the owner
                    // segments, the last such segment in id order supplies the rules map for the
                    // W103 test.
                    if (VAR_ORIGINAL_SEG_CODE == VAR_BENEFIT_CLASS_77) {
                         VAR_PRODUCT_CODE_ED_EXISTS =   VAR_CHECKED_BOOL_TRUE ; 
VAR_SEG_NUMBER_ED_EXISTS =  Convert.ToString(VAR_ORIGINAL_SEG_NUMBER);// Execute For Function ULIllustrationValidateScenario
                    }
                }
            }
            // Entered when either owner flag is set. The first-year values of the four shared COI
            // arrays are summed once here and reused by both owner checks, and the first-year
            // policy fee is added to each owner's total.
            if ((VAR_PRODUCT_CODE_EB_OWNER_ONE == VAR_CHECKED_BOOL_TRUE) || (VAR_PRODUCT_CODE_EB_OWNER_TWO == VAR_CHECKED_BOOL_TRUE)) {
VAR_FULL_YR_PRIM_BA_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryBaseCOIArrayKey");
VAR_FULL_YR_SECONDARY_BA_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryBaseCOIArrayKey");
VAR_FULL_YR_GIB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearGIBCOIArrayKey");
VAR_FULL_YR_BVPB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearBVPBCOIArrayKey");
// Each figure is element 0 of its array, which is the first contract year only; later years play
// no part in these waiver tests.
VAR_FIRST_YEAR_FY_PRIM_BA_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_BA_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_BA_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_BA_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_GIB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_GIB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_BVPB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_BVPB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIMARY_SECONDARY_GIB_BVPB_COI =   (VAR_FIRST_YEAR_FY_PRIM_BA_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_BA_COI) + (VAR_FIRST_YEAR_FY_GIB_COI) + (VAR_FIRST_YEAR_FY_BVPB_COI); // Execute For Function ULIllustrationValidateScenario
VAR_YEARLY_FY_POL_FEE_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyFeeArrayKey");
VAR_FIRST_YEAR_FY_POL_FEE =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_YEARLY_FY_POL_FEE_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
                // The owner-one test adds the shared first-year sum, the five primary term-type
                // first-year COIs and the policy fee, then compares the total with
                // WaiverClientCostLimitFromMap from that segment's rules map. Example: shared 200,
                // primary total 150 and fee 60 give 410; a limit of 400 raises W102, while a limit
                // of 410 does not.
                if (VAR_PRODUCT_CODE_EB_OWNER_ONE == VAR_CHECKED_BOOL_TRUE) {
VAR_FULL_YR_PRIM_TERM_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryTermCOIArrayKey");
VAR_FULL_YR_PRIM_ADDITIONAL_TERM_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryAdditionalTermCOIArrayKey");
VAR_FULL_YR_PRIM_ADB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryADBCOIArrayKey");
VAR_FULL_YR_PRIM_TDW_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryTDWCOIArrayKey");
VAR_FULL_YR_PRIM_CTB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearPrimaryCTBCOIArrayKey");
VAR_FIRST_YEAR_FY_PRIM_TERM_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_TERM_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIM_ADDITIONAL_TERM_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_ADDITIONAL_TERM_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIM_ADB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_ADB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIM_TDW_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_TDW_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIM_CTB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_PRIM_CTB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_PRIM_ALL_TERM_COI =   (VAR_FIRST_YEAR_FY_PRIM_TERM_COI) + (VAR_FIRST_YEAR_FY_PRIM_ADDITIONAL_TERM_COI) + (VAR_FIRST_YEAR_FY_PRIM_ADB_COI) + (VAR_FIRST_YEAR_FY_PRIM_TDW_COI) + (VAR_FIRST_YEAR_FY_PRIM_CTB_COI); 
VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST =   (VAR_FIRST_YEAR_FY_PRIMARY_SECONDARY_GIB_BVPB_COI) + (VAR_FIRST_YEAR_FY_PRIM_ALL_TERM_COI) + (VAR_FIRST_YEAR_FY_POL_FEE); 
// The rules-map key uses the segment number recorded during the scan. The value stored under it
// must be a Dictionary<string, object>, or the cast throws.
VAR_KEY_OF_MAP_PRIM =    string.Concat("ULSegmentCalculationRulesMap_", VAR_SEG_NUMBER_OWNER_ONE); 
VAR_ULSEGMENT_CALC_RULES_MAP_PRIM = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_KEY_OF_MAP_PRIM);// Execute For Function ULIllustrationValidateScenario
VAR_MAX_WAIVER_CHARGE_PRIM = AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_ULSEGMENT_CALC_RULES_MAP_PRIM, "WaiverClientCostLimitFromMap"));// Execute For Function ULIllustrationValidateScenario
                    if (VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST > VAR_MAX_WAIVER_CHARGE_PRIM) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("W102");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
                    }
                }
                // The owner-two test mirrors owner one, using the secondary term-type arrays and
                // the owner-two segment's limit. It raises the same code, W102, so when both
                // owners exceed their limits, W102 is triggered twice.
                if (VAR_PRODUCT_CODE_EB_OWNER_TWO == VAR_CHECKED_BOOL_TRUE) {
VAR_FULL_YR_SECONDARY_TERM_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryTermCOIArrayKey");
VAR_FULL_YR_SECONDARY_ADDITIONAL_TERM_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryAdditionalTermCOIArrayKey");
VAR_FULL_YR_SECONDARY_ADB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryADBCOIArrayKey");
VAR_FULL_YR_SECONDARY_TDW_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryTDWCOIArrayKey");
VAR_FULL_YR_SECONDARY_CTB_COI_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "FullYearSecondaryCTBCOIArrayKey");
VAR_FIRST_YEAR_FY_SECONDARY_TERM_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_TERM_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_ADDITIONAL_TERM_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_ADDITIONAL_TERM_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_ADB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_ADB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_TDW_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_TDW_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_CTB_COI =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_FULL_YR_SECONDARY_CTB_COI_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_FIRST_YEAR_FY_SECONDARY_ALL_TERM_COI =   (VAR_FIRST_YEAR_FY_SECONDARY_TERM_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_ADDITIONAL_TERM_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_ADB_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_TDW_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_CTB_COI); 
VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST_SECONDARY =   (VAR_FIRST_YEAR_FY_PRIMARY_SECONDARY_GIB_BVPB_COI) + (VAR_FIRST_YEAR_FY_SECONDARY_ALL_TERM_COI) + (VAR_FIRST_YEAR_FY_POL_FEE); 
VAR_KEY_OF_MAP_SEC =    string.Concat("ULSegmentCalculationRulesMap_", VAR_SEG_NUMBER_OWNER_TWO); 
VAR_ULSEGMENT_CALC_RULES_MAP_SEC = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_KEY_OF_MAP_SEC);// Execute For Function ULIllustrationValidateScenario
VAR_MAX_WAIVER_CHARGE_SEC = AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_ULSEGMENT_CALC_RULES_MAP_SEC, "WaiverClientCostLimitFromMap"));// Execute For Function ULIllustrationValidateScenario
                    if (VAR_FIRST_YEAR_FY_LUMPSUM_PREMIUM_5_POINT_TEST_SECONDARY > VAR_MAX_WAIVER_CHARGE_SEC) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("W102");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
                    }
                }
            }
            // The policy-level test compares the first-year value of the yearly full-year policy
            // cost array, on its own, with the limit from the code "77" segment's rules map.
            // Exceeding that limit raises W103.
            if (VAR_PRODUCT_CODE_ED_EXISTS == VAR_CHECKED_BOOL_TRUE) {
VAR_YEARLY_FY_POL_COST_ARRAY = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFullYearPolicyCostArrayKey");
VAR_FIRST_YEAR_WAIVER_CHARGE_GUAR =  AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_YEARLY_FY_POL_COST_ARRAY, 0));// Execute For Function ULIllustrationValidateScenario
VAR_KEY_OF_MAP_POLICY =    string.Concat("ULSegmentCalculationRulesMap_", VAR_SEG_NUMBER_ED_EXISTS); 
VAR_ULSEGMENT_CALC_RULES_MAP_POLICY = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, VAR_KEY_OF_MAP_POLICY);// Execute For Function ULIllustrationValidateScenario
VAR_MAX_WAIVER_CHARGE_POLICY = AsHelper.ToDouble(AsHelper.ItemAtIndex(VAR_ULSEGMENT_CALC_RULES_MAP_POLICY, "WaiverClientCostLimitFromMap"));// Execute For Function ULIllustrationValidateScenario
                if (VAR_FIRST_YEAR_WAIVER_CHARGE_GUAR > VAR_MAX_WAIVER_CHARGE_POLICY) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("W103");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
                }
            }
            // W117 fires when the rounded planned first-year deposit is below the rounded minimum,
            // for example 950.00 against 1,000.00. Together with N132 this brackets the planned
            // deposit: below the minimum gives W117, above 105% of it gives N132, and anything in
            // between raises neither.
            if (VAR_FIRST_YEAR_PLANDEPOSIT < VAR_FIRST_EFF_MINDEPOSIT) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("W117");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // W157 needs both conditions at once: the rounded maximum below the rounded minimum
            // and a LastIllustratedYear of exactly 0. An inverted range with one or more
            // illustrated years raises nothing here.
            if (VAR_FIRST_EFF_MAXDEPOSIT < VAR_FIRST_EFF_MINDEPOSIT && VAR_LAST_ILLUSTRATED_YEAR == VAR_CONTRACT_YEAR_ZERO_VALUE) {
VAR_KEY_VALIDATION_REF_NUMBER =  Convert.ToString("W157");// Execute For Function ULIllustrationValidateScenario
OutputArraysCollection =  Function_ULIllustrationTriggerValidation.Execute( illusCtx, OutputArraysCollection, VAR_KEY_VALIDATION_REF_NUMBER);// Execute For Function ULIllustrationValidateScenario
            }
            // Returns the collection handed back by the last trigger call, or the original
            // argument if no trigger fired. Callers should use this return value, because the flag
            // writes made after a trigger call went into the collection that call returned.
            return OutputArraysCollection;
        }
    }
}
