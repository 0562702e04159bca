/*
 * Recomputes the issue-age, duration, rate and blended-rate entries of an ETP data dictionary for
 * three key groups, UL, TERM and FUND, by running the same sequence of steps on each group. For
 * each group, every stored issue age is raised by however much its matching duration exceeds
 * three. The durations are then capped at three. The restart rate list is passed through DeepClone
 * and stored under the rate key, and the restart blended rate is stored under the blended-rate
 * key. Each group reads and writes only keys with its own prefix, so the group order does not
 * change the result, but within a group the issue ages must be adjusted before the durations are
 * capped. The dictionary is updated through CollectionSetValue, and the same instance is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Holds no state of its own apart from the shared helper field, and Execute is its single
    /// entry point.
    /// </summary>
    public static class Function_ULIllustrationRedateETPLayers
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute. Every conversion, dictionary lookup, resize, min/max, clone and write
        /// below goes through this instance.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Expects the duration and issue-age entries of each group to be List&lt;int?&gt; and the
        /// restart-rate entries to be List&lt;double?&gt;. The explicit casts throw
        /// InvalidCastException otherwise. Any null element at an index the loops visit makes
        /// .Value throw InvalidOperationException.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection)
        {
            double v_maxValue = 0D;
            int v_i = 0;
            double v_one = 0D;
            double v_zero = 0D;
            int v_zero1 = 0;
            int v_minusOne = 0;
            double v_minusOne1 = 0D;
            string v_Checked = "";
            string v_UnChecked = "";
            bool v_BooleanTrue = false;
            bool v_BooleanFalse = false;
            string v_Timing_Pull_1stMonth = "";
            string v_Timing_Pull_34thMonth = "";
            int v_One = 0;
            int v_Zero = 0;
            string v_NA = "";
            double v_PI = 0D;
            int v_Two = 0;
            string v_Acct_1 = "";
            string v_Acct_2 = "";
            string v_Acct_3 = "";
            string v_Acct_4 = "";
            string v_Acct_5 = "";
            string v_Acct_6 = "";
            string v_Acct_7 = "";
            string v_Acct_8 = "";
            string v_Acct_9 = "";
            string v_Acct_10 = "";
            string v_Acct_11 = "";
            string v_Acct_12 = "";
            string v_Acct_13 = "";
            string v_Acct_14 = "";
            string v_Acct_15 = "";
            string v_Acct_16 = "";
            string v_Acct_17 = "";
            string v_Acct_18 = "";
            string v_Acct_19 = "";
            string v_Acct_20 = "";
            string v_Acct_21 = "";
            string v_Acct_22 = "";
            string v_Acct_23 = "";
            string v_Acct_24 = "";
            string v_Acct_25 = "";
            string v_Acct_26 = "";
            string v_Acct_27 = "";
            string v_Acct_28 = "";
            string v_Acct_29 = "";
            string v_Acct_30 = "";
            string v_Acct_31 = "";
            string v_Acct_32 = "";
            string v_Acct_33 = "";
            string v_Acct_34 = "";
            string v_Acct_35 = "";
            string v_Acct_36 = "";
            string v_Acct_37 = "";
            string v_Acct_38 = "";
            string v_Acct_39 = "";
            string v_Acct_40 = "";
            string v_Acct_41 = "";
            string v_Acct_42 = "";
            string v_Acct_43 = "";
            string v_Acct_44 = "";
            string v_Acct_45 = "";
            string v_Acct_46 = "";
            string v_Acct_47 = "";
            string v_Acct_48 = "";
            string v_Acct_49 = "";
            string v_Acct_50 = "";
            string v_Acct_51 = "";
            string v_Acct_52 = "";
            string v_Acct_53 = "";
            string v_Acct_54 = "";
            string v_Acct_55 = "";
            string v_Acct_56 = "";
            string v_Acct_57 = "";
            string v_Acct_58 = "";
            string v_Acct_59 = "";
            string v_Acct_s = "";
            string v_Acct_t = "";
            string v_UL_Term_Layer_Account = "";
            string v_UL_Initial_Col_Account = "";
            string v_UL_Middle_Col_Account = "";
            string v_UL_EOT_Col_Account = "";
            string v_FIA_Term_Layer_Account = "";
            string v_FIA_Initial_Col_Account = "";
            string v_Acct_u = "";
            string v_Acct_v = "";
            string v_FIA_Middle_Col_Account = "";
            string v_FIA_EOT_Col_Account = "";
            string v_INDEX_Term_Layer_Account = "";
            string v_INDEX_Initial_Col_Account = "";
            string v_INDEX_Middle_Col_Account = "";
            string v_INDEX_EOT_Col_Account = "";
            string v_EOT1_Unreinvested_Account = "";
            string v_EOT1_Reinvested_30yr_Account = "";
            string v_EOT1_Reinvested_20yr_Account = "";
            string v_EOT1_Reinvested_10yr_Account = "";
            string v_RPB_Default_Rate = "";
            string v_BOY_Loan_Col_Account = "";
            string v_MOP_Loan_Col_Account = "";
            string v_APL_Loan_Col_Account = "";
            string v_EOT_Loan_Col_Account = "";
            string v_TYP_Account = "";
            string v_SUB_TYP_Account = "";
            // The only constant that feeds the calculation. It is the offset subtracted from each
            // duration before that duration is added to the issue age. It is also the ceiling the
            // durations are capped at afterwards.
            int v_Three = 0;
            int v_one1 = 0;
            int v_two = 0;
            List<int?> v_Duration_ArrayKey_UL_Ceded = new List<int?> { };
            List<int?> v_Duration_ArrayKey_UL_Ceded_Temp = new List<int?> { };
            List<double?> v_Temp_ArrayKey_UL_Ceded = new List<double?> { };
            List<double?> v_ArrayKey_UL_Ceded = new List<double?> { };
            double v_Blended_RateKey_UL_Ceded = 0D;
            double v_BL_UL_Ceded = 0D;
            List<int?> v_Duration_ArrayKey_TERM_Ceded = new List<int?> { };
            List<int?> v_Duration_ArrayKey_TERM_Ceded_Temp = new List<int?> { };
            List<double?> v_Temp_ArrayKey_TERM_Ceded = new List<double?> { };
            List<double?> v_ArrayKey_TERM_Ceded = new List<double?> { };
            double v_Blended_RateKey_TERM_Ceded = 0D;
            double v_BL_TERM_Ceded = 0D;
            List<int?> v_Duration_ArrayKey_FUND_Ceded = new List<int?> { };
            List<int?> v_Duration_ArrayKey_FUND_Ceded_Temp = new List<int?> { };
            List<double?> v_Temp_ArrayKey_FUND_Ceded = new List<double?> { };
            List<double?> v_ArrayKey_FUND_Ceded = new List<double?> { };
            double v_Blended_RateKey_FUND_Ceded = 0D;
            double v_BL_FUND_Ceded = 0D;
            v_maxValue = AsHelper.ToDouble(999999999999);
            v_i = AsHelper.ToInt(1);
            v_one = AsHelper.ToDouble(1);
            v_zero = AsHelper.ToDouble(0);
            v_zero1 = AsHelper.ToInt(0);
            v_minusOne = AsHelper.ToInt(-1);
            v_minusOne1 = AsHelper.ToDouble(-1);
            v_Checked = Convert.ToString("CHECKED");
            v_UnChecked = Convert.ToString("UNCHECKED");
            v_BooleanTrue = AsHelper.ToBool(true);
            v_BooleanFalse = AsHelper.ToBool(false);
            v_Timing_Pull_1stMonth = Convert.ToString("01");
            v_Timing_Pull_34thMonth = Convert.ToString("00");
            v_One = AsHelper.ToInt(1);
            v_Zero = AsHelper.ToInt(0);
            v_NA = Convert.ToString("NA");
            v_PI = AsHelper.ToDouble(3.141592);
            v_Two = AsHelper.ToInt(2);
            v_Acct_1 = Convert.ToString("01");
            v_Acct_2 = Convert.ToString("02");
            v_Acct_3 = Convert.ToString("01");
            v_Acct_4 = Convert.ToString("02");
            v_Acct_5 = Convert.ToString("01");
            v_Acct_6 = Convert.ToString("03");
            v_Acct_7 = Convert.ToString("01");
            v_Acct_8 = Convert.ToString("12");
            v_Acct_9 = Convert.ToString("T10");
            v_Acct_10 = Convert.ToString("T10RPB");
            v_Acct_11 = Convert.ToString("T15");
            v_Acct_12 = Convert.ToString("T20");
            v_Acct_13 = Convert.ToString("T30");
            v_Acct_14 = Convert.ToString("01");
            v_Acct_15 = Convert.ToString("02");
            v_Acct_16 = Convert.ToString("03");
            v_Acct_17 = Convert.ToString("01");
            v_Acct_18 = Convert.ToString("03");
            v_Acct_19 = Convert.ToString("02");
            v_Acct_20 = Convert.ToString("04");
            v_Acct_21 = Convert.ToString("37");
            v_Acct_22 = Convert.ToString("01");
            v_Acct_23 = Convert.ToString("35");
            v_Acct_24 = Convert.ToString("20");
            v_Acct_25 = Convert.ToString("07");
            v_Acct_26 = Convert.ToString("00");
            v_Acct_27 = Convert.ToString("01");
            v_Acct_28 = Convert.ToString("02");
            v_Acct_29 = Convert.ToString("01");
            v_Acct_30 = Convert.ToString("02");
            v_Acct_31 = Convert.ToString("00");
            v_Acct_32 = Convert.ToString("11");
            v_Acct_33 = Convert.ToString("10");
            v_Acct_34 = Convert.ToString("79");
            v_Acct_35 = Convert.ToString("01");
            v_Acct_36 = Convert.ToString("04");
            v_Acct_37 = Convert.ToString("71");
            v_Acct_38 = Convert.ToString("34");
            v_Acct_39 = Convert.ToString("01");
            v_Acct_40 = Convert.ToString("02");
            v_Acct_41 = Convert.ToString("03");
            v_Acct_42 = Convert.ToString("04");
            v_Acct_43 = Convert.ToString("01");
            v_Acct_44 = Convert.ToString("02");
            v_Acct_45 = Convert.ToString("34");
            v_Acct_46 = Convert.ToString("300");
            v_Acct_47 = Convert.ToString("341");
            v_Acct_48 = Convert.ToString("301");
            v_Acct_49 = Convert.ToString("340");
            v_Acct_50 = Convert.ToString("701");
            v_Acct_51 = Convert.ToString("700");
            v_Acct_52 = Convert.ToString("3401");
            v_Acct_53 = Convert.ToString("3402");
            v_Acct_54 = Convert.ToString("3403");
            v_Acct_55 = Convert.ToString("131");
            v_Acct_56 = Convert.ToString("137");
            v_Acct_57 = Convert.ToString("520");
            v_Acct_58 = Convert.ToString("530");
            v_Acct_59 = Convert.ToString("700");
            v_Acct_s = Convert.ToString("701");
            v_Acct_t = Convert.ToString("01");
            v_UL_Term_Layer_Account = Convert.ToString("02");
            v_UL_Initial_Col_Account = Convert.ToString("01");
            v_UL_Middle_Col_Account = Convert.ToString("02");
            v_UL_EOT_Col_Account = Convert.ToString("03");
            v_FIA_Term_Layer_Account = Convert.ToString("01");
            v_FIA_Initial_Col_Account = Convert.ToString("02");
            v_Acct_u = Convert.ToString("01");
            v_Acct_v = Convert.ToString("02");
            v_FIA_Middle_Col_Account = Convert.ToString("03");
            v_FIA_EOT_Col_Account = Convert.ToString("04");
            v_INDEX_Term_Layer_Account = Convert.ToString("05");
            v_INDEX_Initial_Col_Account = Convert.ToString("01");
            v_INDEX_Middle_Col_Account = Convert.ToString("02");
            v_INDEX_EOT_Col_Account = Convert.ToString("03");
            v_EOT1_Unreinvested_Account = Convert.ToString("04");
            v_EOT1_Reinvested_30yr_Account = Convert.ToString("22");
            v_EOT1_Reinvested_20yr_Account = Convert.ToString("34");
            v_EOT1_Reinvested_10yr_Account = Convert.ToString("75");
            v_RPB_Default_Rate = Convert.ToString("76");
            v_BOY_Loan_Col_Account = Convert.ToString("77");
            v_MOP_Loan_Col_Account = Convert.ToString("78");
            v_APL_Loan_Col_Account = Convert.ToString("08");
            v_EOT_Loan_Col_Account = Convert.ToString("80");
            v_TYP_Account = Convert.ToString("01");
            v_SUB_TYP_Account = Convert.ToString("02");
            v_Three = AsHelper.ToInt(3);
            v_one1 = AsHelper.ToInt(1);
            v_two = AsHelper.ToInt(2);
            v_Duration_ArrayKey_UL_Ceded_Temp = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_UL_Ceded_Temp.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            // The duration list of the UL group. The explicit cast gives back the object stored
            // under the key, so the stored value must be a List<int?> or null.
            v_Duration_ArrayKey_UL_Ceded_Temp = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
            v_Duration_ArrayKey_UL_Ceded = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_UL_Ceded.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            // Despite the variable name, this holds the issue-age list. Its values are aged in the
            // loop below and written back under ETP_UL_IssueAge_ArrayKey.
            v_Duration_ArrayKey_UL_Ceded = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey");
            // Sizes the issue-age list to the length GetMinLength reports for both lists. The loop
            // below reads the duration list at every index of the issue-age list, so the duration
            // list must be at least that long, or indexing it throws ArgumentOutOfRangeException.
            AsHelper.Resize(ref v_Duration_ArrayKey_UL_Ceded, AsHelper.GetMinLength(v_Duration_ArrayKey_UL_Ceded, v_Duration_ArrayKey_UL_Ceded_Temp));
            for (int v_IndexUL_Ceded = 0; v_IndexUL_Ceded < v_Duration_ArrayKey_UL_Ceded.Count; v_IndexUL_Ceded++)
            {
                // The net effect is age + max(0, duration - 3). For example, issue age 45 with
                // duration 7 gives max(45, 45 + 7 - 3) = 49. With duration 2 the candidate is 44,
                // so 45 stays. A duration of exactly 3 leaves the age unchanged.
                v_Duration_ArrayKey_UL_Ceded[v_IndexUL_Ceded] = new int?(AsHelper.MaxOf(v_Duration_ArrayKey_UL_Ceded[v_IndexUL_Ceded].Value, v_Duration_ArrayKey_UL_Ceded[v_IndexUL_Ceded].Value + v_Duration_ArrayKey_UL_Ceded_Temp[v_IndexUL_Ceded].Value - v_Three));
            }
            // Must come after the issue-age loop, which needs the uncapped durations. If the cap
            // ran first, every candidate would be age + min(d, 3) - 3, which is never above the
            // age, so no age would change.
            AsHelper.Resize(ref v_Duration_ArrayKey_UL_Ceded_Temp, AsHelper.GetMinLength(v_Duration_ArrayKey_UL_Ceded_Temp));
            for (int v_IndexUL_Ceded = 0; v_IndexUL_Ceded < v_Duration_ArrayKey_UL_Ceded_Temp.Count; v_IndexUL_Ceded++)
            {
                // Caps each duration at three: 7 becomes 3, while 2 stays 2. Values already at or
                // below three, including negatives, pass through unchanged.
                v_Duration_ArrayKey_UL_Ceded_Temp[v_IndexUL_Ceded] = new int?(AsHelper.MinOf(v_Duration_ArrayKey_UL_Ceded_Temp[v_IndexUL_Ceded].Value, v_Three));
            }
            v_Temp_ArrayKey_UL_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_Temp_ArrayKey_UL_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            // Reads the restart rates of the UL group as a List<double?>. The list stored under
            // this key is not written back by this method.
            v_Temp_ArrayKey_UL_Ceded = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Rate_Restart_ArrayKey");
            v_ArrayKey_UL_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_ArrayKey_UL_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            // The list returned by DeepClone, rather than the restart list itself, is what gets
            // stored under ETP_UL_Rate_ArrayKey below.
            v_ArrayKey_UL_Ceded = AsHelper.DeepClone(v_Temp_ArrayKey_UL_Ceded);
            v_Blended_RateKey_UL_Ceded = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_RESTART_Blended_RateKey"));
            v_BL_UL_Ceded = v_Blended_RateKey_UL_Ceded;
            // Writes the capped durations back under the key they were read from. The aged issue
            // ages, cloned rates and blended rate follow under their own UL keys.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", 
                v_Duration_ArrayKey_UL_Ceded_Temp);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_IssueAge_ArrayKey", 
                v_Duration_ArrayKey_UL_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Rate_ArrayKey", 
                v_ArrayKey_UL_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Blended_RateKey", 
                v_BL_UL_Ceded);
            // The TERM group repeats the UL steps on keys prefixed ETP_TERM_. Each issue age is
            // raised by the amount its duration exceeds three, then the durations are capped at
            // three. The restart rates are cloned into the rate key, and the restart blended rate
            // is copied to the blended key.
            v_Duration_ArrayKey_TERM_Ceded_Temp = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_TERM_Ceded_Temp.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            v_Duration_ArrayKey_TERM_Ceded_Temp = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
            v_Duration_ArrayKey_TERM_Ceded = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_TERM_Ceded.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            v_Duration_ArrayKey_TERM_Ceded = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey");
            // As with UL, the loop below indexes the TERM duration list at every position of the
            // resized issue-age list, so the duration list cannot be the shorter one.
            AsHelper.Resize(ref v_Duration_ArrayKey_TERM_Ceded, AsHelper.GetMinLength(v_Duration_ArrayKey_TERM_Ceded, v_Duration_ArrayKey_TERM_Ceded_Temp));
            for (int v_IndexTERM_Ceded = 0; v_IndexTERM_Ceded < v_Duration_ArrayKey_TERM_Ceded.Count; v_IndexTERM_Ceded++)
            {
                // Same rule as UL: age 30 with duration 10 becomes max(30, 30 + 10 - 3) = 37, and
                // with duration 1 it stays 30.
                v_Duration_ArrayKey_TERM_Ceded[v_IndexTERM_Ceded] = new int?(AsHelper.MaxOf(v_Duration_ArrayKey_TERM_Ceded[v_IndexTERM_Ceded].Value, v_Duration_ArrayKey_TERM_Ceded[v_IndexTERM_Ceded].Value + v_Duration_ArrayKey_TERM_Ceded_Temp[v_IndexTERM_Ceded].Value - v_Three));
            }
            // The cap runs only after the issue ages have used the full TERM durations. Swapping
            // these two steps would leave every issue age as it was.
            AsHelper.Resize(ref v_Duration_ArrayKey_TERM_Ceded_Temp, AsHelper.GetMinLength(v_Duration_ArrayKey_TERM_Ceded_Temp));
            for (int v_IndexTERM_Ceded = 0; v_IndexTERM_Ceded < v_Duration_ArrayKey_TERM_Ceded_Temp.Count; v_IndexTERM_Ceded++)
            {
                v_Duration_ArrayKey_TERM_Ceded_Temp[v_IndexTERM_Ceded] = new int?(AsHelper.MinOf(v_Duration_ArrayKey_TERM_Ceded_Temp[v_IndexTERM_Ceded].Value, v_Three));
            }
            v_Temp_ArrayKey_TERM_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_Temp_ArrayKey_TERM_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            v_Temp_ArrayKey_TERM_Ceded = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Rate_Restart_ArrayKey");
            v_ArrayKey_TERM_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_ArrayKey_TERM_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            // The TERM rate key receives the list DeepClone returns, while the restart key keeps
            // its own list.
            v_ArrayKey_TERM_Ceded = AsHelper.DeepClone(v_Temp_ArrayKey_TERM_Ceded);
            v_Blended_RateKey_TERM_Ceded = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_RESTART_Blended_RateKey"));
            v_BL_TERM_Ceded = v_Blended_RateKey_TERM_Ceded;
            // Stores the capped TERM durations under the key they came from, followed by the aged
            // issue ages, cloned rates and blended rate.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey", 
                v_Duration_ArrayKey_TERM_Ceded_Temp);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_IssueAge_ArrayKey", 
                v_Duration_ArrayKey_TERM_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Rate_ArrayKey", 
                v_ArrayKey_TERM_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Blended_RateKey", 
                v_BL_TERM_Ceded);
            // The FUND group repeats the same steps on keys prefixed ETP_FUND_. It reads and
            // writes nothing belonging to the UL or TERM groups.
            v_Duration_ArrayKey_FUND_Ceded_Temp = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_FUND_Ceded_Temp.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            v_Duration_ArrayKey_FUND_Ceded_Temp = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
            v_Duration_ArrayKey_FUND_Ceded = new List<int?>(AsHelper.ToInt(0));
            v_Duration_ArrayKey_FUND_Ceded.AddRange(
                Enumerable.Repeat(new int?(), AsHelper.ToInt(0)));
            v_Duration_ArrayKey_FUND_Ceded = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey");
            // The FUND duration list must be at least as long as the resized issue-age list, since
            // the loop reads it at every issue-age index.
            AsHelper.Resize(ref v_Duration_ArrayKey_FUND_Ceded, AsHelper.GetMinLength(v_Duration_ArrayKey_FUND_Ceded, v_Duration_ArrayKey_FUND_Ceded_Temp));
            for (int v_IndexFUND_Ceded = 0; v_IndexFUND_Ceded < v_Duration_ArrayKey_FUND_Ceded.Count; v_IndexFUND_Ceded++)
            {
                // Adds any excess of duration over three to the FUND issue age. For example, age
                // 60 with duration 5 becomes 62, and with duration 3 or less it stays 60.
                v_Duration_ArrayKey_FUND_Ceded[v_IndexFUND_Ceded] = new int?(AsHelper.MaxOf(v_Duration_ArrayKey_FUND_Ceded[v_IndexFUND_Ceded].Value, v_Duration_ArrayKey_FUND_Ceded[v_IndexFUND_Ceded].Value + v_Duration_ArrayKey_FUND_Ceded_Temp[v_IndexFUND_Ceded].Value - v_Three));
            }
            // The cap must follow the issue-age loop so that ages are computed from the full FUND
            // durations.
            AsHelper.Resize(ref v_Duration_ArrayKey_FUND_Ceded_Temp, AsHelper.GetMinLength(v_Duration_ArrayKey_FUND_Ceded_Temp));
            for (int v_IndexFUND_Ceded = 0; v_IndexFUND_Ceded < v_Duration_ArrayKey_FUND_Ceded_Temp.Count; v_IndexFUND_Ceded++)
            {
                // Caps each FUND duration at three, matching the other two groups.
                v_Duration_ArrayKey_FUND_Ceded_Temp[v_IndexFUND_Ceded] = new int?(AsHelper.MinOf(v_Duration_ArrayKey_FUND_Ceded_Temp[v_IndexFUND_Ceded].Value, v_Three));
            }
            v_Temp_ArrayKey_FUND_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_Temp_ArrayKey_FUND_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            v_Temp_ArrayKey_FUND_Ceded = (List<double?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Rate_Restart_ArrayKey");
            v_ArrayKey_FUND_Ceded = new List<double?>(AsHelper.ToInt(0));
            v_ArrayKey_FUND_Ceded.AddRange(
                Enumerable.Repeat(new double?(), AsHelper.ToInt(0)));
            // Stores a DeepClone result under the FUND rate key instead of the restart list.
            v_ArrayKey_FUND_Ceded = AsHelper.DeepClone(v_Temp_ArrayKey_FUND_Ceded);
            v_Blended_RateKey_FUND_Ceded = AsHelper.ToDouble(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_RESTART_Blended_RateKey"));
            v_BL_FUND_Ceded = v_Blended_RateKey_FUND_Ceded;
            // Writes the FUND results back under their four keys, the last group written before
            // the method returns.
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", 
                v_Duration_ArrayKey_FUND_Ceded_Temp);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_IssueAge_ArrayKey", 
                v_Duration_ArrayKey_FUND_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Rate_ArrayKey", 
                v_ArrayKey_FUND_Ceded);
            AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Blended_RateKey", 
                v_BL_FUND_Ceded);
            // Returns the same dictionary instance that was passed in, after the
            // CollectionSetValue writes for all three groups.
            return ETPsDataCollection;
        }
    }
}
