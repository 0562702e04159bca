namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Attributes;
    using FendeVan.Engine.Library.Dcl;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Tools.Interface;
    using Ninject;

    /// <summary>
    /// WLIllustrationGetIllusTxnDividendsData
    /// </summary>
    public static class Function_WLIllustrationGetIllusTxnDividendsData
    {        
        /// <summary>
        /// As helper
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

                /// <summary>
        /// Execute the function
        /// </summary>
        /// <param name="illusCtx">Illustration context</param>
        /// <param name="DividendsInputDataCollection">Dividends Input Data Collection</param>
        /// <param name="IllustrationInputDataCollection">Illustration Input Data Collection</param>
        /// <returns>Resultant output</returns>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> IllustrationInputDataCollection)
        {
            
                                        // constant by type: Decimal
                double LNUM_RETURN_0 = AsHelper.ToDouble(999999999999);
                // constant by type: Integer
int LNUM_C1001 = AsHelper.ToInt(1);
                // constant by type: Integer
double LNUM_C1111 = AsHelper.ToDouble(1);
                // constant by type: Integer
double LNUM_ZERO = AsHelper.ToDouble(0);
                // constant by type: Integer
int LNUM_ZERO_INT = AsHelper.ToInt(0);
                // constant by type: Integer
int LNUM_MINUS_ONE = AsHelper.ToInt(-1);
                // constant by type: Decimal
double LNUM_NEG_ONE = AsHelper.ToDouble(-1.0);
                // constant by type: String
string LSTR_CHECKED = Convert.ToString("CHECKED");
                // constant by type: String
string LSTR_UNCHECKED = Convert.ToString("UNCHECKED");
                // constant by type: Boolean
bool LFLG_TRUE = AsHelper.ToBool(true);
                // constant by type: Boolean
bool LFLG_FALSE = AsHelper.ToBool(false);
                // constant by type: String
string LSTR_088 = Convert.ToString("01");
                // constant by type: String
string LSTR_ZERO = Convert.ToString("00");
                // constant by type: Integer
int LNUM_1 = AsHelper.ToInt(1);
                // constant by type: Integer
int LNUM_0 = AsHelper.ToInt(0);
                // constant by type: String
string LSTR_NA = Convert.ToString("NA");
                // constant by type: Decimal
double LNUM_PI = AsHelper.ToDouble(3.141592);
                // constant by type: Integer
int LNUM_2 = AsHelper.ToInt(2);
                // constant by type: String
string LSTR_2 = Convert.ToString("2");
                // constant by type: String
string LSTR_3 = Convert.ToString("3");
                // constant by type: String
string LSTR_5 = Convert.ToString("5");
                // constant by type: String
string LSTR_7 = Convert.ToString("7");
                // constant by type: String
string LSTR_8 = Convert.ToString("8");
                // constant by type: String
string LSTR_16 = Convert.ToString("16");
                // constant by type: String
string LSTR_70 = Convert.ToString("70");
                // constant by type: String
string LSTR_20 = Convert.ToString("20");
                // constant by type: String
string LSTR_30 = Convert.ToString("30");
                // constant by type: String
string LSTR_32 = Convert.ToString("32");
                // constant by type: String
string LSTR_320 = Convert.ToString("320");
                // constant by type: String
string LSTR_34 = Convert.ToString("34");
                // constant by type: String
string LSTR_52 = Convert.ToString("52");
                // constant by type: String
string LSTR_520 = Convert.ToString("520");
                // constant by type: String
string LSTR_53 = Convert.ToString("53");
                // constant by type: String
string LSTR_530 = Convert.ToString("530");
                // constant by type: String
string LSTR_53_INVESTMENT = Convert.ToString("530");
                // constant by type: String
string LSTR_70_IL = Convert.ToString("700");
                // constant by type: String
string LSTR_80 = Convert.ToString("80");
                // constant by type: String
string LSTR_161 = Convert.ToString("161");
                // constant by type: String
string LSTR_162 = Convert.ToString("162");
                // constant by type: String
string LSTR_163 = Convert.ToString("163");
                // constant by type: String
string LSTR_164 = Convert.ToString("164");
                // constant by type: String
string LSTR_1618 = Convert.ToString("1618");
                // constant by type: String
string LSTR_70T2 = Convert.ToString("702");
                // constant by type: String
string LSTR_70T3 = Convert.ToString("703");
                // constant by type: String
string LSTR_70T4 = Convert.ToString("704");
                // constant by type: String
string LSTR_ENH_BORROW = Convert.ToString("3501");
                // constant by type: String
string LSTR_01 = Convert.ToString("01");
                // constant by type: String
string LSTR_04 = Convert.ToString("04");
                // constant by type: String
string LSTR_01_2 = Convert.ToString("01");
                // constant by type: String
string LSTR_02 = Convert.ToString("02");
                // constant by type: String
string LSTR_01_3 = Convert.ToString("01");
                // constant by type: String
string LSTR_06 = Convert.ToString("06");
                // constant by type: String
string LSTR_07 = Convert.ToString("07");
                // constant by type: String
string LSTR_01_4 = Convert.ToString("01");
                // constant by type: String
string LSTR_02_2 = Convert.ToString("02");
                // constant by type: String
string LSTR_01_5 = Convert.ToString("01");
                // constant by type: String
string LSTR_02_3 = Convert.ToString("02");
                // constant by type: String
string LSTR_01_6 = Convert.ToString("01");
                // constant by type: String
string LSTR_03 = Convert.ToString("03");
                // constant by type: String
string LSTR_01_7 = Convert.ToString("01");
                // constant by type: String
string LSTR_12 = Convert.ToString("12");
                // constant by type: String
string LSTR_99 = Convert.ToString("99");
                // constant by type: String
string LSTR_T10 = Convert.ToString("T10");
                // constant by type: String
string LSTR_T10RPB = Convert.ToString("T10RPB");
                // constant by type: String
string LSTR_T15 = Convert.ToString("T15");
                // constant by type: String
string LSTR_T20 = Convert.ToString("T20");
                // constant by type: String
string LSTR_T30 = Convert.ToString("T30");
                // constant by type: String
string LSTR_01_8 = Convert.ToString("01");
                // constant by type: String
string LSTR_02_4 = Convert.ToString("02");
                // constant by type: String
string LSTR_03_2 = Convert.ToString("03");
                // constant by type: String
string LSTR_01_9 = Convert.ToString("01");
                // constant by type: String
string LSTR_03_3 = Convert.ToString("03");
                // constant by type: String
string LSTR_02_5 = Convert.ToString("02");
                // constant by type: String
string LSTR_04_2 = Convert.ToString("04");
                // constant by type: String
string LSTR_00 = Convert.ToString("00");
                // constant by type: Integer
int LNUM_MORTALITY_MAX_AGE_BORROW_ENGINE = AsHelper.ToInt(100);
                // constant by type: Integer
int LNUM_MORTALITY_MAX_AGE_BORROW_LOAN_RATE = AsHelper.ToInt(85);
                // constant by type: Integer
int LNUM_MORTALITY_MAX_AGE_DPB_ENGINE = AsHelper.ToInt(70);
                // constant by type: Integer
int LNUM_MORTALITY_MAX_AGE = AsHelper.ToInt(70);
                // constant by type: Integer
int LNUM_DIV15_7501_LETTER_LIMT = AsHelper.ToInt(20);
                // constant by type: Integer
int LNUM_DIV15_8029_LETTER_LIMT = AsHelper.ToInt(55);
                // constant by type: Integer
int LNUM_DIV25_7501_LETTER_LIMT = AsHelper.ToInt(10);
                // constant by type: Integer
int LNUM_DIV25_8029_LETTER_LIMT = AsHelper.ToInt(60);
                // constant by type: Integer
int LNUM_DIV18_2059859_LETTER_LIMT = AsHelper.ToInt(60);
                // constant by type: Integer
int LNUM_DIV26_7501_LETTER_LIMT = AsHelper.ToInt(70);
                // constant by type: Integer
int LNUM_FOURT_NINETEEN_DISTRIB_LETTER_LIMIT = AsHelper.ToInt(70);
                // constant by type: Integer
int LNUM_SEVEN_TEN_DISTRIB_LETTER_LIMIT = AsHelper.ToInt(25);
                // constant by type: Integer
int LNUM_ELEVEN_TWELVE_DISTRIB_LETTER_LIMIT = AsHelper.ToInt(17);
                // constant by type: Integer
int LNUM_SIXTEEN_NINETEEN_DISTRIB_LETTER_LIMIT = AsHelper.ToInt(18);
                // constant by type: Integer
int LNUM_TWENTY_TWENTYONE_DISTRIB_LETTER_LIMIT = AsHelper.ToInt(16);
                // constant by type: Integer
int LNUM_ACCUM_COMMISSION_CHECK_VALUE = AsHelper.ToInt(0);
                // constant by type: Decimal
double LNUM_MORTALITY_ENHANCED_LOAN_RATE_INCR = AsHelper.ToDouble(1.035);
                // constant by type: Integer
int LNUM_PREMIUM_OFFSET_YEARS = AsHelper.ToInt(8);
                // constant by type: Decimal
double LNUM_PREMIUM_OFFSET_LOAN_RATE = AsHelper.ToDouble(0.09);
                // constant by type: String
string LSTR_MORTALITY_WITHDRAWAL_TRIGGER = Convert.ToString("37");
                // constant by type: String
string LSTR_37 = Convert.ToString("01");
                // constant by type: String
string LSTR_MORTALITY_LOAN_TRIGGER = Convert.ToString("35");
                // constant by type: String
string LSTR_35 = Convert.ToString("20");
                // constant by type: String
string LSTR_MORTALITY_LOAN = Convert.ToString("07");
                // constant by type: String
string LSTR_MORTALITY_LOAN_RATE_END_YEAR = Convert.ToString("00");
                // constant by type: String
string LSTR_MORTALITY_LOAN_RATE_EXCEED = Convert.ToString("01");
                // constant by type: String
string LSTR_MORTALITY_LOAN_EXCEED = Convert.ToString("02");
                // constant by type: String
string LSTR_MORTALITY_LOAN_RATE_START_YEAR = Convert.ToString("00");
                // constant by type: String
string LSTR_MORTALITY_LOAN_RATE_EXCEED_2 = Convert.ToString("01");
                // constant by type: String
string LSTR_MORTALITY_LOAN_EXCEED_2 = Convert.ToString("02");
                // constant by type: String
string LSTR_MORTALITY_LOAN_RATE_START_YEAR_2 = Convert.ToString("00");
                // constant by type: String
string LSTR_MORTALITY_LOAN_EXCEED_3 = Convert.ToString("04");
                // constant by type: String
string LSTR_71 = Convert.ToString("71");
                // constant by type: String
string LSTR_34_2 = Convert.ToString("34");
                // constant by type: String
string LSTR_ENH_BORROW_PCT_DECREASE = Convert.ToString("01");
                // constant by type: String
string LSTR_ENH_BORROW_FIXED_DECREASE = Convert.ToString("02");
                // constant by type: String
string LSTR_ENH_BORROW_INVERSE_RATE_DECREASE = Convert.ToString("03");
                // constant by type: String
string LSTR_ENH_BORROW_VARIABLE_LOAN_RATE = Convert.ToString("04");
                // constant by type: String
string LSTR_04_3 = Convert.ToString("04");
                // constant by type: String
string LSTR_22 = Convert.ToString("22");
                // constant by type: String
string LSTR_34_3 = Convert.ToString("34");
                // constant by type: String
string LSTR_75 = Convert.ToString("75");
                // constant by type: String
string LSTR_76 = Convert.ToString("76");
                // constant by type: String
string LSTR_77 = Convert.ToString("77");
                // constant by type: String
string LSTR_78 = Convert.ToString("78");
                // constant by type: String
string LSTR_08 = Convert.ToString("08");
                // constant by type: String
string LSTR_80_2 = Convert.ToString("80");
                // constant by type: String
string LSTR_71_2 = Convert.ToString("71");
                // constant by type: Decimal
double LNUM_PERCENT_DIVISOR = AsHelper.ToDouble(100.0);
                // constant by type: String
string LSTR_DPB_END_YEAR_START = Convert.ToString("01");
                // constant by type: String
string LSTR_DPB_END_YEAR_END = Convert.ToString("02");
                // constant by type: String
string LSTR_DPB_END_YEAR_EXCESS = Convert.ToString("03");
                // constant by type: String
LSTR_01_2 = Convert.ToString("01");
                // constant by type: String
LSTR_02 = Convert.ToString("02");
                // constant by type: String
string LSTR_03_4 = Convert.ToString("03");
                // constant by type: String
string LSTR_04_4 = Convert.ToString("04");
                // constant by type: String
string LSTR_05 = Convert.ToString("05");
                // constant by type: String
string LSTR_52_2 = Convert.ToString("52");
                // constant by type: String
string LSTR_53_2 = Convert.ToString("53");
                // constant by type: String
string LSTR_520_2 = Convert.ToString("520");
                // constant by type: String
string LSTR_530_2 = Convert.ToString("530");
                // constant by type: String
string LSTR_161_2 = Convert.ToString("161");
                // constant by type: String
string LSTR_162_2 = Convert.ToString("162");
                // constant by type: String
string LSTR_163_2 = Convert.ToString("163");
                // constant by type: String
string LSTR_164_2 = Convert.ToString("164");
                // constant by type: String
string LSTR_1618_2 = Convert.ToString("1618");
                // constant by type: String
string LSTR_CASH_ACCT_TRANSFER = Convert.ToString("06");
                // constant by type: String
string LSTR_ENH_BORROW_SE_LOAN = Convert.ToString("07");
                // constant by type: String
string LSTR_08_2 = Convert.ToString("08");
                // constant by type: String
string LSTR_09 = Convert.ToString("09");
                // constant by type: String
string LOBJ_POLICY_NO = Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PolicyGUID"));
                // constant by type: Date
DateTime? LDAT_ILLUS_EFFECT_DATE = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
                // constant by type: Date
DateTime? LDAT_ILLUS_START_DATE = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationStartDateKey"));
                // constant by type: String
string LOBJ_ILLUSTRATION_REQ_GUID = Convert.ToString(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationRequestGUIDKey"));
                // constant by type: Decimal
int LNUM_ILLUS_YEARS = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
                // String vector
                // input to fn void vec size known; from sheet
                List<string> LSTL_DMD_OPT_ELECT = new List<string>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint String
// LSTL_DMD_OPT_ELECT; from sheet header type
LSTL_DMD_OPT_ELECT.AddRange(Enumerable.Repeat<string>(Convert.ToString("''"), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // constant by type: Decimal
double LNUM_ENHANCE_LOAN_AMT_ELECT = LNUM_ZERO;
                // constant by type: String
string LSTR_ENHANCE_BORROW_DIV_OPT_VALUE = LSTR_NA;
                // constant by type: String
string LSTR_ENHANCE_BORROW_RETURN_QUES = LSTR_NA;
                // constant by type: Decimal
int LNUM_SCALE_GROWTH_YEAR_1 = LNUM_ILLUS_YEARS + LNUM_C1001;
                // Integer vector
                // input to fn void vec size known; from sheet
                List<int?> LVCT_WITHDRAW_TIRGGER_ELECT = new List<int?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint Integer
// LVCT_WITHDRAW_TIRGGER_ELECT; from sheet header type
LVCT_WITHDRAW_TIRGGER_ELECT.AddRange(Enumerable.Repeat<int?>(new int?(LNUM_ZERO_INT), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // Decimal vector
                // input to fn void vec size known; from sheet
                List<double?> LVCT_WITHDRAWALS_ELECT = new List<double?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint Decimal
// LVCT_WITHDRAWALS_ELECT; from sheet header type
LVCT_WITHDRAWALS_ELECT.AddRange(Enumerable.Repeat<double?>(new double?(LNUM_ZERO), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // Integer vector
                // input to fn void vec size known; from sheet
                List<int?> LVCT_LOAN_TRIGGER_ELECT = new List<int?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint Integer
// LVCT_LOAN_TRIGGER_ELECT; from sheet header type
LVCT_LOAN_TRIGGER_ELECT.AddRange(Enumerable.Repeat<int?>(new int?(LNUM_ZERO_INT), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // Decimal vector
                // input to fn void vec size non-determinnistic 
                List<double?> LVCT_LOANS_ELECT = new List<double?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint Decimal
// LVCT_LOANS_ELECT; from sheet header type
LVCT_LOANS_ELECT.AddRange(Enumerable.Repeat<double?>(new double?(LNUM_ZERO), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // constant by type: Decimal
double LNUM_TOT_WITHDRAWALS_ELECT = LNUM_ZERO;
                // constant by type: Decimal
double LNUM_TOT_LOANS_ELECT = LNUM_ZERO;
                // Decimal vector
                // input to fn void vec size known; from sheet
                List<double?> LVCT_LOAN_INT_RATE_ELECT = new List<double?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                // void vector, by type hint Decimal
// LVCT_LOAN_INT_RATE_ELECT; from sheet header type
LVCT_LOAN_INT_RATE_ELECT.AddRange(Enumerable.Repeat<double?>(new double?(LNUM_ZERO), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                // constant by type: Decimal
double LNUM_LENDER_COMM_OR_PFR = LNUM_ZERO;
                // Generic map
                var LMAP_DIV_OPT_BASIS = new Dictionary<string, object>();
                // constant by type: List
                var LCOL_ILLUS_BASIS = ((BaseIllustrationRequestDcl)illusCtx.Policy.IllustrationRequests.First()).IllustrationBases;
                // List Loop
                for (int LNUM_COUNTER_COL_ILLUS_BASIS = 0; LNUM_COUNTER_COL_ILLUS_BASIS < LCOL_ILLUS_BASIS.Count; LNUM_COUNTER_COL_ILLUS_BASIS += 1)
                {
                    // insert at end record
                    // generic map literal check
                    var LEVCOL_ILLUSBASIS_ALIAS_VECINIT_GENMAPLIT_BAO = new Dictionary<string, object>() {
                        { "IllustrationRequestGUID", LOBJ_ILLUSTRATION_REQ_GUID }
                    };
                    // match base
                    if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(LEVCOL_ILLUSBASIS_ALIAS_VECINIT_GENMAPLIT_BAO, LCOL_ILLUS_BASIS[LNUM_COUNTER_COL_ILLUS_BASIS]))
                    {
                        // Bases whose IllustrationRequestGUID does not match the current request
                        // are skipped. They get no interest rate vector and no entry in the
                        // ID-to-GUID map, so a later rate transaction that points at one of them
                        // finds nothing to adjust.
                        continue;
                    }

                    // constant by type: Object
var LEVCOL_ILLUSBASIS_ALIAS_VECINIT_46 = LCOL_ILLUS_BASIS[LNUM_COUNTER_COL_ILLUS_BASIS];
                    // constant by type: Object
string LOBJ_ILLUSTRATION_BASIS_GUID_KEY = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUSBASIS_ALIAS_VECINIT_46, "IllustrationBasisGuid"));
                    // Decimal vector
                    // input to fn void vec size known; from sheet
                    List<double?> LVCT_INITIAL_VECTOR = new List<double?>(AsHelper.ToInt(LNUM_ILLUS_YEARS));
                    // void vector, by type hint Decimal
// LVCT_INITIAL_VECTOR; from sheet header type
LVCT_INITIAL_VECTOR.AddRange(Enumerable.Repeat<double?>(new double?(LNUM_ZERO), AsHelper.ToInt(LNUM_ILLUS_YEARS)));
                    // constant by type: String
string LOBJ_DIV_INT_RATE_CURRENT = Convert.ToString("DividendInterestRateArray_" + LOBJ_ILLUSTRATION_BASIS_GUID_KEY);
                    // Every matching basis starts with a zero-filled rate vector of
                    // YearsToIllustrate entries under "DividendInterestRateArray_" plus its GUID.
                    // The rate transactions below add onto this vector in place, so it must exist
                    // before the transaction loop runs.
                    AsHelper.CollectionSetValue(DividendsInputDataCollection, LOBJ_DIV_INT_RATE_CURRENT, LVCT_INITIAL_VECTOR);
                    // constant by type: Object
var LEVCOL_ILLUSBASIS_ALIAS_VECINIT_49 = LCOL_ILLUS_BASIS[LNUM_COUNTER_COL_ILLUS_BASIS];
                    // constant by type: Object
string LOBJ_DIV_INT_RATE_ID_CURRENT = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUSBASIS_ALIAS_VECINIT_49, "IllustrationBasisID"));
                    // This maps the basis ID to the basis GUID. Rate transactions name a basis by
                    // ID in TertiaryType, while the vector is stored under the GUID, so this map
                    // is the only link between the two. If two bases share an ID, the later one in
                    // the list overwrites the earlier.
                    AsHelper.CollectionSetValue(LMAP_DIV_OPT_BASIS, LOBJ_DIV_INT_RATE_ID_CURRENT, (object)LOBJ_ILLUSTRATION_BASIS_GUID_KEY);
                }

                // constant by type: Integer
int LNUM_COUNTER_TXN_ILLUS = LNUM_ZERO_INT;
                // constant by type: List
                var LCOL_ILLUS_TXN = ((BaseIllustrationRequestDcl)illusCtx.Policy.IllustrationRequests.First()).IllustrationTransactions;
                // List Loop
                for (int LNUM_COUNTER_COL_ILLUS_TXN = 0; LNUM_COUNTER_COL_ILLUS_TXN < LCOL_ILLUS_TXN.Count; LNUM_COUNTER_COL_ILLUS_TXN += 1)
                {
                    // insert at end record
                    // generic map literal check
                    var LEVCOL_ILLUS_ALIAS_VECINIT_GENMAPLIT_BAO = new Dictionary<string, object>() {
                        { "IllustrationRequestGUID", LOBJ_ILLUSTRATION_REQ_GUID }
                    };
                    // match base
                    if (NinjectKernelHelper.GetKernel().Get<IConditionHelper>().ConditionIsFalse(LEVCOL_ILLUS_ALIAS_VECINIT_GENMAPLIT_BAO, LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN]))
                    {
                        continue;
                    }

                    // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_54 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                    // constant by type: Object
string LOBJ_ILLUSTRATION_REQ_GUID_TXN = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_54, "IllustrationRequestGUID"));
                    // Only transactions whose IllustrationRequestGUID text equals the request GUID
                    // are read. The list counter advances only inside this block.
                    if (LOBJ_ILLUSTRATION_REQ_GUID_TXN == LOBJ_ILLUSTRATION_REQ_GUID)
                    {
                        // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_57 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_ILLUSTRATION_TXN_GUID_KEY = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_57, "IllustrationTransactionGUID"));
                        // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_58 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_ILLUS_PRIM_TYPE = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_58, "PrimaryType"));
                        // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_59 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_ILLUS_SECOND_TYPE = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_59, "SecondaryType"));
                        // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_60 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_ILLUS_TERTIARY_TYPE = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_60, "TertiaryType"));
                        // constant by type: Object
var LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_23 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
double LNUM_ILLUS_AMOUNT = AsHelper.ToDouble(AsHelper.GetProperty(LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_23, "Amount"));
                        // constant by type: Object
var LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_24 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_SUPPLEMENTAL_SOLVE_TYPE = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_24, "SupplementalSolveType"));
                        // constant by type: Object
var LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_25 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                        // constant by type: Object
string LOBJ_TRANSACTION_MODE = Convert.ToString(AsHelper.GetProperty(LEVCOL_ILLUS_TXN_ALIAS_VECINIT_EVO_Initprop_25, "TransactionMode"));
                        // This handles dividend option elections for primary type 16. The years
                        // run from the start-date duration plus one up to the end-date duration
                        // plus one, capped at YearsToIllustrate. If StartDate is the illustration
                        // start, the election begins in year 1, which is index 0.
                        if (LOBJ_ILLUS_PRIM_TYPE == LSTR_16)
                        {
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_61 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_START_DATE = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_61, "StartDate"));
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_62 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_END_DATE = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_62, "EndDate"));
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_START_YEAR = AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_START_DATE) + 1;
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_END_YEAR = AsHelper.MinOf(AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_END_DATE) + 1, LNUM_ILLUS_YEARS);
                            // When the start falls after the capped end, nothing is written. This
                            // covers a start date past the illustration horizon or an end date
                            // before the start.
                            if (LNUM_COUNTER_TXN_ILLUS_START_YEAR <= LNUM_COUNTER_TXN_ILLUS_END_YEAR)
                            {
                                // constant by type: Decimal
var LNUM_RETURN_1 = LNUM_COUNTER_TXN_ILLUS_START_YEAR;
                                // constant by type: Decimal
var LNUM_RETURN_2 = LNUM_COUNTER_TXN_ILLUS_END_YEAR - LNUM_RETURN_1 + LNUM_C1001;
                                // constant by type: Boolean
bool LFLG_APPLY_DIV_OPT = LFLG_TRUE;
                                // The amount is recorded whether or not the option years are
                                // filled below. If several 1618 transactions exist, the last one
                                // in list order wins.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_1618)
                                {
                                    // copy
                                    LNUM_ENHANCE_LOAN_AMT_ELECT = LNUM_ILLUS_AMOUNT;
                                }

                                // When option 161 starts after year 1, the requested year is not
                                // written into the option array. Instead the switch-to-cash method
                                // becomes "08" and the switch year becomes the transaction's start
                                // year. For example, a start two years after the illustration
                                // start gives year 3.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_161 && LNUM_COUNTER_TXN_ILLUS_START_YEAR > LNUM_1)
                                {
                                    // copy
                                    LSTR_ENHANCE_BORROW_RETURN_QUES = LSTR_08_2;
                                    // copy
                                    LNUM_SCALE_GROWTH_YEAR_1 = LNUM_COUNTER_TXN_ILLUS_START_YEAR;
                                    LFLG_APPLY_DIV_OPT = LFLG_FALSE;
                                }

                                // This is checked after the start-year rule, so when both apply,
                                // switch-to-cash method "09" and year 1 win over "08" and the
                                // start year. Like that rule, it also stops the option years from
                                // being filled.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_161 && LOBJ_SUPPLEMENTAL_SOLVE_TYPE == LSTR_02_2)
                                {
                                    LFLG_APPLY_DIV_OPT = LFLG_FALSE;
                                    // copy
                                    LSTR_ENHANCE_BORROW_RETURN_QUES = LSTR_09;
                                    // copy
                                    LNUM_SCALE_GROWTH_YEAR_1 = LNUM_C1001;
                                }

                                // The option years are filled only when neither 161 rule above
                                // applied.
                                if (LFLG_APPLY_DIV_OPT == LFLG_TRUE)
                                {
                                    // The loop count is the inclusive year span, and the index is
                                    // zero-based from the start year. For example, start year 3
                                    // and end year 5 give a count of 3 and write indexes 2, 3 and
                                    // 4. Later transactions overwrite earlier ones on shared
                                    // years.
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER < LNUM_RETURN_2; LNUM_LOOP_COUNTER_REC_NUMBER += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER = LNUM_LOOP_COUNTER_REC_NUMBER;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX = LNUM_RETURN_1 - LNUM_1 + LNUM_REC_NUMBER;
                                        // vector indexed target; from sheet indexop
                                        LSTL_DMD_OPT_ELECT[LNUM_YEAR_INDEX] = LOBJ_ILLUS_SECOND_TYPE;
                                    }
                                }
                            }
                        }

                        // This handles dividend interest rate adjustments for primary type 8 with
                        // secondary type 80. TertiaryType is the basis ID, and it is resolved
                        // through the map built in the basis loop.
                        if (LOBJ_ILLUS_PRIM_TYPE == LSTR_8)
                        {
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_73 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_START_DATE_2 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_73, "StartDate"));
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_74 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_END_DATE_2 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_74, "EndDate"));
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_START_YEAR_2 = AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_START_DATE_2) + 1;
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_END_YEAR_2 = AsHelper.MinOf(AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_END_DATE_2) + 1, LNUM_ILLUS_YEARS);
                            if (LNUM_COUNTER_TXN_ILLUS_START_YEAR_2 <= LNUM_COUNTER_TXN_ILLUS_END_YEAR_2)
                            {
                                // constant by type: Decimal
var LNUM_RETURN_3 = LNUM_COUNTER_TXN_ILLUS_START_YEAR_2;
                                // constant by type: Decimal
var LNUM_RETURN_4 = LNUM_COUNTER_TXN_ILLUS_END_YEAR_2 - LNUM_RETURN_3 + LNUM_C1001;
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_80 && LMAP_DIV_OPT_BASIS.ContainsKey(LOBJ_ILLUS_TERTIARY_TYPE))
                                {
                                    // constant by type: Object
string LOBJ_DIV_INT_RATE_CURRENT_BASIS = Convert.ToString(AsHelper.ItemAtIndex(LMAP_DIV_OPT_BASIS, LOBJ_ILLUS_TERTIARY_TYPE));
                                    // constant by type: String
string LOBJ_DIV_INT_RATE_TEMP_VECTOR_LOC = "DividendInterestRateArray_" + LOBJ_DIV_INT_RATE_CURRENT_BASIS;
                                    // constant by type: Object
List<double?> LVCT_DIV_INT_RATE_VECTOR = (List<double?>)AsHelper.ItemAtIndex(DividendsInputDataCollection, LOBJ_DIV_INT_RATE_TEMP_VECTOR_LOC);
                                    // The index is the start year minus one plus the offset. The
                                    // capped end year keeps it within the vector.
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_3 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_3 < LNUM_RETURN_4; LNUM_LOOP_COUNTER_REC_NUMBER_3 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_3 = LNUM_LOOP_COUNTER_REC_NUMBER_3;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_3 = LNUM_RETURN_3 - LNUM_1 + LNUM_REC_NUMBER_3;
                                        // constant by type: Decimal
double LNUM_DIV_INT_RATE = AsHelper.ToDouble(AsHelper.ItemAtIndex(LVCT_DIV_INT_RATE_VECTOR, LNUM_YEAR_INDEX_3));
                                        // The amount is added to the rate already held for that
                                        // year, not assigned. Overlapping rate transactions on the
                                        // same basis therefore stack: 0.5 from one and 0.25 from
                                        // another give 0.75 in each shared year.
                                        LNUM_DIV_INT_RATE += LNUM_ILLUS_AMOUNT;
                                        // vector indexed target; from sheet indexop
                                        LVCT_DIV_INT_RATE_VECTOR[LNUM_YEAR_INDEX_3] = LNUM_DIV_INT_RATE;
                                    }

                                    // copy
                                    AsHelper.CollectionSetValue(DividendsInputDataCollection, LOBJ_DIV_INT_RATE_TEMP_VECTOR_LOC, LVCT_DIV_INT_RATE_VECTOR);
                                }
                            }
                        }

                        // This handles withdrawal and loan elections for primary type 5. All
                        // branches below share the same start index and inclusive year count.
                        if (LOBJ_ILLUS_PRIM_TYPE == LSTR_5)
                        {
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_89 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_START_DATE_3 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_89, "StartDate"));
                            // constant by type: Object
var LEVCOL_ILLUS_ALIAS_VECINIT_90 = LCOL_ILLUS_TXN[LNUM_COUNTER_COL_ILLUS_TXN];
                            // constant by type: Date
DateTime? LDAT_STRATEGY_END_DATE_3 = AsHelper.ConvertToDateTime(AsHelper.GetProperty(LEVCOL_ILLUS_ALIAS_VECINIT_90, "EndDate"));
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_START_YEAR_3 = AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_START_DATE_3) + 1;
                            // constant by type: Decimal
int LNUM_COUNTER_TXN_ILLUS_END_YEAR_3 = AsHelper.MinOf(AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_STRATEGY_END_DATE_3) + 1, LNUM_ILLUS_YEARS);
                            if (LNUM_COUNTER_TXN_ILLUS_START_YEAR_3 <= LNUM_COUNTER_TXN_ILLUS_END_YEAR_3)
                            {
                                // constant by type: Decimal
var LNUM_RETURN_5 = LNUM_COUNTER_TXN_ILLUS_START_YEAR_3;
                                // constant by type: Decimal
var LNUM_RETURN_6 = LNUM_COUNTER_TXN_ILLUS_END_YEAR_3 - LNUM_RETURN_5 + LNUM_C1001;
                                // For type 52, each year in the range gets trigger 1 and the
                                // transaction amount as the withdrawal.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_52)
                                {
                                    // The distribution type takes the secondary type of the last
                                    // matching withdrawal or loan transaction in list order,
                                    // whichever branch set it.
                                    LSTR_ENHANCE_BORROW_DIV_OPT_VALUE = LOBJ_ILLUS_SECOND_TYPE;
                                    // The year range is inclusive, so start year 2 with end year 4
                                    // writes indexes 1, 2 and 3.
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_5 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_5 < LNUM_RETURN_6; LNUM_LOOP_COUNTER_REC_NUMBER_5 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_5 = LNUM_LOOP_COUNTER_REC_NUMBER_5;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_5 = LNUM_RETURN_5 - LNUM_1 + LNUM_REC_NUMBER_5;
                                        // vector indexed target; from sheet indexop
                                        LVCT_WITHDRAW_TIRGGER_ELECT[LNUM_YEAR_INDEX_5] = LNUM_1;
                                        // vector indexed target; from sheet indexop
                                        LVCT_WITHDRAWALS_ELECT[LNUM_YEAR_INDEX_5] = LNUM_ILLUS_AMOUNT;
                                    }
                                }

                                // For type 520, only the trigger is set and the withdrawal amounts
                                // stay zero. The total below is forced to 1 to show that
                                // withdrawal activity was requested.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_520)
                                {
                                    LSTR_ENHANCE_BORROW_DIV_OPT_VALUE = LOBJ_ILLUS_SECOND_TYPE;
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_6 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_6 < LNUM_RETURN_6; LNUM_LOOP_COUNTER_REC_NUMBER_6 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_6 = LNUM_LOOP_COUNTER_REC_NUMBER_6;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_6 = LNUM_RETURN_5 - LNUM_1 + LNUM_REC_NUMBER_6;
                                        // vector indexed target; from sheet indexop
                                        LVCT_WITHDRAW_TIRGGER_ELECT[LNUM_YEAR_INDEX_6] = LNUM_1;
                                    }
                                }

                                // For type 53, each year in the range gets loan trigger 1 and the
                                // transaction amount as the loan.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_53)
                                {
                                    LSTR_ENHANCE_BORROW_DIV_OPT_VALUE = LOBJ_ILLUS_SECOND_TYPE;
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_7 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_7 < LNUM_RETURN_6; LNUM_LOOP_COUNTER_REC_NUMBER_7 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_7 = LNUM_LOOP_COUNTER_REC_NUMBER_7;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_7 = LNUM_RETURN_5 - LNUM_1 + LNUM_REC_NUMBER_7;
                                        // vector indexed target; from sheet indexop
                                        LVCT_LOAN_TRIGGER_ELECT[LNUM_YEAR_INDEX_7] = LNUM_1;
                                        // vector indexed target; from sheet indexop
                                        LVCT_LOANS_ELECT[LNUM_YEAR_INDEX_7] = LNUM_ILLUS_AMOUNT;
                                    }
                                }

                                // Type 530 counts as a loan election only with tertiary type 3501.
                                // It sets the trigger without amounts, and the loan total below is
                                // forced to 1.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_530 && LOBJ_ILLUS_TERTIARY_TYPE == LSTR_ENH_BORROW)
                                {
                                    LSTR_ENHANCE_BORROW_DIV_OPT_VALUE = LOBJ_ILLUS_SECOND_TYPE;
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_8 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_8 < LNUM_RETURN_6; LNUM_LOOP_COUNTER_REC_NUMBER_8 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_8 = LNUM_LOOP_COUNTER_REC_NUMBER_8;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_8 = LNUM_RETURN_5 - LNUM_1 + LNUM_REC_NUMBER_8;
                                        // vector indexed target; from sheet indexop
                                        LVCT_LOAN_TRIGGER_ELECT[LNUM_YEAR_INDEX_8] = LNUM_1;
                                    }
                                }

                                // Type 530 with any other tertiary type writes the amount into the
                                // yearly loan interest rate instead. It leaves the triggers and
                                // the distribution type unchanged.
                                if (LOBJ_ILLUS_SECOND_TYPE == LSTR_53_INVESTMENT && LOBJ_ILLUS_TERTIARY_TYPE != LSTR_ENH_BORROW)
                                {
                                    for (int LNUM_LOOP_COUNTER_REC_NUMBER_9 = LNUM_0; LNUM_LOOP_COUNTER_REC_NUMBER_9 < LNUM_RETURN_6; LNUM_LOOP_COUNTER_REC_NUMBER_9 += 1)
                                    {
                                        // constant by type: Integer
int LNUM_REC_NUMBER_9 = LNUM_LOOP_COUNTER_REC_NUMBER_9;
                                        // constant by type: Integer
int LNUM_YEAR_INDEX_9 = LNUM_RETURN_5 - LNUM_1 + LNUM_REC_NUMBER_9;
                                        // vector indexed target; from sheet indexop
                                        LVCT_LOAN_INT_RATE_ELECT[LNUM_YEAR_INDEX_9] = LNUM_ILLUS_AMOUNT;
                                    }
                                }
                            }
                        }

                        // Primary type 70 with secondary type 704 sets the commission override
                        // rate. If several such transactions exist, the last one wins, and the
                        // value stays 0 if there are none.
                        if (LOBJ_ILLUS_PRIM_TYPE == LSTR_70)
                        {
                            // Other type 70 secondary types are read but change nothing here.
                            if (LOBJ_ILLUS_SECOND_TYPE == LSTR_70T4)
                            {
                                // copy
                                LNUM_LENDER_COMM_OR_PFR = LNUM_ILLUS_AMOUNT;
                            }

                        }

                        // Increment ListNumber
                        LNUM_COUNTER_TXN_ILLUS += 1;
                    }

                }

                // sum of vector
                LNUM_TOT_WITHDRAWALS_ELECT = LVCT_WITHDRAWALS_ELECT.Sum().Value;
                // The withdrawal sum is replaced by 1 when the last distribution type is 520. That
                // branch writes no amounts, so the sum alone would read as no withdrawal activity.
                if (LSTR_ENHANCE_BORROW_DIV_OPT_VALUE == LSTR_520)
                {
                    // copy
                    LNUM_TOT_WITHDRAWALS_ELECT = LNUM_C1111;
                }

                // sum of vector
                LNUM_TOT_LOANS_ELECT = LVCT_LOANS_ELECT.Sum().Value;
                // The loan sum is replaced by 1 when the last distribution type is 530. That
                // branch writes no loan amounts, so the sum alone would read as no loan activity.
                if (LSTR_ENHANCE_BORROW_DIV_OPT_VALUE == LSTR_530)
                {
                    // copy
                    LNUM_TOT_LOANS_ELECT = LNUM_C1111;
                }

                // constant by type: String
string LSTR_IL_OFFSET_METHOD = Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PremiumOffsetMethod"));
                // Offset method "01" is stored as "NA" from here on, so it matches none of the
                // year rules below.
                if (LSTR_IL_OFFSET_METHOD == LSTR_01_3)
                {
                    // copy
                    LSTR_IL_OFFSET_METHOD = LSTR_NA;
                }

                // constant by type: Decimal
var LNUM_EXP_ACTIVE = LNUM_ILLUS_YEARS + LNUM_C1001;
                // By default the offset year is YearsToIllustrate + 1, which lies past the last
                // illustrated year. Method "07" sets it to year 1 instead.
                if (LSTR_IL_OFFSET_METHOD == LSTR_07)
                {
                    // copy
                    LNUM_EXP_ACTIVE = LNUM_C1001;
                }

                // For method "06", the offset year is the duration from the illustration start to
                // PremiumDurationDate, with a floor of 1. For example, a duration of 0 gives year
                // 1, and 12 gives year 12.
                if (LSTR_IL_OFFSET_METHOD == LSTR_06)
                {
                    // constant by type: Date
DateTime? LDAT_PREM_DUR_DATE = AsHelper.ConvertToDateTime((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "PremiumDurationDate"));
                    // constant by type: Decimal
var LNUM_ILLUS_PREM_DAY_DIF = AsHelper.DurationOf(LDAT_ILLUS_START_DATE, LDAT_PREM_DUR_DATE);
                    // constant by type: Decimal
LNUM_EXP_ACTIVE = AsHelper.MaxOf(LNUM_C1001, LNUM_ILLUS_PREM_DAY_DIF);
                }

                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "SwitchToCashMethodKey", LSTR_ENHANCE_BORROW_RETURN_QUES);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedSwitchToCashYearKey", LNUM_SCALE_GROWTH_YEAR_1);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "DividendOptionArrayKey", LSTL_DMD_OPT_ELECT);
                // Copy from LSTL_DMD_OPT_ELECT
                List<string> LVCT_COPY_VECTOR = new List<string>(LSTL_DMD_OPT_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "OriginalDividendOptionArrayKey", LVCT_COPY_VECTOR);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedEnhancementAmountKey", LNUM_ENHANCE_LOAN_AMT_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "DistributionTypeKey", LSTR_ENHANCE_BORROW_DIV_OPT_VALUE);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "OriginalDistributionTypeKey", LSTR_ENHANCE_BORROW_DIV_OPT_VALUE);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "WithdrawalsTriggerArrayKey", LVCT_WITHDRAW_TIRGGER_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "LoansTriggerArrayKey", LVCT_LOAN_TRIGGER_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedWithdrawalsArrayKey", LVCT_WITHDRAWALS_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedWDActivityKey", LNUM_TOT_WITHDRAWALS_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedLoansArrayKey", LVCT_LOANS_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedLoanActivityKey", LNUM_TOT_LOANS_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "LoanInterestRateArrayKey", LVCT_LOAN_INT_RATE_ELECT);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "CommissionOverrideRateKey", LNUM_LENDER_COMM_OR_PFR);
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "PremiumOffsetMethodKey", Convert.ToString(LSTR_IL_OFFSET_METHOD));
                // copy object set
                AsHelper.CollectionSetValue(DividendsInputDataCollection, "RequestedYearOfOffsetKey", LNUM_EXP_ACTIVE);
                // The caller's dictionary is filled in place and returned. The original dividend
                // option list is a separate copy, so later changes to the working array leave it
                // as it is.
                return DividendsInputDataCollection;
            }
        
    }
}
