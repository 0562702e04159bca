/*
 * Builds the yearly base-coverage premium schedule for one segment of a whole-life illustration
 * and publishes it into the shared premiums dictionary. Segment attributes are read from
 * SegmentsDataCollection under keys suffixed with the segment GUID, and sibling
 * Function_WLIllustration* routines derive the band, segment rules, COI trigger mask, rating
 * factors, COI, NPR, NAAR and NCPI rates. Most of those helpers fill a list passed by ref. The
 * trigger mask is then multiplied into each per-year array, and rated, unrated, flat-extra,
 * policy-fee and monthly premiums are combined element by element. Results are written back under
 * fixed keys, and the segment amount is added to the running total death benefit.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Ninject;

    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library;

    /// <summary>
    /// Stateless apart from the shared AsHelper instance, so Execute can be called once per segment
    /// with the same dictionaries.
    /// </summary>
    public static class Function_WLIllustrationCalcBasePremium
    {

        /// <summary>
        /// Returns the premiums dictionary, which is the one handed back by the quick-compare call
        /// at the start, with all base premium keys set. RolesDataCollection and
        /// SegmentRolesGUIDArray are only passed through to the flat-extra, rating, NPR and NCPI
        /// helpers.
        /// </summary>
        public static Dictionary<string, Object> Execute(IllustrationContext illusCtx, string SegmentGUID, List<string> SegmentRolesGUIDArray, System.DateTime? IllustrationEffectiveDate, Dictionary<string, Object> RolesDataCollection, Dictionary<string, Object> PremiumsDataCollection, Dictionary<string, Object> SegmentsDataCollection)
        {
            int vONE = 1;
            double vZERO = 0;
            bool vFALSE = false;
            // Annual-to-monthly conversion: an annual premium of 1000.00 becomes 90.00 per month,
            // and a policy fee of 60 becomes 5.4.
            double vMONTHLY_MODAL_FACTOR = 0.09;
            // Sets the length of the COI rate array and of the per-segment death benefit array
            // built below.
            int YearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Segment values are stored flat in SegmentsDataCollection, each under a field name
            // plus "_" plus the segment GUID, so several segments can share one dictionary.
            string vqSLCrossCheckSLEffIssueAgeKey = "EffIssueAge_" + SegmentGUID;
            string vqSPCrossCheckSPLivesType = "SegmentLivesType_" + SegmentGUID;
            string vqSPCrossCheckSegmentProductCodeKey = "SegmentProductCode_" + SegmentGUID;
            string vqSLCrossCheckSLAmountKey = "SegmentAmount_" + SegmentGUID;
            string vqSPCrossCheckItemArray = "SegmentShortName_" + SegmentGUID;
            string vqSPCrossCheckTobaccoStatus = "EffTobaccoPremiumBasis_" + SegmentGUID;
            string vqSPCrossCheckGender = "EffGender_" + SegmentGUID;
            int vFormulaEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSLCrossCheckSLEffIssueAgeKey));
            double vFormulaSegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSLCrossCheckSLAmountKey));
            string vSEGMENTLIVESTYPE = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSPCrossCheckSPLivesType));
            string vFormulaSegmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSPCrossCheckSegmentProductCodeKey));
            string vFormulaSegmentShortName = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSPCrossCheckItemArray));
            string vSEGMENTTOBACCOSTATUS = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSPCrossCheckTobaccoStatus));
            string vGENDER = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSPCrossCheckGender));
            // The band depends on both product code and face amount, and it later selects the COI
            // rates.
            string vFormulaCalcBand = Function_WLIllustrationGetBand.Execute(illusCtx, vFormulaSegmentProductCode, vFormulaSegmentAmount);
            // The rules dictionary supplies COI type and duration here, and is passed on whole to
            // the rating-factor and COI-rate helpers.
            Dictionary<string, Object> vFormulaSegmentRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, vFormulaSegmentShortName);
            string vFormulaCOIType = System.Convert.ToString(AsHelper.ItemAtIndex(vFormulaSegmentRules, "COITypeFromMap"));
            int vFormulaCOIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(vFormulaSegmentRules, "COIDurationFromMap"));
            // From here on PremiumsDataCollection refers to the dictionary returned by the
            // quick-compare helper, and every later read, write and the final return use that
            // instance.
            PremiumsDataCollection = Function_WLIllustrationGetQuickCompareArray.Execute(illusCtx, vSEGMENTLIVESTYPE, vFormulaSegmentShortName, PremiumsDataCollection);
            // Repeat with a count of zero gives an empty list, which is only a starting value for
            // the ref call that follows; the same pattern recurs for most arrays below.
            List<int?> vTempFlatPremCount = new List<int?>(AsHelper.ToInt(0));
            vTempFlatPremCount.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // Fills vTempFlatPremCount with one integer per illustrated year based on
            // YearsToIllustrateKey and the COI duration. That array then acts as a multiplier mask
            // on the fee, premium and flat-extra arrays, so a 0 in any year zeroes that year.
            int vqDCCalcTempFlatExtraArrayKey = Function_WLIllustrationGetCOITriggerArray.Execute(illusCtx, YearsToIllustrateKey, vFormulaCOIDuration, ref vTempFlatPremCount);
            List<double?> vqDCCalcBaseEffTempFlatExtraAmtArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseEffTempFlatExtraAmtArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Fills the per-year effective temporary flat extra amounts from the roles attached to
            // this segment, the illustration date and the face amount.
            string vqSLCrossCheckSLTempExtraUnitsKey = Function_WLIllustrationCalcEffTempFlatExtraAmt.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection, PremiumsDataCollection, YearsToIllustrateKey, IllustrationEffectiveDate, vFormulaSegmentAmount, ref vqDCCalcBaseEffTempFlatExtraAmtArrayKey);
            // The temporary flat extra array is stored under its key here, before the local
            // variable is trimmed and masked below.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "EffTempFlatExtraPremiumArrayKey", vqDCCalcBaseEffTempFlatExtraAmtArrayKey);
            // Trimmed to the shorter of the temp-extra and trigger arrays so every index in the
            // loop exists in both.
            AsHelper.Resize<double?>(ref vqDCCalcBaseEffTempFlatExtraAmtArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseEffTempFlatExtraAmtArrayKey, vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseEffTempFlatExtraAmtArrayKey.Count; i__index++)
            {
                // Masks each year: an extra of 2.5 with a trigger of 1 stays 2.5, and with a
                // trigger of 0 it becomes 0.
                vqDCCalcBaseEffTempFlatExtraAmtArrayKey[i__index] = vqDCCalcBaseEffTempFlatExtraAmtArrayKey[i__index].Value * vTempFlatPremCount[i__index].Value;
            }
            string vqSLCrossCheck_MyHashKey = "EffPermFlatExtraAmt_" + SegmentGUID;
            // The permanent flat extra is one rate per 1000 of face amount for the segment; it
            // does not vary by year.
            double vFormulaBasePermFlatExtraChargeAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vqSLCrossCheck_MyHashKey));
            // These scalar segment attributes are written before the rating, NPR and NCPI helpers,
            // which each receive this same dictionary.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseEffPermFlatExtraAmtKey", vFormulaBasePermFlatExtraChargeAmt);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BandKey", vFormulaCalcBand);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseAmountKey", vFormulaSegmentAmount);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCOITypeKey", vFormulaCOIType);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseGenderKey", vGENDER);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseLivesTypeKey", vSEGMENTLIVESTYPE);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseTobaccoKey", vSEGMENTTOBACCOSTATUS);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseShortNameKey", vFormulaSegmentShortName);
            // Output bag for the rating helper. It must hold RatingFactorArrayKey as a
            // List<double?> and FlagC118Key, because the direct cast on the next read throws if
            // the stored value has another type.
            Dictionary<string, Object> mydictRating = new Dictionary<string, Object>();
            bool vqDCCalcBaseRatingFlagKey = vFALSE;
            List<double?> vqDCCalcBaseValuesRatingFactorArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseValuesRatingFactorArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The scalar return is kept as BaseRatingFactorKey, while the per-year factors used in
            // the rated COI calculation come from mydictRating.
            double vqSLCrossCheckSLRatingFactorKey = Function_WLIllustrationCalcRatingFactor.Execute(illusCtx, IllustrationEffectiveDate, vFormulaSegmentRules, PremiumsDataCollection, SegmentRolesGUIDArray, RolesDataCollection, ref mydictRating);
            vqDCCalcBaseValuesRatingFactorArrayKey = (List<double?>)AsHelper.ItemAtIndex(mydictRating, "RatingFactorArrayKey");
            vqDCCalcBaseRatingFlagKey = AsHelper.ToBool(AsHelper.ItemAtIndex(mydictRating, "FlagC118Key"));
            // Replaced with a fresh dictionary once its two values have been copied out.
            mydictRating = new Dictionary<string, Object>();
            AsHelper.CollectionSetValue(PremiumsDataCollection, "FlagC118Key", vqDCCalcBaseRatingFlagKey);
            double vqDCCalcBaseValuesRatingFactorKey = vqSLCrossCheckSLRatingFactorKey;
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatingFactorKey", vqDCCalcBaseValuesRatingFactorKey);
            // Pre-sized to YearsToIllustrateKey zeros before the COI-rate helper fills it by ref.
            List<double?> vqDCCalcBaseCOIRateArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            vqDCCalcBaseCOIRateArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(vZERO), AsHelper.ToInt(YearsToIllustrateKey)));
            string vqSLCrossCheck_MYHASHKEY_23 = Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, YearsToIllustrateKey, vFormulaEffIssueAge, IllustrationEffectiveDate, vGENDER, vSEGMENTTOBACCOSTATUS, vFormulaCalcBand, vSEGMENTLIVESTYPE, vFormulaSegmentRules, ref vqDCCalcBaseCOIRateArrayKey);
            // Captures the first computed year's COI rate before the specified-rate override
            // below, so DefaultBaseCOIKey always reflects the table rate and not the override.
            double vqDCCalcFirstBaseCOIRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vqDCCalcBaseCOIRateArrayKey, 0));
            double vqPCrossCheckSpecifiedBaseCOIRateKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "SpecifiedBaseCOIRateKey"));
            // A positive SpecifiedBaseCOIRateKey replaces the whole computed array with that flat
            // rate for every year. Zero or a negative value keeps the table rates.
            if (vqPCrossCheckSpecifiedBaseCOIRateKey > vZERO)
            {
                vqDCCalcBaseCOIRateArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
                vqDCCalcBaseCOIRateArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(vqPCrossCheckSpecifiedBaseCOIRateKey), AsHelper.ToInt(YearsToIllustrateKey)));
            }
            List<double?> vqDCCalcBaseNPRRateTriggerArrayKey = new List<double?>();
            // Sized to the trigger mask's length so each trigger year can be copied across.
            AsHelper.Resize<double?>(ref vqDCCalcBaseNPRRateTriggerArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseNPRRateTriggerArrayKey.Count; i__index++)
            {
                // Converts the integer trigger mask into the double list the NPR helper expects.
                vqDCCalcBaseNPRRateTriggerArrayKey[i__index] = AsHelper.ToDecimal(vTempFlatPremCount[i__index].Value);
            }
            List<double?> vqDCCalcBaseNPRRateArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseNPRRateArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The same trigger list is supplied for all three array arguments, and the NPR rates
            // come back in vqDCCalcBaseNPRRateArrayKey.
            string vqSLCrossCheck_MyHashKey4 = Function_WLIllustrationCalcNPRRateArray.Execute(illusCtx, IllustrationEffectiveDate, SegmentRolesGUIDArray, vFormulaSegmentProductCode, vSEGMENTLIVESTYPE, vFormulaEffIssueAge, vFormulaCOIDuration, vGENDER, vSEGMENTTOBACCOSTATUS, PremiumsDataCollection, RolesDataCollection, vqDCCalcBaseNPRRateTriggerArrayKey, vqDCCalcBaseNPRRateTriggerArrayKey, vqDCCalcBaseNPRRateTriggerArrayKey, ref vqDCCalcBaseNPRRateArrayKey);
            List<int?> vqDCCalcBaseNPRRateTriggerArrayKey_5 = new List<int?>(AsHelper.ToInt(0));
            vqDCCalcBaseNPRRateTriggerArrayKey_5.AddRange(Enumerable.Repeat<int?>(new int?(0), AsHelper.ToInt(0)));
            // NAAR uses the NPRRateTriggerArrayKey list stored in the premiums dictionary, not the
            // local trigger list built above. The direct cast throws if that entry is not a
            // List<int?>.
            vqDCCalcBaseNPRRateTriggerArrayKey_5 = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");
            List<double?> vqDCCalcBaseNAARArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseNAARArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Net amount at risk per year from the face amount, product code, NPR rates and stored
            // triggers.
            vqSLCrossCheck_MyHashKey4 = Function_WLIllustrationCalcNAAR.Execute(illusCtx, vFormulaSegmentAmount, YearsToIllustrateKey, vFormulaSegmentProductCode, vqDCCalcBaseNPRRateArrayKey, vqDCCalcBaseNPRRateTriggerArrayKey_5, ref vqDCCalcBaseNAARArrayKey);
            List<double?> vqDCCalcBaseNCPIRateArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseNCPIRateArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The NCPI rates depend on the COI type taken from the segment rules and on the roles
            // data.
            vqSLCrossCheck_MyHashKey4 = Function_WLIllustrationCalcNCPIRateArray.Execute(illusCtx, SegmentRolesGUIDArray, vFormulaSegmentProductCode, vSEGMENTLIVESTYPE, vFormulaCOIType, RolesDataCollection, PremiumsDataCollection, ref vqDCCalcBaseNCPIRateArrayKey);
            // Flat annual policy fee, scaled per year by the trigger mask below.
            double vqPCrossCheckPolicyFeeKey = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeKey"));
            List<double?> vqDCCalcBasePolicyFeeArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBasePolicyFeeArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcBasePolicyFeeArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBasePolicyFeeArrayKey.Count; i__index++)
            {
                // A fee of 60 gives 60 in trigger years and 0 elsewhere.
                vqDCCalcBasePolicyFeeArrayKey[i__index] = vqPCrossCheckPolicyFeeKey * vTempFlatPremCount[i__index].Value;
            };
            List<double?> vqDCCalcMonthlyBasePolicyFeeArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcMonthlyBasePolicyFeeArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcMonthlyBasePolicyFeeArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcMonthlyBasePolicyFeeArrayKey.Count; i__index++)
            {
                // Unlike the monthly premium arrays, the monthly fee is not rounded: 60 × 1 × 0.09
                // gives 5.4.
                vqDCCalcMonthlyBasePolicyFeeArrayKey[i__index] = vqPCrossCheckPolicyFeeKey * vTempFlatPremCount[i__index].Value * vMONTHLY_MODAL_FACTOR;
            };
            List<double?> vqDCCalcBaseUnratedPremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseUnratedPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Limited to the shorter of the COI rate and trigger arrays. If the specified-rate
            // override was applied, the COI array has exactly YearsToIllustrateKey entries.
            AsHelper.Resize<double?>(ref vqDCCalcBaseUnratedPremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseCOIRateArrayKey, vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseUnratedPremiumArrayKey.Count; i__index++)
            {
                // COI rates are per 1000 of face amount: 250000 × 2.5 × 1 × 0.001 = 625.00.
                vqDCCalcBaseUnratedPremiumArrayKey[i__index] = AsHelper.Round(vFormulaSegmentAmount * vqDCCalcBaseCOIRateArrayKey[i__index].Value * vTempFlatPremCount[i__index].Value * .001, 2);
            };
            List<double?> vqDCCalcBaseRatedCOIRateArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseRatedCOIRateArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Three inputs, so the result length is the shortest of the rating factor, COI rate
            // and trigger arrays.
            AsHelper.Resize<double?>(ref vqDCCalcBaseRatedCOIRateArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseValuesRatingFactorArrayKey, vqDCCalcBaseCOIRateArrayKey, vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseRatedCOIRateArrayKey.Count; i__index++)
            {
                // Rated rate is the rating factor times the COI rate, rounded to two places: 1.5 ×
                // 2.5 × 1 = 3.75.
                vqDCCalcBaseRatedCOIRateArrayKey[i__index] = AsHelper.Round(vqDCCalcBaseValuesRatingFactorArrayKey[i__index].Value * vqDCCalcBaseCOIRateArrayKey[i__index].Value * vTempFlatPremCount[i__index].Value, 2);
            };
            List<double?> vqDCCalcBaseRatedPremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseRatedPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcBaseRatedPremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseRatedCOIRateArrayKey, vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseRatedPremiumArrayKey.Count; i__index++)
            {
                // Uses the rated rate from the previous loop: 250000 × 3.75 × 1 × 0.001 = 937.50.
                vqDCCalcBaseRatedPremiumArrayKey[i__index] = AsHelper.Round(vFormulaSegmentAmount * vqDCCalcBaseRatedCOIRateArrayKey[i__index].Value * vTempFlatPremCount[i__index].Value * .001, 2);
            };
            List<double?> vqDCCalcBasePermFlatExtraPremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBasePermFlatExtraPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcBasePermFlatExtraPremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vTempFlatPremCount }));
            for (Int32 i__index = 0; i__index < vqDCCalcBasePermFlatExtraPremiumArrayKey.Count; i__index++)
            {
                // Same per-1000 scaling with the constant permanent flat extra: 250000 × 3 × 1 ×
                // 0.001 = 750.00.
                vqDCCalcBasePermFlatExtraPremiumArrayKey[i__index] = AsHelper.Round(vFormulaSegmentAmount * vFormulaBasePermFlatExtraChargeAmt * vTempFlatPremCount[i__index].Value * .001, 2);
            };
            List<double?> vqDCCalcBaseTempFlatExtraPremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseTempFlatExtraPremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // No trigger multiplication here, because the temporary extra array was already masked
            // after the flat-extra helper.
            AsHelper.Resize<double?>(ref vqDCCalcBaseTempFlatExtraPremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseEffTempFlatExtraAmtArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseTempFlatExtraPremiumArrayKey.Count; i__index++)
            {
                vqDCCalcBaseTempFlatExtraPremiumArrayKey[i__index] = AsHelper.Round(vqDCCalcBaseEffTempFlatExtraAmtArrayKey[i__index].Value, 2);
            };
            List<double?> vqDCCalcBaseNCPIAmountArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseNCPIAmountArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcBaseNCPIAmountArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseNCPIRateArrayKey, vqDCCalcBaseNAARArrayKey, vqDCCalcBasePermFlatExtraPremiumArrayKey, vqDCCalcBaseTempFlatExtraPremiumArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseNCPIAmountArrayKey.Count; i__index++)
            {
                // The NCPI rate is capped at 1 before it is applied to NAAR, and both flat extras
                // are added on top. With a rate of 0.8, NAAR 100000, permanent extra 500 and
                // temporary extra 0, the result is 80500; a rate of 1.2 would be treated as 1.
                vqDCCalcBaseNCPIAmountArrayKey[i__index] = AsHelper.MinOf(vONE, vqDCCalcBaseNCPIRateArrayKey[i__index].Value) * vqDCCalcBaseNAARArrayKey[i__index].Value + vqDCCalcBasePermFlatExtraPremiumArrayKey[i__index].Value + vqDCCalcBaseTempFlatExtraPremiumArrayKey[i__index].Value;
            };
            // Starts as YearsToIllustrateKey zeros, so after the loop every year holds exactly
            // this segment's face amount, regardless of trigger years.
            List<double?> vqDCCalcDeathBenefitArrayKey = new List<double?>(AsHelper.ToInt(YearsToIllustrateKey));
            vqDCCalcDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(vZERO), AsHelper.ToInt(YearsToIllustrateKey)));
            AsHelper.Resize<double?>(ref vqDCCalcDeathBenefitArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcDeathBenefitArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcDeathBenefitArrayKey.Count; i__index++)
            {
                vqDCCalcDeathBenefitArrayKey[i__index] = vqDCCalcDeathBenefitArrayKey[i__index].Value + vFormulaSegmentAmount;
            };
            List<double?> vqDCCalcBasePremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBasePremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The per-year base premium is the sum of the unrated, rated, permanent and temporary
            // flat extra amounts. Its length is the shortest of those four arrays, which in turn
            // limits every total and monthly array below.
            AsHelper.Resize<double?>(ref vqDCCalcBasePremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseUnratedPremiumArrayKey, vqDCCalcBaseRatedPremiumArrayKey, vqDCCalcBasePermFlatExtraPremiumArrayKey, vqDCCalcBaseTempFlatExtraPremiumArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcBasePremiumArrayKey.Count; i__index++)
            {
                vqDCCalcBasePremiumArrayKey[i__index] = vqDCCalcBaseUnratedPremiumArrayKey[i__index].Value + vqDCCalcBaseRatedPremiumArrayKey[i__index].Value + vqDCCalcBasePermFlatExtraPremiumArrayKey[i__index].Value + vqDCCalcBaseTempFlatExtraPremiumArrayKey[i__index].Value;
            };
            List<double?> vqDCCalcBasePremiumIncludingPolicyFeeArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBasePremiumIncludingPolicyFeeArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // Adds the masked policy fee year by year; the result stops at the shorter of the
            // premium and fee arrays.
            AsHelper.Resize<double?>(ref vqDCCalcBasePremiumIncludingPolicyFeeArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBasePremiumArrayKey, vqDCCalcBasePolicyFeeArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcBasePremiumIncludingPolicyFeeArrayKey.Count; i__index++)
            {
                vqDCCalcBasePremiumIncludingPolicyFeeArrayKey[i__index] = vqDCCalcBasePremiumArrayKey[i__index].Value + vqDCCalcBasePolicyFeeArrayKey[i__index].Value;
            };
            List<double?> vqDCCalcMonthlyBasePremiumArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcMonthlyBasePremiumArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcMonthlyBasePremiumArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBasePremiumArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcMonthlyBasePremiumArrayKey.Count; i__index++)
            {
                // Rounded after conversion: an annual 1562.50 gives 140.63 per month.
                vqDCCalcMonthlyBasePremiumArrayKey[i__index] = AsHelper.Round(vqDCCalcBasePremiumArrayKey[i__index].Value * vMONTHLY_MODAL_FACTOR, 2);
            };
            List<double?> vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            AsHelper.Resize<double?>(ref vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBasePremiumIncludingPolicyFeeArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey.Count; i__index++)
            {
                // The monthly total including the fee is derived from the annual total including
                // the fee, not by adding the monthly fee array.
                vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey[i__index] = AsHelper.Round(vqDCCalcBasePremiumIncludingPolicyFeeArrayKey[i__index].Value * vMONTHLY_MODAL_FACTOR, 2);
            };
            List<double?> vqDCCalcBaseDeathBenefitArrayKey = new List<double?>(AsHelper.ToInt(0));
            vqDCCalcBaseDeathBenefitArrayKey.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The running total death benefit already in the premiums dictionary is read here. The
            // cast requires a List<double?> under TotalDeathBenefitArrayKey before this call.
            vqDCCalcBaseDeathBenefitArrayKey = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
            AsHelper.Resize<double?>(ref vqDCCalcBaseDeathBenefitArrayKey, AsHelper.GetMinLength(new System.Collections.IList[] { vqDCCalcBaseDeathBenefitArrayKey }));
            for (Int32 i__index = 0; i__index < vqDCCalcBaseDeathBenefitArrayKey.Count; i__index++)
            {
                // Each year of the running total grows by this segment's face amount, so calling
                // Execute for several segments accumulates their amounts.
                vqDCCalcBaseDeathBenefitArrayKey[i__index] = vqDCCalcBaseDeathBenefitArrayKey[i__index].Value + vFormulaSegmentAmount;
            };
            // BaseDeathBenefitArrayKey holds only this segment's flat amount, while
            // TotalDeathBenefitArrayKey holds the accumulated total.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseDeathBenefitArrayKey", vqDCCalcDeathBenefitArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", vqDCCalcBaseDeathBenefitArrayKey);
            // Uses the COI rate captured before the specified-rate override.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "DefaultBaseCOIKey", vqDCCalcFirstBaseCOIRateKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseUnratedPremiumArrayKey", vqDCCalcBaseUnratedPremiumArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseRatedPremiumArrayKey", vqDCCalcBaseRatedPremiumArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey", vqDCCalcBasePermFlatExtraPremiumArrayKey);
            // The temporary flat extra premium array is stored under the key
            // BasePermTempExtraPremiumArrayKey.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BasePermTempExtraPremiumArrayKey", vqDCCalcBaseTempFlatExtraPremiumArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumArrayKey", vqDCCalcBasePremiumArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBasePremiumWithPolFeeArrayKey", vqDCCalcBasePremiumIncludingPolicyFeeArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNPRRateArrayKey", vqDCCalcBaseNPRRateArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNAARArrayKey", vqDCCalcBaseNAARArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIRateArrayKey", vqDCCalcBaseNCPIRateArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseNCPIAmountArrayKey", vqDCCalcBaseNCPIAmountArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PolicyFeeArrayKey", vqDCCalcBasePolicyFeeArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPolicyFeeArrayKey", vqDCCalcMonthlyBasePolicyFeeArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumArrayKey", vqDCCalcMonthlyBasePremiumArrayKey);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBasePremiumWithPolFeeArrayKey", vqDCCalcMonthlyBasePremiumIncludingPolicyFeeArrayKey);
            // The caller should use this returned dictionary, since it is the instance produced by
            // the quick-compare step and not necessarily the one passed in.
            return PremiumsDataCollection;

        }

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is initialized, and shared by every
        /// call to Execute.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

    }
}
