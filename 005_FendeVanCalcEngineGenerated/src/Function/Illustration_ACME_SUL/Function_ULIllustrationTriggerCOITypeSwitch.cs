/*
 * Switches a segment to its alternate COI setup when the per-month switch array holds a code other
 * than "NA" for the given month. The live segment entries are the short name, the calculation
 * rules map, the COI rate array, the juvenile COI rate array and the issue NPR rate array. Each
 * one is overwritten with the value stored under the matching COITypeSwitch key. Every key is a
 * fixed prefix joined to SegmentGUID, so only that segment's entries are read or written. For
 * "NA", the segment data is returned untouched.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    public static class Function_ULIllustrationTriggerCOITypeSwitch
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// IllustrationMonth indexes the month-by-month switch array. SegmentsDataCollection is
        /// updated through CollectionSetValue and then returned, so callers can use either
        /// reference.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> InputArraysCollection, int IllustrationMonth)
        {
            // Local constants in the same form as the scenario function. Only IL7 ("NA") is used
            // here, as the no-switch marker.
            double ALLONE = AsHelper.ToDouble(999999999999L);
            int ALLTWO = AsHelper.ToInt(1);
            double ALLTWODouble = AsHelper.ToDouble(1);
            double ALLTHREE = AsHelper.ToDouble(0);
            int ALLTHREEInt = AsHelper.ToInt(0);
            int ALLFOURInt = AsHelper.ToInt(-1);
            double ALLFOURDouble = AsHelper.ToDouble(-1);
            string IL = Convert.ToString("CHECKED");
            string IL0 = Convert.ToString("UNCHECKED");
            bool IL1 = AsHelper.ToBool(true);
            bool IL2 = AsHelper.ToBool(false);
            string IL3 = Convert.ToString("01");
            string IL4 = Convert.ToString("00");
            int IL5 = AsHelper.ToInt(1);
            int IL6 = AsHelper.ToInt(0);
            string IL7 = Convert.ToString("NA");
            double IL8 = AsHelper.ToDouble(3.141592);
            int IL9 = AsHelper.ToInt(2);
            string IN = Convert.ToString("01");
            string IN0 = Convert.ToString("02");
            string IN1 = Convert.ToString("01");
            string IN2 = Convert.ToString("02");
            string IN3 = Convert.ToString("01");
            string IN4 = Convert.ToString("03");
            string IN5 = Convert.ToString("01");
            string IN6 = Convert.ToString("12");
            string IN7 = Convert.ToString("T10");
            string IN8 = Convert.ToString("T10RPB");
            string IN9 = Convert.ToString("T15");
            string IO = Convert.ToString("T20");
            string IO0 = Convert.ToString("T30");
            string IO1 = Convert.ToString("01");
            string IO2 = Convert.ToString("02");
            string IO3 = Convert.ToString("03");
            string IO4 = Convert.ToString("01");
            string IO5 = Convert.ToString("03");
            string IO6 = Convert.ToString("02");
            string IO7 = Convert.ToString("04");
            string IO8 = Convert.ToString("37");
            string IO9 = Convert.ToString("01");
            string IP = Convert.ToString("35");
            string IP0 = Convert.ToString("20");
            string IP1 = Convert.ToString("07");
            string IP2 = Convert.ToString("00");
            string IP3 = Convert.ToString("01");
            string IP4 = Convert.ToString("02");
            string IP5 = Convert.ToString("01");
            string IP6 = Convert.ToString("02");
            string IP7 = Convert.ToString("00");
            string IP8 = Convert.ToString("11");
            string IP9 = Convert.ToString("10");
            string IQ = Convert.ToString("79");
            string IQ0 = Convert.ToString("01");
            string IQ1 = Convert.ToString("04");
            string IQ2 = Convert.ToString("71");
            string IQ3 = Convert.ToString("34");
            string IQ4 = Convert.ToString("01");
            string IQ5 = Convert.ToString("02");
            string IQ6 = Convert.ToString("03");
            string IQ7 = Convert.ToString("04");
            string IQ8 = Convert.ToString("01");
            string IQ9 = Convert.ToString("02");
            string IR = Convert.ToString("34");
            string IR0 = Convert.ToString("300");
            string IR1 = Convert.ToString("341");
            string IR2 = Convert.ToString("301");
            string IR3 = Convert.ToString("340");
            string IR4 = Convert.ToString("701");
            string IR5 = Convert.ToString("700");
            string IR6 = Convert.ToString("3401");
            string IR7 = Convert.ToString("3402");
            string IR8 = Convert.ToString("3403");
            string IR9 = Convert.ToString("131");
            string IS = Convert.ToString("137");
            string IS0 = Convert.ToString("520");
            string IS1 = Convert.ToString("530");
            string IS2 = Convert.ToString("700");
            string IS3 = Convert.ToString("701");
            string IS4 = Convert.ToString("01");
            string IS5 = Convert.ToString("02");
            string IS6 = Convert.ToString("01");
            string IS7 = Convert.ToString("02");
            string IS8 = Convert.ToString("03");
            string IS9 = Convert.ToString("01");
            string IT = Convert.ToString("02");
            string IT0 = Convert.ToString("01");
            string IT1 = Convert.ToString("02");
            string IT2 = Convert.ToString("03");
            string IT3 = Convert.ToString("04");
            string IT4 = Convert.ToString("05");
            string IT5 = Convert.ToString("01");
            string IT6 = Convert.ToString("02");
            string IT7 = Convert.ToString("03");
            string IT8 = Convert.ToString("04");
            string IT9 = Convert.ToString("22");
            string IU = Convert.ToString("34");
            string IU0 = Convert.ToString("75");
            string IU1 = Convert.ToString("76");
            string IU2 = Convert.ToString("77");
            string IU3 = Convert.ToString("78");
            string IU4 = Convert.ToString("08");
            string IU5 = Convert.ToString("80");
            string IU6 = Convert.ToString("01");
            string IU7 = Convert.ToString("02");
            int IU8 = AsHelper.ToInt(3);
            int IU9 = AsHelper.ToInt(1);
            int IV = AsHelper.ToInt(2);
            // For SegmentGUID "A1" the switch array key is "COITypeSwitchArray_A1". It is read
            // from InputArraysCollection, not from the segment data.
            string COITypeSwitchKeyName = "COITypeSwitchArray_" + SegmentGUID;
            List<string> COITypeSwitchArray = new List<string>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(Convert.ToString(""), AsHelper.ToInt(0))).ToList();
            // The empty list made above is discarded and replaced by the stored list. The direct
            // cast throws InvalidCastException if the stored value is some other type.
            COITypeSwitchArray = (List<string>)AsHelper.ItemAtIndex(InputArraysCollection, COITypeSwitchKeyName);
            // The code at the given month is converted to a string, and only its inequality with
            // "NA" is tested. Any other value triggers the same full switch.
            string COITypeSwitchSegmentTypeCode = Convert.ToString(AsHelper.ItemAtIndex(COITypeSwitchArray, IllustrationMonth));
            // The switch may fire in any month whose entry is not "NA". Nothing here records that
            // a switch already happened, so repeated non-"NA" months write the same switch values
            // again.
            if (COITypeSwitchSegmentTypeCode != IL7)
            {
                // The short name is read from the segment data under the switch prefix and written
                // to the live "SegmentShortName_" key for the same segment.
                string COITypeSwitchSegmentShortNameKeyName = "COITypeSwitchSegmentShortName_" + SegmentGUID;
                string COITypeSwitchSegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchSegmentShortNameKeyName));
                string SegmentShortNameKeyName = "SegmentShortName_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentShortNameKeyName, COITypeSwitchSegmentShortName);
                string COITypeSwitchULSegmentCalculationRulesMapKeyName = "COITypeSwitchULSegmentCalculationRulesMap_" + SegmentGUID;
                // The switch rules map is read with a direct cast to Dictionary<string, object>,
                // which throws if the stored value has any other type.
                Dictionary<string, object> COITypeSwitchULSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchULSegmentCalculationRulesMapKeyName);
                string ULSegmentCalculationRulesMapKeyName = "ULSegmentCalculationRulesMap_" + SegmentGUID;
                // The live rules map key now holds the switch map, so later calculations that read
                // "ULSegmentCalculationRulesMap_" for this segment receive the switched rules.
                AsHelper.CollectionSetValue(SegmentsDataCollection, ULSegmentCalculationRulesMapKeyName, COITypeSwitchULSegmentCalculationRulesMap);
                string COITypeSwitchCOIRateArrayKeyName = "COITypeSwitchCOIRateArray_" + SegmentGUID;
                List<double?> COITypeSwitchCOIRateArray = new List<double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))).ToList();
                // The COI rate array is replaced in the same way: read from the switch key, cast
                // to List<double?>, and written under the live "COIRateArray_" key.
                COITypeSwitchCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchCOIRateArrayKeyName);
                string COIRateArrayKeyName = "COIRateArray_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, COIRateArrayKeyName, COITypeSwitchCOIRateArray);
                string COITypeSwitchJuvenileCOIRateArrayKeyName = "COITypeSwitchJuvenileCOIRateArray_" + SegmentGUID;
                List<double?> COITypeSwitchJuvenileCOIRateArray = new List<double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))).ToList();
                // The juvenile COI rate array follows the same read, cast and write pattern under
                // the "JuvenileCOIRateArray_" key.
                COITypeSwitchJuvenileCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchJuvenileCOIRateArrayKeyName);
                string JuvenileCOIRateArrayKeyName = "JuvenileCOIRateArray_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, JuvenileCOIRateArrayKeyName, COITypeSwitchJuvenileCOIRateArray);
                string COITypeSwitchNPRRateArrayKeyName = "COITypeSwitchNPRRateArray_" + SegmentGUID;
                List<double?> COITypeSwitchNPRRateArray = new List<double?>(AsHelper.ToInt(0)).Concat(Enumerable.Repeat(new double?(0), AsHelper.ToInt(0))).ToList();
                // The switch NPR rate array is written to the "IssueNPRRateArray_" key, so the
                // issue NPR rates for this segment become the switch rates.
                COITypeSwitchNPRRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, COITypeSwitchNPRRateArrayKeyName);
                string IssueNPRRateArrayKeyName = "IssueNPRRateArray_" + SegmentGUID;
                AsHelper.CollectionSetValue(SegmentsDataCollection, IssueNPRRateArrayKeyName, COITypeSwitchNPRRateArray);
            }
            // The same dictionary that was passed in is returned, whether or not the switch fired.
            return SegmentsDataCollection;
        }
    }
}
