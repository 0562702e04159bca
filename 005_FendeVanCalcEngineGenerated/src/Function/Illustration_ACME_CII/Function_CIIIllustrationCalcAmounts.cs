/*
 * Computes per-year return-of-premium amounts for an illustration from year counts, segment
 * settings and premium arrays, and writes them back into the premium collection. Execute reads its
 * inputs from the three dictionaries through the shared AsHelper. It then walks each illustrated
 * year, keeping a running total of total premium minus LTCCO premium. The ROPD trigger copies that
 * total into one array, while the ROPC trigger and duration decide in which years the total, or a
 * rounded share of it, lands in the ROPC amount array. Both arrays are resized and truncated, then
 * stored under their keys along with the first payout year, and the premium dictionary is
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    public static class Function_CIIIllustrationCalcAmounts
    {
        /// <summary>
        /// Resolved once from the Ninject kernel during static initialization, so every Execute
        /// call shares the same helper.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Mutates PremiumsDataCollection in place and returns that same object, so the caller's
        /// dictionary gains the output keys whether or not it uses the return value. No value is
        /// written to the other two dictionaries here.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx,
         Dictionary<string, object> IllustrationInputDataCollection,
         Dictionary<string, object> SegmentsDataCollection,
         Dictionary<string, object> PremiumsDataCollection)
        {
            //SET
            var OneValue = 1;
            var ZeroValue = 0.0; // Default Value
            var IntZeroValue = 0; // Default Value
            var IntNegativeOneValue = -1;
            //ENDSET
            //REQUIRED

            int yearsIllustratedRequired = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey")); // static collectitemvaluesyearstoillustratekey

            // A negative year count makes the List capacity constructor throw
            // ArgumentOutOfRangeException. Zero leaves every per-year list empty and skips the
            // main loop.
            List<int?> baseCOITriggerArrayRequired = new List<int?>(AsHelper.ToInt(yearsIllustratedRequired));
            baseCOITriggerArrayRequired.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(yearsIllustratedRequired)));
            // The zero-filled list is replaced by the one stored in the segments collection. The
            // explicit cast throws InvalidCastException if the stored object is of another type.
            baseCOITriggerArrayRequired = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseCOITriggerArrayKey"); // static collectitemvaluesbasecoitriggerarray

            List<double?> fullYear_LTCCOPremiumArrayRequired = new List<double?>(AsHelper.ToInt(0));
            fullYear_LTCCOPremiumArrayRequired.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(0)));
            // Replaced by the stored premium array. The loop below reads it at indexes 0 to
            // yearsIllustratedRequired minus 1.
            fullYear_LTCCOPremiumArrayRequired = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearLTCCOPremiumArrayKey"); // static collectitemvaluesfullyearltccopremiumarray

            List<double?> fullYear_TotalPremiumArrayRequired = new List<double?>(AsHelper.ToInt(0));
            fullYear_TotalPremiumArrayRequired.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(0)));
            fullYear_TotalPremiumArrayRequired = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "FullYearTotalPremiumArrayKey"); // static collectitemvaluesfullyeartotalpremiumarray

            int baseSegmentEffIssueAgeRequired = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentEffIssueAgeKey")); // static collectitemvaluesbasesegmenteffissueage

            // Stays -1 unless a duration-40 payout year is reached in the loop, and is stored
            // as-is under ROPC40FirstPayoutKey.
            int fullYear_ROPC40FirstPayoutRequired = IntNegativeOneValue; // Commom_SetContractAmount

            int rOPCTriggerRequired = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCTriggerKey")); // static collectitemvaluesropctrigger


            int rOPDTriggerRequired = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPDTriggerKey")); // static collectitemvaluesropdtrigger


            // Duration is only read when the ROPC trigger is 1. Every branch that compares it sits
            // inside that same trigger check, so the default 0 is never compared.
            int rOPCDurationRequired = IntZeroValue; // Commom_SetContractAmount

            if (rOPCTriggerRequired == OneValue)
            {
                rOPCDurationRequired = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "ROPCDurationKey")); // static collectitemvaluesropcduration
            };

            // All three result lists start with one zero per illustrated year, so the loop can
            // assign by index without growing them, and years no branch touches keep 0.
            List<double?> fullYear_ROPCValueRequired = new List<double?>(AsHelper.ToInt(yearsIllustratedRequired));
            fullYear_ROPCValueRequired.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(yearsIllustratedRequired)));
            List<double?> fullYear_ROPDValueRequired = new List<double?>(AsHelper.ToInt(yearsIllustratedRequired));
            fullYear_ROPDValueRequired.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(yearsIllustratedRequired)));
            List<double?> fullYear_ROPCAmountRequired = new List<double?>(AsHelper.ToInt(yearsIllustratedRequired));
            fullYear_ROPCAmountRequired.AddRange(Enumerable.Repeat<double?>(ZeroValue, AsHelper.ToInt(yearsIllustratedRequired)));
            //ENDREQUIRED
            //PLACE


            var cOIOfZeroVolume = ZeroValue; // Commom_SetContractAmount

            int fullYear_Y_IrIndxRequired = IntZeroValue; // Commom_SetContractAmount

            for (var variablei = IntZeroValue; variablei < yearsIllustratedRequired; variablei++)
            {
                fullYear_Y_IrIndxRequired = variablei;
                // Attained age for year i. Issue age 35 gives 36 in the first year (i = 0) and 65
                // in policy year 30.
                double coiMortalityAgeRequired = baseSegmentEffIssueAgeRequired + OneValue + fullYear_Y_IrIndxRequired;
                int policyYearNumberRequired = fullYear_Y_IrIndxRequired + OneValue;
                double totalPremiumIndexVarRequired = AsHelper.ToDouble(AsHelper.ItemAtIndex(fullYear_TotalPremiumArrayRequired, fullYear_Y_IrIndxRequired));
                double lTCCOPremiumIndexVarRequired = AsHelper.ToDouble(AsHelper.ItemAtIndex(fullYear_LTCCOPremiumArrayRequired, fullYear_Y_IrIndxRequired));

                // Accumulates before any payout check, so a payout in this year is a share of a
                // total that already includes this year's premiums.
                cOIOfZeroVolume = cOIOfZeroVolume + totalPremiumIndexVarRequired - lTCCOPremiumIndexVarRequired;
                fullYear_ROPCValueRequired[fullYear_Y_IrIndxRequired] = cOIOfZeroVolume;
                if (rOPDTriggerRequired == OneValue)
                {
                    // With the ROPD trigger off, the ROPD array stays all zeros.
                    fullYear_ROPDValueRequired[fullYear_Y_IrIndxRequired] = cOIOfZeroVolume;
                }

                if (rOPCTriggerRequired == OneValue)
                {
                    if (rOPCDurationRequired == 40)
                    {
                        // Issue ages up to 10 pay out in policy year 25 minus issue age; for
                        // example, age 4 pays in year 21 and age 10 in year 15.
                        if (baseSegmentEffIssueAgeRequired <= 10)
                        {
                            // CommonIf

                            var cOIRPCprojScheduleEndAgeRequired = 25 - baseSegmentEffIssueAgeRequired; // Commom_SetContractAmount

                            if (cOIRPCprojScheduleEndAgeRequired == policyYearNumberRequired)
                            {
                                fullYear_ROPC40FirstPayoutRequired = policyYearNumberRequired;
                                // Worked example: a running total of 1000 records 750 here and
                                // leaves 250 in the total. The stored amount is the two-decimal
                                // rounding, while the deduction uses the TruncateNumber result of
                                // that rounding.
                                double roundedROPCAmountRequired = AsHelper.ToDouble(AsHelper.Round(cOIOfZeroVolume * (.75), 2));
                                double roundedROPCAmountRoundregZRequired = (double)AsHelper.TruncateNumber(roundedROPCAmountRequired, 0);
                                cOIOfZeroVolume = cOIOfZeroVolume - roundedROPCAmountRoundregZRequired;
                                fullYear_ROPCAmountRequired[fullYear_Y_IrIndxRequired] = roundedROPCAmountRequired;
                            } // END CommonIf
                        } // END CommonIf
                        // Issue ages 11 to 17 pay out in policy year 15 with the same 0.75 split.
                        // Issue ages above 17 take no early payout and reach only the check below.
                        if (baseSegmentEffIssueAgeRequired > 10 && baseSegmentEffIssueAgeRequired <= 17)
                        {
                            // CommonIf
                            if (policyYearNumberRequired == 15)
                            {
                                fullYear_ROPC40FirstPayoutRequired = policyYearNumberRequired;
                                double roundedROPCAmountRequired = AsHelper.ToDouble(AsHelper.Round(cOIOfZeroVolume * (.75), 2));
                                double roundedROPCAmountRoundregZRequired = (double)AsHelper.TruncateNumber(roundedROPCAmountRequired, 0);
                                cOIOfZeroVolume = cOIOfZeroVolume - roundedROPCAmountRoundregZRequired;
                                fullYear_ROPCAmountRequired[fullYear_Y_IrIndxRequired] = roundedROPCAmountRequired;
                            } // END CommonIf
                        } // END CommonIf
                        // From policy year 30 on, once the attained age reaches the duration, the
                        // whole remaining total is recorded. Early payout years fall between 15
                        // and 25 for issue ages 0 to 17, so this never overwrites them. Issue age
                        // 15 qualifies in year 30 (age 45), while issue age 5 qualifies only from
                        // year 35 (age 40).
                        if (policyYearNumberRequired >= 30 && coiMortalityAgeRequired >= rOPCDurationRequired)
                        {
                            fullYear_ROPCAmountRequired[fullYear_Y_IrIndxRequired] = cOIOfZeroVolume;
                        } // END CommonIf
                    }; // END CommonIf

                    // Other durations have no payout split: each year from the threshold on gets
                    // the full running total. The threshold is attained age for most durations and
                    // policy year for 15; duration 65 with issue age 35 starts at policy year 30.
                    if (rOPCDurationRequired != 40)
                    {
                        // CommonIf
                        if (rOPCDurationRequired != 15)
                        {
                            // CommonIf
                            if (coiMortalityAgeRequired >= rOPCDurationRequired)
                            {
                                fullYear_ROPCAmountRequired[fullYear_Y_IrIndxRequired] = cOIOfZeroVolume;
                            } // END CommonIf
                        } // END CommonIf
                        if (rOPCDurationRequired == 15)
                        {
                            // CommonIf
                            if (policyYearNumberRequired >= rOPCDurationRequired)
                            {
                                fullYear_ROPCAmountRequired[fullYear_Y_IrIndxRequired] = cOIOfZeroVolume;
                            } // END CommonIf
                        } // END CommonIf
                    } // END CommonIf
                };
            }; // END CommonFor
            // Both names refer to the same list object, because this assignment makes no copy.
            var aggregateRPCAmountRequired = fullYear_ROPCAmountRequired; // Commom_SetContractAmount

            // A value of -1 here means no duration-40 payout year was reached.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPC40FirstPayoutKey", fullYear_ROPC40FirstPayoutRequired);
            var roundAndTruncateROPCAmountForCIIRequired = aggregateRPCAmountRequired; // Commom_SetContractAmount

            var minimumLengthROPCAmountArrayRequired = AsHelper.GetMinLength(roundAndTruncateROPCAmountForCIIRequired); // static collectminimumlengthropcamountarray

            // The list is passed by ref and resized to the length GetMinLength reports, and the
            // truncation loop then runs over the resized count.
            AsHelper.Resize(ref roundAndTruncateROPCAmountForCIIRequired, minimumLengthROPCAmountArrayRequired); // RESIZE
            for (var i = 0; i < roundAndTruncateROPCAmountForCIIRequired.Count; i++)
            {
                // Each entry, including the two-decimal payout amounts, goes through
                // TruncateNumber with 0 digits, the same call used for the payout deduction.
                roundAndTruncateROPCAmountForCIIRequired[i] = AsHelper.TruncateNumber((double)roundAndTruncateROPCAmountForCIIRequired[i], 0); // static roundandtruncateropcamountforcii
            } // END CommonFor
            // ROPD output comes from the value array rather than a separate amount array, and gets
            // the same resize and truncation as ROPC.
            var aggregateRPDAmountRequired = fullYear_ROPDValueRequired; // Commom_SetContractAmount

            var roundAndTruncateROPDAmountForCIIRequired = aggregateRPDAmountRequired; // Commom_SetContractAmount
            var minimumLengthROPDAmountArrayRequired = AsHelper.GetMinLength(roundAndTruncateROPDAmountForCIIRequired); // static collectminimumlengthropdamountarray

            AsHelper.Resize(ref roundAndTruncateROPDAmountForCIIRequired, minimumLengthROPDAmountArrayRequired); // RESIZE
            for (var i = 0; i < roundAndTruncateROPDAmountForCIIRequired.Count; i++)
            {
                roundAndTruncateROPDAmountForCIIRequired[i] = AsHelper.TruncateNumber((double)roundAndTruncateROPDAmountForCIIRequired[i], 0); // static roundandtruncateropdamountforcii
            } // END CommonFor

            // The outputs are stored under these keys in the premium collection that Execute then
            // returns.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPCAmountArrayKey", roundAndTruncateROPCAmountForCIIRequired);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "ROPDAmountArrayKey", roundAndTruncateROPDAmountForCIIRequired);
            //ENDPLACE
            return PremiumsDataCollection;
        }
    }
}
