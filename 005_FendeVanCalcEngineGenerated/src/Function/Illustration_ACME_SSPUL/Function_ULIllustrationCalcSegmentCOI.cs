/*
 * Computes one segment's cost of insurance for one illustration month and writes the results back
 * into the shared segment data dictionary. Execute reads per-segment inputs stored under keys
 * ending in the segment GUID, and rule flags from the segment's calculation rules map. It picks
 * the COI rate row for the segment year, switching to juvenile tables when both age limits hold.
 * It then applies the rating factor and, for product code "04" segments, blends the rate across
 * exempt and indexed layers. Premium tax, secondary rates and flat extras follow. Callers must
 * store those keyed inputs first; the flat extra COIs, blended rates, segment amount and rounded
 * and unrounded COI are written back under GUID-suffixed keys.
 */
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;

    // Function : ULIllustrationCalcSegmentCOI
    public static class Function_ULIllustrationCalcSegmentCOI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = (IAsHelper)NinjectKernelHelper.GetKernel().Get(typeof(IAsHelper));
        /// <summary>
        /// Mutates SegmentsDataCollection in place and returns that same instance.
        /// IllustrationMonth is used only to index the temporary flat extra array. PremiumTaxRate
        /// is treated as a fraction taken off one, so 0.02 gives a multiplier of 0.98.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IllustrationMonth, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> ProductCalculationRulesMap, double PremiumTaxRate)
        {
            double ONE = 0;
            double ZERO = 0;
            int INTZERO = 0;
            string CoiRatingFactorApplyCheckBoxState = string.Empty;
            string CoiRatingFactorApplyCheckBoxStateUnChecked = string.Empty;
            string NA = string.Empty;
            string FAMAULProductCloneRider = string.Empty;
            string RatingFactorTypeTableRating = string.Empty;
            string RatingFactorTypeFlatExtra = string.Empty;

            // Flag fields hold "01" for checked and "00" for unchecked. The rating factor type
            // codes "01" (table rating) and "02" (flat extra) are compared separately, even though
            // "01" is the same text as the checked state.
            ONE = AsHelper.ToDouble(1);
            ZERO = AsHelper.ToDouble(0);
            INTZERO = AsHelper.ToInt(0);
            CoiRatingFactorApplyCheckBoxState = Convert.ToString("01");
            CoiRatingFactorApplyCheckBoxStateUnChecked = Convert.ToString("00");
            NA = Convert.ToString("NA");
            FAMAULProductCloneRider = Convert.ToString("04");
            RatingFactorTypeTableRating = Convert.ToString("01");
            RatingFactorTypeFlatExtra = Convert.ToString("02");

            // Every per-segment value in this method is looked up by a prefix plus the segment
            // GUID. ValuePerUnitFromMap is the divisor that turns a per-unit rate times an amount
            // into a charge.
            Dictionary<string, object> ULSegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ULSegmentCalculationRulesMap_" + SegmentGUID);
            double SegmentUnitCOIValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "ValuePerUnitFromMap"));
            string RoundRatedCOISeparatelyCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "RoundRatedCOISeparatelyFromMap"));
            string ApplyRatingFactorCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "ApplyRatingFactorFromMap"));
            string ApplyPremiumTaxRateCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "ApplyPremiumTaxRateFromMap"));
            string ApplyFlatExtraCOICode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "ApplyFlatExtraCOIFromMap"));
            string SegmentYearKey = "SegmentYear_" + SegmentGUID;
            int SegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearKey));
            string EffIssueAgeKey = "EffIssueAge_" + SegmentGUID;
            int EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
            // End-of-year age for the juvenile test, e.g. effective issue age 5 in segment year 3
            // gives 8.
            int SegmentEOYAge = EffIssueAge + SegmentYear;
            int JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
            int JuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "JuvenileAttainedAgeLimitFromMap"));
            string COIRateArrayKey = "COIRateArray_" + SegmentGUID;
            List<double?> COIRateArray = new List<double?>();
            COIRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
            // Uses the stored standard rate array unless the juvenile test below passes. Both
            // comparisons are strict, so an issue age equal to the product limit uses the standard
            // table.
            COIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, COIRateArrayKey);
            if (EffIssueAge < JuvenileIssueAgeLimit && SegmentEOYAge < JuvenileAttainedAgeLimit)
            {
                string JuvenileCOIRateArrayKey = "JuvenileCOIRateArray_" + SegmentGUID;
                COIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileCOIRateArrayKey);
            }
            // The factor defaults to 1, so later multiplications leave rates unchanged. With the
            // apply flag checked, type "01" takes the effective permanent table rating and "02"
            // takes the effective additional COI. Any other type keeps 1.
            double COIRatingFactor = ONE;
            if (ApplyRatingFactorCode == CoiRatingFactorApplyCheckBoxState)
            {
                string FactorTypeCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "RatingFactorTypeFromMap"));
                if (FactorTypeCode == RatingFactorTypeTableRating)
                {
                    string EffPermTableRatingKey = "EffPermTableRating_" + SegmentGUID;
                    var EffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffPermTableRatingKey));
                    COIRatingFactor = EffPermTableRating;
                }
                if (FactorTypeCode == RatingFactorTypeFlatExtra)
                {
                    string EffAdditionalCOIKey = "EffAdditionalCOI_" + SegmentGUID;
                    var EffAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffAdditionalCOIKey));
                    COIRatingFactor = EffAdditionalCOI;
                }
            }

            // EffSegmentAmount is the amount that rates are charged on. It equals the stored
            // segment amount except for product code "04" segments.
            double EffSegmentAmount = ZERO;
            string SegmentAmountKey = "SegmentAmount_" + SegmentGUID;
            double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountKey));
            EffSegmentAmount = SegmentAmount;

            // Rate arrays are zero-based by segment year, so year 1 reads element 0. The same row
            // indexes the exempt and secondary rate arrays.
            int CurrentRow = SegmentYear - 1;
            double CoiUnitRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray, CurrentRow));
            double CoiPerUnitRate = CoiUnitRate;

            // Keeps the base row rate before any blending. The flat extra step uses it to decide
            // whether to scale code "04" flat extras.
            double BlendedCoiUnitRate = CoiUnitRate;

            string SegmentProductCodeKey = "SegmentProductCode_" + SegmentGUID;
            string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeKey));
            double ExemptLayersFaceAmount = ZERO;
            double IndexedLayersFaceAmount = ZERO;
            // For code "04" segments, the charged amount is the segment's share of base face
            // applied to total base NAAR. For example, 50,000 of a 200,000 base face with NAAR
            // 120,000 gives 30,000. SegmentAmount is then rebuilt as issue face plus the layer
            // sums.
            if (SegmentProductCode == FAMAULProductCloneRider)
            {
                double TotalBaseNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalBaseNAARKey"));
                double BaseUnitFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "FaceAmountULKey"));
                EffSegmentAmount = (SegmentAmount / BaseUnitFaceAmount) * TotalBaseNAAR;
                string IssueFaceAmountKey = "IssueFaceAmount_" + SegmentGUID;
                var IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueFaceAmountKey));
                SegmentAmount = IssueFaceAmount;
                // Accumulates a rate-weighted face amount: first the issue face times the base
                // rate, then each layer sum times its rate.
                double SegmentExemptAmount = IssueFaceAmount * CoiUnitRate;

                string ExemptLayersFaceAmountArrayKey = "ExemptLayersFaceAmountArray_" + SegmentGUID;
                List<double?> ExemptLayersFaceAmountArray = new List<double?>();
                ExemptLayersFaceAmountArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                ExemptLayersFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersFaceAmountArrayKey);
                int ExemptCount = ExemptLayersFaceAmountArray.Count;
                // Only non-empty exempt layer lists change the amount. Their sum is added to
                // SegmentAmount and weighted by the exempt COI rate at CurrentRow, taken from the
                // juvenile variant under the same age test.
                if (ExemptCount > INTZERO)
                {
                    ExemptLayersFaceAmount = (double)ExemptLayersFaceAmountArray.Sum().Value;
                    SegmentAmount = SegmentAmount + ExemptLayersFaceAmount;
                    string ExemptCOIRateArrayKey = "ExemptCOIRateArray_" + SegmentGUID;
                    List<double?> ExemptCOIRateArray = new List<double?>();
                    ExemptCOIRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                    ExemptCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptCOIRateArrayKey);
                    if (EffIssueAge < JuvenileIssueAgeLimit && SegmentEOYAge < JuvenileAttainedAgeLimit)
                    {
                        string JuvenileExemptCOIRateArrayKey = "JuvenileExemptCOIRateArray_" + SegmentGUID;
                        ExemptCOIRateArray = new List<double?>();
                        ExemptCOIRateArray.AddRange(Enumerable.Repeat((double?)INTZERO, AsHelper.ToInt(0)));
                        ExemptCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileExemptCOIRateArrayKey);
                    }
                    var ExemptCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ExemptCOIRateArray, CurrentRow));
                    SegmentExemptAmount = SegmentExemptAmount + ExemptLayersFaceAmount * ExemptCOIRate;
                }
                string IndexedLayersFaceAmountArrayKey = "IndexedLayersFaceAmountArray_" + SegmentGUID;
                List<double?> IndexedLayersFaceAmountArray = new List<double?>();
                IndexedLayersFaceAmountArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                IndexedLayersFaceAmountArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersFaceAmountArrayKey);
                int IndexedCount = IndexedLayersFaceAmountArray.Count;
                // Indexed layers are handled the same way and weighted by the exempt COI rate
                // array, read under the same keys and juvenile test as the exempt layers.
                if (IndexedCount > INTZERO)
                {
                    IndexedLayersFaceAmount = (double)IndexedLayersFaceAmountArray.Sum().Value;
                    SegmentAmount = SegmentAmount + IndexedLayersFaceAmount;
                    string ExemptCOIRateArrayKey = "ExemptCOIRateArray_" + SegmentGUID;
                    List<double?> ExemptCOIRateArray = new List<double?>();
                    ExemptCOIRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                    ExemptCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptCOIRateArrayKey);
                    if (EffIssueAge < JuvenileIssueAgeLimit && SegmentEOYAge < JuvenileAttainedAgeLimit)
                    {
                        string JuvenileExemptCOIRateArrayKey = "JuvenileExemptCOIRateArray_" + SegmentGUID;
                        ExemptCOIRateArray = new List<double?>();
                        ExemptCOIRateArray.AddRange(Enumerable.Repeat((double?)INTZERO, AsHelper.ToInt(0)));
                        ExemptCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileExemptCOIRateArrayKey);
                    }
                    var ExemptCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(ExemptCOIRateArray, CurrentRow));
                    SegmentExemptAmount = SegmentExemptAmount + IndexedLayersFaceAmount * ExemptCOIRate;
                }
                // Weighted average rate, rounded to 6 places. Example: issue face 100,000 at 0.5
                // plus exempt 20,000 at 0.3 gives (50,000 + 6,000) / 120,000 = 0.466667. Only
                // CoiUnitRate is zeroed when total NAAR is 0; CoiPerUnitRate keeps the average and
                // feeds the "true" blended rate.
                CoiUnitRate = AsHelper.ToDouble(AsHelper.Round(SegmentExemptAmount / SegmentAmount, 6));
                CoiPerUnitRate = CoiUnitRate;
                if (TotalBaseNAAR == ZERO)
                {
                    CoiUnitRate = ZERO;
                }
            }

            double SegmentPermFlatExtraCOI = ZERO;
            double SegmentTempFlatExtraCOI = ZERO;
            double PermFlatExtraCOI = ZERO;
            double EffTempFlatExtra = ZERO;
            // Without the checked flag, both flat extra rates stay 0. They feed both the flat
            // extra charges and the blended rates below.
            if (ApplyFlatExtraCOICode == CoiRatingFactorApplyCheckBoxState)
            {
                string EffPermFlatExtraAmtKey = "EffPermFlatExtraAmt_" + SegmentGUID;
                PermFlatExtraCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffPermFlatExtraAmtKey));
                // For a code "04" segment whose base row rate is 0, the flat extra is scaled by
                // the layers' share of SegmentAmount. For example, 2.0 with 20,000 of layers out
                // of 120,000 becomes about 0.333333.
                if (SegmentProductCode == FAMAULProductCloneRider && BlendedCoiUnitRate == ZERO)
                {
                    PermFlatExtraCOI = (PermFlatExtraCOI * (ExemptLayersFaceAmount + IndexedLayersFaceAmount)) / SegmentAmount;
                }
                // Converts the rate to a charge rounded to cents, e.g. 2.5 × 30,000 / 1,000 =
                // 75.00.
                SegmentPermFlatExtraCOI = AsHelper.ToDouble(AsHelper.Round((PermFlatExtraCOI * EffSegmentAmount) / SegmentUnitCOIValue, 2));

                string TempFlatExtraArrayKey = "EffTempFlatExtraArray_" + SegmentGUID;
                List<double?> TempFlatExtraArray = new List<double?>();
                TempFlatExtraArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                TempFlatExtraArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, TempFlatExtraArrayKey);
                // The temporary flat extra is indexed by illustration month, not by the segment
                // year row.
                EffTempFlatExtra = AsHelper.ToDouble(AsHelper.ItemAtIndex(TempFlatExtraArray, IllustrationMonth));
                if (SegmentProductCode == FAMAULProductCloneRider && BlendedCoiUnitRate == ZERO)
                {
                    EffTempFlatExtra = (EffTempFlatExtra * (ExemptLayersFaceAmount + IndexedLayersFaceAmount)) / SegmentAmount;
                }

                SegmentTempFlatExtraCOI = AsHelper.ToDouble(AsHelper.Round((EffTempFlatExtra * EffSegmentAmount) / SegmentUnitCOIValue, 2));
            }

            // Both flat extra charges are written even when 0.
            string SegmentPermFlatExtraCOIKey = "SegmentPermFlatExtraCOI_" + SegmentGUID;
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentPermFlatExtraCOIKey, SegmentPermFlatExtraCOI);
            string SegmentTempFlatExtraCOIKey = "SegmentTempFlatExtraCOI_" + SegmentGUID;
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentTempFlatExtraCOIKey, SegmentTempFlatExtraCOI);

            // BlendedCUCOI starts from CoiUnitRate, which may have been zeroed for zero NAAR.
            // TrueBlendedCUCOI starts from CoiPerUnitRate, which is never zeroed.
            double BlendedCUCOI = CoiUnitRate;
            double TrueBlendedCUCOI = CoiPerUnitRate;
            // A secondary rate from the same row is added to both blended rates unless the subtype
            // code is "NA".
            string SecondarySegmentSubTypeCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "SecondarySegmentSubTypeFromMap"));
            if (SecondarySegmentSubTypeCode != NA)
            {
                string SecondaryCOIRateArrayKey = "SecondaryCOIRateArray_" + SegmentGUID;
                List<double?> SecondaryCOIRateArray = new List<double?>();
                SecondaryCOIRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                SecondaryCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SecondaryCOIRateArrayKey);
                var SecondaryCoiUnitRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SecondaryCOIRateArray, CurrentRow));
                BlendedCUCOI = BlendedCUCOI + SecondaryCoiUnitRate;
                TrueBlendedCUCOI = TrueBlendedCUCOI + SecondaryCoiUnitRate;
            }
            // Premium tax reduces the blended rates and rounds them to 2 places before the rating
            // factor is applied.
            if (ApplyPremiumTaxRateCode == CoiRatingFactorApplyCheckBoxState)
            {
                BlendedCUCOI = AsHelper.ToDouble(AsHelper.Round((BlendedCUCOI * (1 - PremiumTaxRate)), 2));
                TrueBlendedCUCOI = AsHelper.ToDouble(AsHelper.Round((TrueBlendedCUCOI * (1 - PremiumTaxRate)), 2));
            }
            // Per-unit-of-amount blended rate, e.g. (0.47 × 1.5 + 2.5 + 0) / 1,000 = 0.003205.
            BlendedCUCOI = ((BlendedCUCOI * COIRatingFactor + PermFlatExtraCOI + EffTempFlatExtra) / SegmentUnitCOIValue);
            TrueBlendedCUCOI = ((TrueBlendedCUCOI * COIRatingFactor + PermFlatExtraCOI + EffTempFlatExtra) / SegmentUnitCOIValue);

            string SegmentBlendedCOIRateKey = "SegmentBlendedCOIRate_" + SegmentGUID;
            string TrueSegmentBlendedCOIRateKey = "TrueSegmentBlendedCOIRate_" + SegmentGUID;
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentBlendedCOIRateKey, BlendedCUCOI);
            AsHelper.CollectionSetValue(SegmentsDataCollection, TrueSegmentBlendedCOIRateKey, TrueBlendedCUCOI);
            // Replaces the stored segment amount. For code "04" segments this is issue face plus
            // layer sums, not the NAAR-based charged amount.
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountKey, SegmentAmount);

            double SegmentCOI = ZERO;
            double SegmentUnroundedCOI = ZERO;
            double SecondarySegmentCOI = ZERO;
            double UnroundedSecondaryCoiPerUnitRate = ZERO;
            // The unrounded path applies premium tax without rounding, while CoiUnitRate is
            // rounded to 2 places after tax for the charged COI.
            double UnroundedCUCOI = CoiUnitRate;
            if (ApplyPremiumTaxRateCode == CoiRatingFactorApplyCheckBoxState)
            {
                UnroundedCUCOI = UnroundedCUCOI * (1 - PremiumTaxRate);
                CoiUnitRate = AsHelper.ToDouble(AsHelper.Round((CoiUnitRate * (1 - PremiumTaxRate)), 2));
            }
            // Unrounded charge uses the full rating factor: rate × factor × amount / value per
            // unit.
            SegmentUnroundedCOI = UnroundedCUCOI * COIRatingFactor * EffSegmentAmount / SegmentUnitCOIValue;
            
            // Separate rounding charges the base rate and the rating load (factor − 1)
            // independently, each rounded to cents. Example: rate 0.47, factor 1.5, amount 30,000,
            // unit 1,000 give 14.10 plus a 0.235 load rate giving 7.05, total 21.15.
            if (RoundRatedCOISeparatelyCode == CoiRatingFactorApplyCheckBoxState)
            {
                double FirstPartSegmentCOI = AsHelper.ToDouble(AsHelper.Round(CoiUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
                double SecondPartSegmentCOI = ZERO;
                if (ApplyRatingFactorCode == CoiRatingFactorApplyCheckBoxState)
                {
                    double PreRoundingCoiPerUnitRate = AsHelper.ToDouble(AsHelper.Round(CoiUnitRate * (COIRatingFactor - 1), 6));
                    SecondPartSegmentCOI = AsHelper.ToDouble(AsHelper.Round(PreRoundingCoiPerUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
                }
                SegmentCOI = FirstPartSegmentCOI + SecondPartSegmentCOI;
            }
            // Unseparated rounding multiplies the rate by the factor (6 places) and rounds the
            // charge once. A flag that is neither "01" nor "00" leaves SegmentCOI at 0.
            if (RoundRatedCOISeparatelyCode == CoiRatingFactorApplyCheckBoxStateUnChecked)
            {
                if (ApplyRatingFactorCode == CoiRatingFactorApplyCheckBoxState)
                {
                    CoiUnitRate = AsHelper.ToDouble(AsHelper.Round(CoiUnitRate * COIRatingFactor, 6));
                }
                SegmentCOI = AsHelper.ToDouble(AsHelper.Round(CoiUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
            }
            // Rereads the same subtype code; the secondary charge is computed only when it is not
            // "NA".
            SecondarySegmentSubTypeCode = Convert.ToString(AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap, "SecondarySegmentSubTypeFromMap"));
            if (SecondarySegmentSubTypeCode != NA)
            {
                string SecondaryCOIRateArrayKey = "SecondaryCOIRateArray_" + SegmentGUID;
                List<double?> SecondaryCOIRateArray = new List<double?>();
                SecondaryCOIRateArray.AddRange(Enumerable.Repeat((double?)ZERO, AsHelper.ToInt(0)));
                SecondaryCOIRateArray = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SecondaryCOIRateArrayKey);
                double CurrentSecondaryCoiPerUnitRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SecondaryCOIRateArray, CurrentRow));
                UnroundedSecondaryCoiPerUnitRate = AsHelper.ToDouble(CurrentSecondaryCoiPerUnitRate);
                if (ApplyPremiumTaxRateCode == CoiRatingFactorApplyCheckBoxState)
                {
                    // Mirrors the base path: tax is applied unrounded for the unrounded total and
                    // rounded to 2 places for the charged rate.
                    UnroundedSecondaryCoiPerUnitRate = AsHelper.ToDouble(UnroundedSecondaryCoiPerUnitRate * (1 - PremiumTaxRate));
                    CurrentSecondaryCoiPerUnitRate = AsHelper.ToDouble(AsHelper.Round((CurrentSecondaryCoiPerUnitRate * (1 - PremiumTaxRate)), 2));
                }
                // The unrounded secondary charge is added with the full rating factor, independent
                // of the rounding flag.
                SegmentUnroundedCOI = AsHelper.ToDouble(SegmentUnroundedCOI + (UnroundedSecondaryCoiPerUnitRate * COIRatingFactor * EffSegmentAmount / SegmentUnitCOIValue));
                
                // This block applies the same separate-rounding formula as above to the secondary
                // rate. The secondary part enters SegmentCOI in both branches, through
                // SecondarySegmentCOI.
                if (RoundRatedCOISeparatelyCode == CoiRatingFactorApplyCheckBoxState)
                {
                    double FirstPartSegmentCOI = AsHelper.ToDouble(AsHelper.Round(CurrentSecondaryCoiPerUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
                    double SecondPartSegmentCOI = ZERO;
                    if (ApplyRatingFactorCode == CoiRatingFactorApplyCheckBoxState)
                    {
                        double PreRoundingCoiPerUnitRate = AsHelper.ToDouble(AsHelper.Round(CurrentSecondaryCoiPerUnitRate * (COIRatingFactor - 1), 6));
                        SecondPartSegmentCOI = AsHelper.ToDouble(AsHelper.Round(PreRoundingCoiPerUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
                    }
                    SecondarySegmentCOI = FirstPartSegmentCOI + SecondPartSegmentCOI;
                }
                if (RoundRatedCOISeparatelyCode == CoiRatingFactorApplyCheckBoxStateUnChecked)
                {
                    if (ApplyRatingFactorCode == CoiRatingFactorApplyCheckBoxState)
                    {
                        CurrentSecondaryCoiPerUnitRate = AsHelper.ToDouble(AsHelper.Round(CurrentSecondaryCoiPerUnitRate * COIRatingFactor, 6));
                    }
                    SecondarySegmentCOI = AsHelper.ToDouble(AsHelper.Round(CurrentSecondaryCoiPerUnitRate * EffSegmentAmount / SegmentUnitCOIValue, 2));
                }
            }
            
            // Charged COI = base + secondary + permanent + temporary flat extras. The unrounded
            // total already holds the unrounded secondary part and adds the same cent-rounded flat
            // extra charges.
            SegmentCOI = AsHelper.ToDouble(SegmentCOI + SecondarySegmentCOI + SegmentPermFlatExtraCOI + SegmentTempFlatExtraCOI);
            SegmentUnroundedCOI = AsHelper.ToDouble(SegmentUnroundedCOI + SegmentPermFlatExtraCOI + SegmentTempFlatExtraCOI);

            string SegmentCOIKey = "SegmentCOI_" + SegmentGUID;
            AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentCOIKey, SegmentCOI);

            string UnroundedSegmentCOIKey = "UnroundedSegmentCOI_" + SegmentGUID;
            AsHelper.CollectionSetValue(SegmentsDataCollection, UnroundedSegmentCOIKey, SegmentUnroundedCOI);

            // Returns the same dictionary that was passed in, now holding the written results.
            return SegmentsDataCollection;
        }
    }
}
