/*
 * Computes one policy value for a single illustration month from entries in a scenario dictionary,
 * and writes it back into that same dictionary under PolicyCDAKey. Execute reads the month, loans,
 * ACB, fund value, face amount and segment data, and totals the face amounts of term segments
 * whose status code is "01". It then picks a formula by the death benefit option stored for that
 * month. Each formula takes a benefit base, adds the term total, and subtracts loans and the ACB
 * floored at zero; an option code it does not recognize leaves the result at zero. The inputs used
 * are also saved in a nested dictionary under DEBUG_CDACollection, and every lookup and conversion
 * goes through a helper resolved from the Ninject kernel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Stateless apart from the shared helper field, so Execute can be called once per month and
    /// per scenario, with all data passed in and out through the dictionary.
    /// </summary>
    public static class Function_ULIllustrationCalcPolicyCDA
    {
        /// <summary>
        /// Mutates ScenarioDataCollection in place and returns that same instance rather than a
        /// copy, so a caller's reference sees the new PolicyCDAKey and DEBUG_CDACollection entries
        /// either way.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, Dictionary<string, Object> ScenarioDataCollection)
        {
            Double ValueFor999999999999999 = AsHelper.ToDouble(999999999999L);
            int ValueFor1 = AsHelper.ToInt(1);
            Double ValueFor100 = AsHelper.ToDouble(1);
            Double ValueFor00 = AsHelper.ToDouble(0);
            int ValueFor0 = AsHelper.ToInt(0);
            int ValueForMinus1 = AsHelper.ToInt(-1);
            Double ValueForMinus100 = AsHelper.ToDouble(-1.0);
            String ValueForCHECKED = Convert.ToString("CHECKED");
            String ValueForUNCHECKED = Convert.ToString("UNCHECKED");
            bool ValueForTrue = AsHelper.ToBool(true);
            bool ValueForFalse = AsHelper.ToBool(false);
            String ValueForExecStep01 = Convert.ToString("01");
            String ValueForExecStep00 = Convert.ToString("00");
            int ValueFor11 = AsHelper.ToInt(1);
            int ValueFor00_01 = AsHelper.ToInt(0);
            String ValueForNA = Convert.ToString("NA");
            Double ValueForN3141592 = AsHelper.ToDouble(3.141592);
            int ValueFor2 = AsHelper.ToInt(2);
            String ValueFor010011 = Convert.ToString("01");
            String ValueFor010012 = Convert.ToString("02");
            String ValueFor0100 = Convert.ToString("01");
            String ValueFor0101 = Convert.ToString("02");
            String ValueFor01001 = Convert.ToString("01");
            String ValueFor01002 = Convert.ToString("03");
            String ValueFor011 = Convert.ToString("01");
            String ValueFor0111 = Convert.ToString("12");
            String ValueFor0112 = Convert.ToString("T10");
            String ValueFor0112_01 = Convert.ToString("T10RPB");
            String ValueFor0112_02 = Convert.ToString("T15");
            String ValueFor0112_03 = Convert.ToString("T20");
            String ValueFor0112_04 = Convert.ToString("T30");
            String ValueFor0113 = Convert.ToString("01");
            String ValueFor0113_01 = Convert.ToString("02");
            String ValueFor0113_02 = Convert.ToString("03");
            String ValueFor0114 = Convert.ToString("01");
            String ValueFor0114_01 = Convert.ToString("03");
            String ValueFor0114_02 = Convert.ToString("02");
            String ValueFor0114_03 = Convert.ToString("04");
            String ValueFor0114_04 = Convert.ToString("37");
            String ValueFor0115 = Convert.ToString("01");
            String ValueFor0116 = Convert.ToString("35");
            String ValueFor0117 = Convert.ToString("20");
            String ValueFor0118 = Convert.ToString("07");
            String ValueFor02 = Convert.ToString("00");
            String ValueFor011101 = Convert.ToString("01");
            String ValueFor011102 = Convert.ToString("02");
            String ValueFor0111010 = Convert.ToString("01");
            String ValueFor0111011 = Convert.ToString("02");
            String ValueFor0101_01 = Convert.ToString("00");
            String ValueFor011102_01 = Convert.ToString("11");
            String ValueFor011102_02 = Convert.ToString("10");
            String ValueFor011102_03 = Convert.ToString("79");
            String ValueFor011103 = Convert.ToString("01");
            String ValueFor011104 = Convert.ToString("04");
            String ValueFor011105 = Convert.ToString("71");
            String ValueFor011106 = Convert.ToString("34");
            String ValueFor0111070 = Convert.ToString("01");
            String ValueFor0111071 = Convert.ToString("02");
            String ValueFor0111072 = Convert.ToString("03");
            String ValueFor0111073 = Convert.ToString("04");
            String ValueFor0111074 = Convert.ToString("01");
            String ValueFor0111075 = Convert.ToString("02");
            String ValueFor011107 = Convert.ToString("34");
            String ValueFor010013 = Convert.ToString("300");
            String ValueFor010014 = Convert.ToString("341");
            String ValueFor010015 = Convert.ToString("301");
            String ValueFor010016 = Convert.ToString("340");
            String ValueFor010017 = Convert.ToString("701");
            String ValueFor010018 = Convert.ToString("700");
            String ValueFor010019 = Convert.ToString("3401");
            String ValueFor0100190 = Convert.ToString("3402");
            String ValueFor0100191 = Convert.ToString("3403");
            String ValueFor010019_01 = Convert.ToString("131");
            String ValueFor0100191_01 = Convert.ToString("137");
            String ValueFor01001910 = Convert.ToString("520");
            String ValueFor010019_10 = Convert.ToString("530");
            String ValueFor010019_11 = Convert.ToString("700");
            String ValueFor010019_12 = Convert.ToString("701");
            String ValueFor010020 = Convert.ToString("01");
            String ValueFor0101000201 = Convert.ToString("02");
            String ValueFor010101000201 = Convert.ToString("01");
            String ValueFor01010100021 = Convert.ToString("02");
            String ValueFor010101000201_01 = Convert.ToString("03");
            String ValueFor01011 = Convert.ToString("01");
            String ValueFor010111 = Convert.ToString("02");
            String ValueFor0100201 = Convert.ToString("01");
            String ValueFor0100211 = Convert.ToString("02");
            String ValueFor0100201_01 = Convert.ToString("03");
            String ValueFor0100201_02 = Convert.ToString("04");
            String ValueFor0100201_03 = Convert.ToString("05");
            String ValueFor01002011 = Convert.ToString("01");
            String ValueFor010020111 = Convert.ToString("02");
            String ValueFor010020112 = Convert.ToString("03");
            String ValueFor010020113 = Convert.ToString("04");
            String ValueFor010020114 = Convert.ToString("22");
            String ValueFor0100201_04 = Convert.ToString("34");
            String ValueFor0100201_05 = Convert.ToString("75");
            String ValueFor0100201_06 = Convert.ToString("76");
            String ValueFor0100201_07 = Convert.ToString("77");
            String ValueFor0100201_08 = Convert.ToString("78");
            String ValueFor010021 = Convert.ToString("08");
            String ValueFor010022 = Convert.ToString("80");
            String ValueFor0100221 = Convert.ToString("01");
            String ValueFor0100221_01 = Convert.ToString("02");
            int ValueFor3 = AsHelper.ToInt(3);
            int ValueFor1_01 = AsHelper.ToInt(1);
            int ValueFor2_01 = AsHelper.ToInt(2);
            // The illustration month is 1-based; it is turned into a 0-based index for the
            // per-month input arrays below, so month 1 reads element 0.
            int localVariable0018 = AsHelper.ToInt((AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationMonthKey")));
            int localVariable0019 = localVariable0018 - ValueFor1_01;
            Double localVariable0020 = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "OutstandingLoansKey")));
            Double localVariable0021 = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "PolicyACBKey")));
            // The ACB is floored at zero before it is subtracted in every formula, so a negative
            // ACB such as -5000 becomes 0 and never raises the result.
            Double localVariable0022 = AsHelper.MaxOf(ValueFor00, localVariable0021);
            Double localVariable0023 = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueKey")));
            Dictionary<string, Object> localVariable0024 = (Dictionary<string, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "SegmentsDataCollectionKey"));
            Double localVariable0027 = AsHelper.ToDouble((AsHelper.ItemAtIndex(ScenarioDataCollection, "FaceAmountULKey")));
            // Running total of in-force term face amounts; it stays 0 when the term segment GUID
            // list is empty.
            Double localVariable0028 = ValueFor00;
            List<String> localVariable0035 = new List<String>(AsHelper.ToInt(0));
            localVariable0035.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            // Term segment GUIDs are the keys into the flat segments dictionary, where each
            // segment's fields are stored as "<FieldName>_<GUID>".
            List<String> localVariable0036 = (List<string>) (AsHelper.ItemAtIndex(localVariable0024, "TermSegmentsGUIDArrayKey"));
            int localVariable0037 = localVariable0036.Count;
            for (int localVariable0038 = 0; localVariable0038 < localVariable0037; ++localVariable0038)
            {
                int localVariable0039 = localVariable0038;
                String localVariable0040 = Convert.ToString(AsHelper.ItemAtIndex(localVariable0036, localVariable0039));
                // Builds the per-segment status key; only segments whose status code equals "01"
                // add their SegmentAmount to the term total, and all other codes are skipped.
                String localVariable0041 = "" + "SegmentStatusCode_" + "" + localVariable0040 + "";
                String localVariable0042 = Convert.ToString(AsHelper.ItemAtIndex(localVariable0024, localVariable0041 + ""));
                if (localVariable0042 == ValueFor0111070)
                {
                    String localVariable0043 = "" + "SegmentAmount_" + "" + localVariable0040 + "";
                    Double localVariable0044 = AsHelper.ToDouble((AsHelper.ItemAtIndex(localVariable0024, localVariable0043 + "")));
                    localVariable0028 += localVariable0044;
                }
            }
            // Stays 0 when the month's death benefit option matches none of the branches below,
            // and 0 is then what gets stored.
            Double localVariable0054 = ValueFor00;
            Dictionary<string, Object> localVariable0055 = (Dictionary<string, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "InputArraysCollectionKey"));
            List<String> localVariable0056 = new List<String>(AsHelper.ToInt(0));
            localVariable0056.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
            List<String> localVariable0057 = (List<string>) (AsHelper.ItemAtIndex(localVariable0055, "DeathBenefitOptionArrayKey"));
            // The death benefit option can change by month, so it is read at this month's index
            // rather than taken as a single policy-level value.
            String localVariable0058 = Convert.ToString(AsHelper.ItemAtIndex(localVariable0057, localVariable0019));
            // Option "05" adds the fund value on top of the face amount, e.g. face 100000 + fund
            // 20000 + term 0 - loans 5000 - ACB 15000 = 100000.
            if (localVariable0058 == ValueFor0100201_03)
            {
                localVariable0054 = localVariable0027 + localVariable0023 + localVariable0028 - localVariable0020 - localVariable0022;
            }
            // Options "01", "02" and "03" share one formula that uses the larger of face amount
            // and fund value. For example, face 100000 and fund 120000 give a base of 120000;
            // adding term 50000 and subtracting loans 10000 and ACB 30000 gives 130000. The option
            // is a single string, so at most one of these branches can match.
            if (localVariable0058 == ValueFor0100211 || localVariable0058 == ValueFor0100201 || localVariable0058 == ValueFor0100201_01)
            {
                Double localVariable0061 = AsHelper.MaxOf(localVariable0027, localVariable0023);
                localVariable0054 = localVariable0061 + localVariable0028 - localVariable0020 - localVariable0022;
            }
            // Option "04" builds a capped base from the issue-time face amounts of the base
            // segments plus their exempt layers, instead of using the current face amount.
            if (localVariable0058 == ValueFor0100201_02)
            {
                Double localVariable0063 = ValueFor00;
                Double localVariable0064 = ValueFor00;
                List<String> localVariable0065 = new List<String>(AsHelper.ToInt(0));
                localVariable0065.AddRange(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0)));
                // Base segments are keyed the same way as term segments: each GUID picks out that
                // segment's IssueFaceAmount and ExemptLayersFaceAmountArray entries.
                List<String> localVariable0066 = (List<string>) (AsHelper.ItemAtIndex(localVariable0024, "BaseSegmentsGUIDArrayKey"));
                int localVariable0067 = localVariable0066.Count;
                for (int localVariable0068 = 0; localVariable0068 < localVariable0067; ++localVariable0068)
                {
                    int localVariable0069 = localVariable0068;
                    String localVariable0070 = Convert.ToString(AsHelper.ItemAtIndex(localVariable0066, localVariable0069));
                    String localVariable0071 = "" + "IssueFaceAmount_" + "" + localVariable0070 + "";
                    Double localVariable0072 = AsHelper.ToDouble((AsHelper.ItemAtIndex(localVariable0024, localVariable0071 + "")));
                    localVariable0063 += localVariable0072;
                    String localVariable0073 = "" + "ExemptLayersFaceAmountArray_" + "" + localVariable0070 + "";
                    List<Double?> localVariable0074 = new List<Double?>(AsHelper.ToInt(0));
                    localVariable0074.AddRange(Enumerable.Repeat(new Double?(ValueFor00), AsHelper.ToInt(0)));
                    List<Double?> localVariable0075 = (List<Double?>) (AsHelper.ItemAtIndex(localVariable0024, localVariable0073 + ""));
                    // LINQ Sum over nullable doubles skips null entries and returns 0 for an empty
                    // list, so a segment without exempt layers adds nothing.
                    Double localVariable0076 = (double) localVariable0075.Sum();
                    localVariable0064 += localVariable0076;
                }
                // The uncapped base is issue face plus exempt layers plus the floored ACB. The ACB
                // is subtracted again in the final formula, so on this side of the cap it cancels
                // out.
                Double localVariable0079 = localVariable0063 + localVariable0064 + localVariable0022;
                Dictionary<string, Object> localVariable0080 = (Dictionary<string, Object>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "ULProductCalculationRulesMapKey"));
                Double localVariable0081 = AsHelper.ToDouble((AsHelper.ItemAtIndex(localVariable0080, "EnhancementFactorFromMap")));
                Double localVariable0083 = AsHelper.ToDouble((AsHelper.ItemAtIndex(localVariable0024, "IssueTotalFaceAmountULKey")));
                // The cap is the product rule's enhancement factor applied to the total issue face
                // amount, e.g. factor 1.2 times 100000 gives 120000.
                Double localVariable0084 = localVariable0081 * localVariable0083;
                // The base is the smaller of the cap and the uncapped total, then raised to at
                // least the fund value. For example, issue face 100000 plus exempt 20000 plus ACB
                // 30000 gives 150000, which the cap cuts to 120000. A fund of 90000 leaves it at
                // 120000, and with no term, no loans and ACB 30000 the result is 90000.
                Double localVariable0089 = AsHelper.MinOf(localVariable0084, localVariable0079);
                Double localVariable0090 = AsHelper.MaxOf(localVariable0089, localVariable0023);
                localVariable0054 = localVariable0090 + localVariable0028 - localVariable0020 - localVariable0022;
            }
            // Stored before the debug entries are written; callers look the result up by this key
            // rather than using a return value.
            AsHelper.CollectionSetValue(ScenarioDataCollection, "PolicyCDAKey", localVariable0054);
            // Records the inputs shared by all formulas, with the ACB in its floored form, so a
            // stored result can be traced back to its parts. CollectionSetValue's return values
            // are assigned but not read again, since every call writes into this one dictionary.
            Dictionary<string, Object> localVariable0099 = new Dictionary<string, Object>();
            Dictionary<string, Object> localVariable0100 = AsHelper.CollectionSetValue(localVariable0099, "FaceAmountUL", localVariable0027);
            Dictionary<string, Object> localVariable0103 = AsHelper.CollectionSetValue(localVariable0099, "FundValue", localVariable0023);
            Dictionary<string, Object> localVariable0106 = AsHelper.CollectionSetValue(localVariable0099, "TotalTermFaceAmount", localVariable0028);
            Dictionary<string, Object> localVariable0108 = AsHelper.CollectionSetValue(localVariable0099, "OutstandingLoans", localVariable0020);
            Dictionary<string, Object> localVariable0110 = AsHelper.CollectionSetValue(localVariable0099, "CappedPolicyACB", localVariable0022);
            AsHelper.CollectionSetValue(ScenarioDataCollection, "DEBUG_CDACollection", localVariable0099);
            
            // Returns the dictionary that was passed in, now holding both PolicyCDAKey and
            // DEBUG_CDACollection.
            return ScenarioDataCollection;
        }

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized and shared by every
        /// call to Execute. All item lookups, numeric conversions and min/max steps above go
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    }
}
