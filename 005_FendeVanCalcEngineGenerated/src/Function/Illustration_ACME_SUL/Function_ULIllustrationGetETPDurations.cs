/*
 * Adds one to every entry of three duration lists kept in a shared dictionary, but only when that
 * dictionary's fund active flag equals 1. Execute reads the lists under the FUND, UL and TERM
 * duration keys in that order and writes each one back under its own key. All three passes test
 * the same "ETP_FUND_ActiveKey" entry, so the flag switches all three lists together. The caller's
 * dictionary is changed in place and also returned. All conversions, lookups and writes go through
 * one helper that is shared by every call.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{

    public static class Function_ULIllustrationGetETPDurations
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first touched, and then shared
        /// by all calls; if resolution throws, the exception surfaces as a
        /// TypeInitializationException on first use rather than inside Execute.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
    /// <summary>
    /// Takes the shared duration dictionary and returns that same instance after the three update
    /// passes; the returned object is not a copy.
    /// </summary>
    public static Dictionary<string, object>  Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Dictionary<string, object> ETPsDataCollection)
        {


        double result_1;
        // result_2 holds 1 and is the amount added to each duration; result_14, also 1, is the
        // flag value that turns the increment on.
        int result_2;
        double result_3;
        double result_4;
        int result_5;
        int result_6;
        double result_7;
        string result_8;
        string result_9;
        bool result_10;
        bool result_11;
        string result_12;
        string result_13;
        int result_14;
        int result_15;
        string result_16;
        double result_17;
        int result_18;
        string result_19;
        string result_20;
        string result_21;
        string result_22;
        string result_23;
        string result_24;
        string result_25;
        string result_26;
        string result_27;
        string result_28;
        string result_29;
        string result_30;
        string result_31;
        string result_32;
        string result_33;
        string result_34;
        string result_35;
        string result_36;
        string result_37;
        string result_38;
        string result_39;
        string result_40;
        string result_41;
        string result_42;
        string result_43;
        string result_44;
        string result_45;
        string result_46;
        string result_47;
        string result_48;
        string result_49;
        string result_50;
        string result_51;
        string result_52;
        string result_53;
        string result_54;
        string result_55;
        string result_56;
        string result_57;
        string result_58;
        string result_59;
        string result_60;
        string result_61;
        string result_62;
        string result_63;
        string result_64;
        string result_65;
        string result_66;
        string result_67;
        string result_68;
        string result_69;
        string result_70;
        string result_71;
        string result_72;
        string result_73;
        string result_74;
        string result_75;
        string result_76;
        string result_77;
        string result_78;
        string result_79;
        string result_80;
        string result_81;
        string result_82;
        string result_83;
        string result_84;
        string result_85;
        string result_86;
        string result_87;
        string result_88;
        string result_89;
        string result_90;
        string result_91;
        string result_92;
        string result_93;
        string result_94;
        string result_95;
        string result_96;
        string result_97;
        string result_98;
        string result_99;
        string result_100;
        string result_101;
        string result_102;
        string result_103;
        string result_104;
        int result_107;
        int result_108;
        int result_109;
        int result_110;
        // result_111, result_113 and result_115 each end up holding the list object fetched from
        // the dictionary, so changes made through them reach the dictionary's own list as well as
        // the value written back.
        List<int?> result_111 = new List<int?>();
        int result_112;
        List<int?> result_113 = new List<int?>();
        int result_114;
        List<int?> result_115 = new List<int?>();
        // The constants are assigned in a fixed block before any dictionary access, so every later
        // comparison and addition sees its final value.
        result_1 = AsHelper.ToDouble(999999999999L);
        result_2 = AsHelper.ToInt(1);
        result_3 = AsHelper.ToDouble(1);
        result_4 = AsHelper.ToDouble(0);
        result_5 = AsHelper.ToInt(0);
        result_6 = AsHelper.ToInt(-1);
        result_7 = AsHelper.ToDouble(-1.0);
        result_8 = Convert.ToString("CHECKED");
        result_9 = Convert.ToString("UNCHECKED");
        result_10 = AsHelper.ToBool(true);
        result_11 = AsHelper.ToBool(false);
        result_12 = Convert.ToString("01");
        result_13 = Convert.ToString("00");
        result_14 = AsHelper.ToInt(1);
        result_15 = AsHelper.ToInt(0);
        result_16 = Convert.ToString("NA");
        result_17 = AsHelper.ToDouble(3.141592);
        result_18 = AsHelper.ToInt(2);
        result_19 = Convert.ToString("01");
        result_20 = Convert.ToString("02");
        result_21 = Convert.ToString("01");
        result_22 = Convert.ToString("02");
        result_23 = Convert.ToString("01");
        result_24 = Convert.ToString("03");
        result_25 = Convert.ToString("01");
        result_26 = Convert.ToString("12");
        result_27 = Convert.ToString("T10");
        result_28 = Convert.ToString("T10RPB");
        result_29 = Convert.ToString("T15");
        result_30 = Convert.ToString("T20");
        result_31 = Convert.ToString("T30");
        result_32 = Convert.ToString("01");
        result_33 = Convert.ToString("02");
        result_34 = Convert.ToString("03");
        result_35 = Convert.ToString("01");
        result_36 = Convert.ToString("03");
        result_37 = Convert.ToString("02");
        result_38 = Convert.ToString("04");
        result_39 = Convert.ToString("37");
        result_40 = Convert.ToString("01");
        result_41 = Convert.ToString("35");
        result_42 = Convert.ToString("20");
        result_43 = Convert.ToString("07");
        result_44 = Convert.ToString("00");
        result_45 = Convert.ToString("01");
        result_46 = Convert.ToString("02");
        result_47 = Convert.ToString("01");
        result_48 = Convert.ToString("02");
        result_49 = Convert.ToString("00");
        result_50 = Convert.ToString("11");
        result_51 = Convert.ToString("10");
        result_52 = Convert.ToString("79");
        result_53 = Convert.ToString("01");
        result_54 = Convert.ToString("04");
        result_55 = Convert.ToString("71");
        result_56 = Convert.ToString("34");
        result_57 = Convert.ToString("01");
        result_58 = Convert.ToString("02");
        result_59 = Convert.ToString("03");
        result_60 = Convert.ToString("04");
        result_61 = Convert.ToString("01");
        result_62 = Convert.ToString("02");
        result_63 = Convert.ToString("34");
        result_64 = Convert.ToString("300");
        result_65 = Convert.ToString("341");
        result_66 = Convert.ToString("301");
        result_67 = Convert.ToString("340");
        result_68 = Convert.ToString("701");
        result_69 = Convert.ToString("700");
        result_70 = Convert.ToString("3401");
        result_71 = Convert.ToString("3402");
        result_72 = Convert.ToString("3403");
        result_73 = Convert.ToString("131");
        result_74 = Convert.ToString("137");
        result_75 = Convert.ToString("520");
        result_76 = Convert.ToString("530");
        result_77 = Convert.ToString("700");
        result_78 = Convert.ToString("701");
        result_79 = Convert.ToString("01");
        result_80 = Convert.ToString("02");
        result_81 = Convert.ToString("01");
        result_82 = Convert.ToString("02");
        result_83 = Convert.ToString("03");
        result_84 = Convert.ToString("01");
        result_85 = Convert.ToString("02");
        result_86 = Convert.ToString("01");
        result_87 = Convert.ToString("02");
        result_88 = Convert.ToString("03");
        result_89 = Convert.ToString("04");
        result_90 = Convert.ToString("05");
        result_91 = Convert.ToString("01");
        result_92 = Convert.ToString("02");
        result_93 = Convert.ToString("03");
        result_94 = Convert.ToString("04");
        result_95 = Convert.ToString("22");
        result_96 = Convert.ToString("34");
        result_97 = Convert.ToString("75");
        result_98 = Convert.ToString("76");
        result_99 = Convert.ToString("77");
        result_100 = Convert.ToString("78");
        result_101 = Convert.ToString("08");
        result_102 = Convert.ToString("80");
        result_103 = Convert.ToString("01");
        result_104 = Convert.ToString("02");
        result_107 = AsHelper.ToInt(3);
        result_108 = AsHelper.ToInt(1);
        result_109 = AsHelper.ToInt(2);
        result_111 = new List<int?>(AsHelper.ToInt(0));
        result_111.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
        // The cast requires the stored value to be a List<int?>; any other type throws
        // InvalidCastException here, before the flag is read.
        result_111 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey");
        // The flag is converted to int through the helper, so a stored 1 of another numeric type
        // still matches result_14 in the comparison below.
        result_110 = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
        // A flag of anything other than 1 skips the resize and the increment, but the list is
        // still written back unchanged under its key.
        if (result_110 == result_14)
        {
            // Resize replaces the reference passed by ref, so after this line result_111 may be a
            // different list from the one stored in the dictionary until the write-back below.
            AsHelper.Resize(ref result_111, AsHelper.GetMinLength(result_111));
            for (int i = 0; i < result_111.Count; i++)
            {
                // Reading .Value throws InvalidOperationException when an entry is null, so every
                // entry that survives the resize must hold a number. Example: with the flag at 1,
                // a list holding [0, 4, 9] after the resize becomes [1, 5, 10].
                result_111[i] = result_111[i].Value + result_2;
            }
        }
        // Storing the list again under its key makes sure the dictionary holds the resized list,
        // since Resize can hand back a new instance.
        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_FUND_Duration_ArrayKey", result_111);
        result_113 = new List<int?>(AsHelper.ToInt(0));
        result_113.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
        // The UL pass repeats the FUND pass step for step on the "ETP_UL_Duration_ArrayKey" list,
        // with the same cast rule.
        result_113 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_UL_Duration_ArrayKey");
        // The FUND flag is read again here, not a UL-specific one, so this list changes exactly
        // when the FUND list does.
        result_112 = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
        if (result_112 == result_14)
        {
            // As in the FUND pass, the resized list may be a new instance, and only the write-back
            // below puts it in the dictionary.
            AsHelper.Resize(ref result_113, AsHelper.GetMinLength(result_113));
            for (int i = 0; i < result_113.Count; i++)
            {
                // Each entry is read through .Value, so a null entry throws here and the TERM list
                // is then left untouched.
                result_113[i] = result_113[i].Value + result_2;
            }
        }
        // The UL list goes back under its own key before the TERM pass starts.
        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_UL_Duration_ArrayKey", result_113);
        result_115 = new List<int?>(AsHelper.ToInt(0));
        result_115.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
        // The TERM pass reads the "ETP_TERM_Duration_ArrayKey" list with the same cast rule as the
        // two passes before it.
        result_115 = (List<int?>)AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey");
        // Again the FUND flag is read, so all three lists are incremented together or none of them
        // are.
        result_114 = AsHelper.ToInt(AsHelper.ItemAtIndex(ETPsDataCollection, "ETP_FUND_ActiveKey"));
        if (result_114 == result_14)
        {
            // Resizing through the helper follows the same rule here as in the two earlier passes.
            AsHelper.Resize(ref result_115, AsHelper.GetMinLength(result_115));
            for (int i = 0; i < result_115.Count; i++)
            {
                // The same +1 is applied to each TERM entry; an entry near int.MaxValue would
                // wrap, since the addition is unchecked by default.
                result_115[i] = result_115[i].Value + result_2;
            }
        }
        // The TERM write-back is the last change made to the dictionary before it is returned.
        AsHelper.CollectionSetValue(ETPsDataCollection, "ETP_TERM_Duration_ArrayKey", result_115);
        {
            // The returned dictionary is the caller's own object, so callers may use either the
            // argument or the return value.
            return ETPsDataCollection;
        }

        }
    }
}
