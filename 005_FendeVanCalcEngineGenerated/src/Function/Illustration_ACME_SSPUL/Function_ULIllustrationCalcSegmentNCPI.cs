/*
 * Computes one policy segment's NCPI amount for a given illustration year and returns it as a
 * double, rounded to two decimals per part. Product thresholds, the segment's attributes, a
 * mortality table and earlier NPR rates are read from the three dictionaries passed in, using keys
 * suffixed with SegmentGUID. The segment's product code chooses the path. UL and VUL segments give
 * a single rounded product. Layered segments give a base amount plus the amount of every exempt
 * and indexed layer with a positive duration. Any other code returns zero. Intermediate
 * per-segment and per-layer results are written back into SegmentsDataCollection under three
 * DEBUG_ keys, so callers see that dictionary change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Code/data generated from the Illustration - ACME SSPUL (ILUS) client implementation
    /// in the FendeVan (TM) Design Studio 
    /// from the 2.3.0.0 version of an Insurance Product's XML definition input file.
    /// 
    /// This class is an example of a "Function" Asset Type, the name of this function is "ULIllustrationCalcSegmentNCPI"
    /// 
    /// Description: Science function for ULIllustrationCalcSegmentNCPI
    /// </summary>
    public static class Function_ULIllustrationCalcSegmentNCPI
    {
        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call to Execute; all conversions, lookups, rounding and collection writes below go
        /// through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// FaceAmountUL and FundValue are used only on the layered path when DeathBenefitOption
        /// differs from SPECIFIED_DEATH_BENEFIT_OPTION, and then FaceAmountUL is a divisor, so it
        /// must be nonzero for a finite result.
        /// </summary>
        public static double Execute( 
                                     IllustrationContext illusCtx,
                                     string SegmentGUID,
                                     int IllustrationYear,
                                     int IllustrationMonth,
                                     double FaceAmountUL,
                                     double FundValue,
                                     string DeathBenefitOption,
                                     System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection,
                                     System.Collections.Generic.Dictionary<string, object> ProductCalculationRulesMap,
                                     System.Collections.Generic.Dictionary<string, object> MortalityDataCollection
                                    )
        {
            // These start at zero and are given their real values in the constants block below;
            // iONE only holds 1 from then on.
            int iONE = 0;
            double dONE = 0.0;
            double dZERO = 0.0;
            int iZERO = 0;
            int DFLT_ZERO_VAL;
            string NOT_SPECIFIED_CODE;
            int TWO;
            string SPECIFIED_DEATH_BENEFIT_OPTION;
            string LAYERED_PRODUCT_CODE;
            string UL;
            string VUL;
            const int ROUND_TO_THREE = 3;
            const int SELECT_PERIOD = 16;
            double DEBUG_STEP = 0.0;
            double NCPI;
            string AttainedAgeSTR;
            int EndOfPreviousYear;
            Dictionary<string, object> NPRCalculationRulesMap;
            double MAX_NPR_PER_MILLE;
            double MAX_SUR_PER_MILLE;
            Dictionary<string, object> dict_SegmentNCPI;
            Dictionary<string, object> dict_IndexedLayersNCPI;
            Dictionary<string, object> dict_ExemptLayersNCPI;
            int ANNUALIZE_FCTR;
            int JUVENILE_ISSUE_AGE_LIMIT;
            string SegmentProductCodeKey;
            string SegmentProductCode;
            string EffGenderKey;
            string EffGender;
            string EffTobaccoPremiumBasisKey;
            string EffTobaccoPremiumBasis;
            string EffIssueAgeKey;
            int EffIssueAge;
            string SegmentYearKey;
            int SegmentYear;
            double AttainedAge;
            string MortalityTableKey;
            Dictionary<string, object> MortalityTable;
            string SegmentCalculationRulesMapKey;
            Dictionary<string, object> SegmentCalculationRulesMap;
            string JuvenileTobaccoForNPR;
            int JuvenileAttainedAgeLimit = 0;
            string TemporaryFlatExtraTableRatingKey;
            double TemporaryFlatExtraTableRating;
            string SegmentAmountKey;
            double SegmentAmount;
            double AnnualizedExperienceRefundNCPI;
            string IssueNPRRateArrayKey;
            List<Nullable<double>> IssueNPRRateArray;
            double NPRPreviousRate;
            double AdjustedNCPIAmount = 0.0;
            int TenMonthModifiedAge;
            int TenMonthAttainedAge;
            string TenMonthModifiedAgeKey;
            double TenMonthAdjustedNPR;
            double CeilingAmount;
            string IssueFaceAmountKey;
            double IssueFaceAmount;
            string SegmentPreviousNPRRateKey;
            double FundPreviousNPRRate;
            List<Nullable<double>> FundNPRRateArray;
            double Max_FaceAmount_FundValue;
            double Max_FaceAmount_Minus_FundValue;
            string ExemptLayersRunningNPRRateArrayKey;
            List<Nullable<double>> ExemptLayersRunningNPRRateArray;
            int LayerCount;
            string ExemptLayersFaceAmountArrayKey;
            List<Nullable<double>> ExemptLayersFaceAmountArray;
            List<Nullable<double>> ExemptLayersOriginalFaceAmountArray;
            string ExemptLayersIssueAgeArrayKey;
            List<Nullable<int>> ExemptLayersIssueAgeArray;
            string ExemptLayersDurationArrayKey;
            List<Nullable<int>> ExemptLayersDurationArray;
            string ExemptLayersPreviousNPRRateArrayKey;
            List<Nullable<double>> ExemptLayersPreviousNPRRateArray;
            List<Nullable<double>> ExemptLayersOriginalPreviousNPRRateArray;
            Dictionary<string, object>  dict_NCPIExemptLayers;
            int i;
            int ELayerIndex;
            int ELayerDurationInForce;
            double previousNPR_ELayer;
            double InputNCPIAmount_ELayer;
            int attained_age_ELayer;
            double adjustedNCPIAmount_ELayer = 0.0;
            string tableRatingKey_ELayer;
            int ILayerCount;
            string IndexedLayersFaceAmountArrayKey;
            List<Nullable<double>> IndexedLayersFaceAmountArray;
            List<Nullable<double>> IndexedLayersOriginalFaceAmountArray;
            string IndexedLayersIssueAgeArrayKey;
            List<Nullable<int>> IndexedLayersIssueAgeArray;
            string IndexedLayersDurationArrayKey;
            List<Nullable<int>> IndexedLayersDurationArray;
            string IndexedLayersPreviousNPRRateArrayKey;
            List<Nullable<double>> IndexedLayersPreviousNPRRateArray;
            List<Nullable<double>> IndexedLayersOriginalPreviousNPRRateArray;
            Dictionary<string, object>  dict_NCPIIndexedLayers;
            int ILayerIndex;
            int ILayerDurationInForce;
            double previousNPR_ILayer;
            double InputNCPIAmount_ILayer;
            int attained_age_ILayer;
            double adjustedNCPIAmount_ILayer = 0.0;
            string tableRatingKey_ILayer;
            double ModifiedAgeTableRating;
            double NCPIToReturn;

            //// Constants

            iONE = AsHelper.ToInt(1);
            dONE = AsHelper.ToDouble(1);
            dZERO = AsHelper.ToDouble(0);
            iZERO = AsHelper.ToInt(0);
            DFLT_ZERO_VAL = AsHelper.ToInt(0);
            // Sentinel compared against the juvenile tobacco basis read from
            // SegmentsDataCollection to decide whether the segment-level rules map must supply it
            // instead.
            NOT_SPECIFIED_CODE = System.Convert.ToString("NA"); 
            TWO = AsHelper.ToInt(2);
            NCPI = dZERO;
            AttainedAgeSTR = System.Convert.ToString("MORT_TBL_");
            // Previous-year lookups into the NPR rate arrays use EndOfPreviousYear - 1 as the
            // position, so year 3 reads position 1; these reads happen only when IllustrationYear
            // > 1.
            EndOfPreviousYear = IllustrationYear - 1;

            #region Set constants that are dependent on product configuration

            // NPR rules live inside MortalityDataCollection, not ProductCalculationRulesMap, and
            // must be present before either scaling factor below can be read.
            NPRCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");

            // Divisor that turns a stored per-unit NPR rate into a fraction; every previous-rate
            // value below is divided by it before it is applied to an amount.
            MAX_NPR_PER_MILLE = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(NPRCalculationRulesMap,"NPRRateValuePerUnitFromMap"));

            // Divisor for the mortality-table rate times table rating product that forms the
            // ceiling factor, and that factor is capped at 1.
            MAX_SUR_PER_MILLE = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(NPRCalculationRulesMap,"NPRRateValuePerUnitFromMap"));

            // Per-call result holders; they are filled during the calculation and attached to
            // SegmentsDataCollection at the end.
            dict_SegmentNCPI = new Dictionary<string, object>();
            dict_IndexedLayersNCPI = new Dictionary<string, object>();
            dict_ExemptLayersNCPI = new Dictionary<string, object>();

            // Read but not used in the calculation below.
            ANNUALIZE_FCTR = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ProductCalculationRulesMap,"AnnualizeFactorFromMap"));

            // Issue ages strictly below this limit trigger the juvenile mortality-table selection
            // further down.
            JUVENILE_ISSUE_AGE_LIMIT = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ProductCalculationRulesMap,"JuvenileIssueAgeLimitFromMap"));


            #endregion
            #region Set product and rider code constants

            // Product codes compared against SegmentProductCode; since the three strings differ,
            // at most one of the UL/VUL and layered branches below runs for a segment.
            LAYERED_PRODUCT_CODE = System.Convert.ToString("04"); 
            UL = System.Convert.ToString("08"); 
            VUL = System.Convert.ToString("80"); 

            #endregion
            #region Move specific constant values used for string comparison and Enabled state to variables

            // When DeathBenefitOption equals this code, the adjusted amounts are based on face
            // amount alone; any other option brings in FundValue and the fund NPR rate.
            SPECIFIED_DEATH_BENEFIT_OPTION = System.Convert.ToString("05"); 

            #endregion

            #region Assign Segment Level calculation rules map based on effective product code
            // Every per-segment value is stored under a key formed as name_SegmentGUID, so the
            // caller must have populated all of these keys for this GUID.
            SegmentProductCodeKey = String.Concat("SegmentProductCode_", SegmentGUID);
            SegmentProductCode = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeKey));
            
            EffGenderKey = String.Concat("EffGender_", SegmentGUID);
            EffGender = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffGenderKey));
            
            EffTobaccoPremiumBasisKey = String.Concat("EffTobaccoPremiumBasis_", SegmentGUID);
            EffTobaccoPremiumBasis = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffTobaccoPremiumBasisKey));
            
            EffIssueAgeKey = String.Concat("EffIssueAge_", SegmentGUID);
            EffIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeKey));
            
            SegmentYearKey = String.Concat("SegmentYear_", SegmentGUID);
            SegmentYear = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearKey));
            
            // Attained age is issue age plus segment year, for example 10 + 5 = 15; it is used
            // only to decide whether the juvenile table applies.
            AttainedAge = EffIssueAge + SegmentYear;
            
            // Default table key combines effective gender and tobacco basis; it may be replaced by
            // the juvenile-basis key below.
            MortalityTableKey = String.Concat("MortalityTableCollection_", EffGender, "_", EffTobaccoPremiumBasis);
            
            // Juvenile handling applies only when issue age is strictly below
            // JUVENILE_ISSUE_AGE_LIMIT; otherwise the default table key stands and
            // JuvenileAttainedAgeLimit stays 0.
            if (EffIssueAge < JUVENILE_ISSUE_AGE_LIMIT)
            {
                // Base-level juvenile tobacco basis; it is used as is only for layered products
                // and only when it is not NOT_SPECIFIED_CODE.
                JuvenileTobaccoForNPR = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
                
                // Layered product with a specified base juvenile basis: the attained-age limit
                // also comes from the base-level entry.
                if (JuvenileTobaccoForNPR != NOT_SPECIFIED_CODE && SegmentProductCode == LAYERED_PRODUCT_CODE)
                {
                    JuvenileAttainedAgeLimit = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
                }
                
                // Exact complement of the previous condition, so exactly one source supplies both
                // the juvenile basis and the age limit: here they come from the segment's own UL
                // rules map.
                if (JuvenileTobaccoForNPR == NOT_SPECIFIED_CODE || SegmentProductCode != LAYERED_PRODUCT_CODE)
                {
                    SegmentCalculationRulesMapKey = String.Concat("ULSegmentCalculationRulesMap_", SegmentGUID);
                    SegmentCalculationRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentCalculationRulesMapKey);
                    
                    JuvenileTobaccoForNPR = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentCalculationRulesMap,"JuvenileTobaccoForNPRFromMap"));
                    
                    JuvenileAttainedAgeLimit = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentCalculationRulesMap,"JuvenileAttainedAgeLimitFromMap"));
                    
                }
                
                // Example: with attained age 15 and a limit of 18, the table key becomes
                // MortalityTableCollection_<gender>_<juvenile basis>; at 18 or above the default
                // key is kept.
                if (AttainedAge < JuvenileAttainedAgeLimit)
                {
                    MortalityTableKey = String.Concat("MortalityTableCollection_", EffGender, "_", JuvenileTobaccoForNPR);
                }
            }
            
            // The selected table is keyed by strings of the form MORT_TBL_<age>_<duration>, built
            // in both branches below.
            MortalityTable = (Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, MortalityTableKey);
            
            #endregion

            #region Get the amount this function will operate on based on product rules for NPR in the first policy month of the illustration
            //    Use the rules from the base product to get the amount this function will operate on


            TemporaryFlatExtraTableRatingKey = String.Concat("EffPermTableRating_", SegmentGUID);
            // This rating multiplies every mortality rate looked up below when forming the ceiling
            // factor, for both the segment and each layer.
            TemporaryFlatExtraTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, TemporaryFlatExtraTableRatingKey));
            
            // UL/VUL path: NCPI is the segment amount reduced by last year's issue NPR rate, then
            // scaled by the capped mortality factor.
            if (SegmentProductCode.Equals(UL) || SegmentProductCode.Equals(VUL))
            {
                
                SegmentAmountKey = String.Concat("SegmentAmount_", SegmentGUID);
                SegmentAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountKey));
                
                AnnualizedExperienceRefundNCPI = dZERO;
                
                // In the first illustration year there is no previous rate, so the reduction stays
                // zero and the full segment amount is used.
                if (IllustrationYear > iONE)
                {
                    IssueNPRRateArrayKey = String.Concat("IssueNPRRateArray_", SegmentGUID);
                    IssueNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, IssueNPRRateArrayKey);
                    
                    // Example: IllustrationYear 4 gives EndOfPreviousYear 3 and reads position 2
                    // of the segment's issue NPR rate array.
                    AnnualizedExperienceRefundNCPI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(IssueNPRRateArray, EndOfPreviousYear - 1));
                    
                    // Converts the stored rate to a fraction; with a stored 5 and a divisor of
                    // 1000 this gives 0.005.
                    AnnualizedExperienceRefundNCPI = AnnualizedExperienceRefundNCPI / MAX_NPR_PER_MILLE;
                    
                    
                }
                // Example: 100000 * (1 - 0.005) = 99500.
                AdjustedNCPIAmount = SegmentAmount * (dONE - AnnualizedExperienceRefundNCPI);
                
                // Durations beyond SELECT_PERIOD are added to the age and the duration is capped
                // at SELECT_PERIOD. Example: issue age 40, segment year 20 gives age 44 and
                // duration 16; segment year 5 gives age 40 and duration 5.
                TenMonthModifiedAge = EffIssueAge + AsHelper.MaxOf(iZERO, SegmentYear - SELECT_PERIOD);
                TenMonthAttainedAge = AsHelper.MinOf(SELECT_PERIOD, SegmentYear);
                
                // Key such as MORT_TBL_44_16, looked up in the mortality table selected above.
                TenMonthModifiedAgeKey = AttainedAgeSTR + AsHelper.ToText(TenMonthModifiedAge) + "_" + AsHelper.ToText(TenMonthAttainedAge);
                TenMonthAdjustedNPR = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(MortalityTable, TenMonthModifiedAgeKey));
                // Rounded to three decimals before use, so the ceiling factor is built from the
                // rounded table value.
                TenMonthAdjustedNPR = AsHelper.Round(TenMonthAdjustedNPR, ROUND_TO_THREE);
                
                // Example: table rate 2.5, rating 100, divisor 1000 gives 0.25.
                CeilingAmount = TenMonthAdjustedNPR * TemporaryFlatExtraTableRating / MAX_SUR_PER_MILLE;
                // Caps the factor at 1, so NCPI never exceeds the adjusted amount when that amount
                // is positive.
                CeilingAmount = AsHelper.MinOf(dONE, CeilingAmount);
                // Example: 0.25 * 99500 = 24875.00 after rounding to two decimals.
                NCPI = AsHelper.ToDouble((object)AsHelper.Round(CeilingAmount * AdjustedNCPIAmount, TWO));
                
                // Records the segment's own amount for the DEBUG_SegmentNCPICollectionKey entry
                // written at the end.
                AsHelper.CollectionSetValue(dict_SegmentNCPI, SegmentGUID, (object)NCPI);
            }
            // Layered path: a segment-level amount from the issue face, then every exempt and
            // every indexed layer of this segment adds its own rounded amount to NCPI.
            if (SegmentProductCode.Equals(LAYERED_PRODUCT_CODE))
            {
                IssueFaceAmountKey = String.Concat("IssueFaceAmount_", SegmentGUID);
                IssueFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, IssueFaceAmountKey));
                
                SegmentPreviousNPRRateKey = String.Concat("SegmentPreviousNPRRate_", SegmentGUID);
                // Previous NPR rate stored for the segment, divided to a fraction on the next
                // line; unlike the UL path it is read in every year, including year 1.
                NPRPreviousRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentPreviousNPRRateKey));
                
                NPRPreviousRate = NPRPreviousRate / MAX_NPR_PER_MILLE;
                FundPreviousNPRRate = dZERO;
                
                // The fund rate is needed only for options other than
                // SPECIFIED_DEATH_BENEFIT_OPTION and only after year 1; otherwise it stays zero.
                // It is also reused by every layer below.
                if (SPECIFIED_DEATH_BENEFIT_OPTION != DeathBenefitOption && IllustrationYear > iONE)
                {
                    FundNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, "FundNPRRateArrayKey");
                    FundPreviousNPRRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(FundNPRRateArray,EndOfPreviousYear - 1));
                }
                
                // Specified option: example 50000 * (1 - 0.002) = 49900.
                if (SPECIFIED_DEATH_BENEFIT_OPTION == DeathBenefitOption)
                {
                    AdjustedNCPIAmount = IssueFaceAmount * (dONE - NPRPreviousRate);
                }
                
                // Other options: the amount is based on the larger of face and fund, net of
                // previous-rate reductions, then prorated to the segment's issue face.
                if (SPECIFIED_DEATH_BENEFIT_OPTION != DeathBenefitOption)
                {
                    Max_FaceAmount_FundValue = AsHelper.MaxOf(FaceAmountUL, FundValue);
                    Max_FaceAmount_Minus_FundValue = AsHelper.MaxOf(dZERO, FaceAmountUL - FundValue);
                    
                    // Example: face 100000, fund 20000, previous rate 0.002, fund rate 0.001 gives
                    // 100000 - 0.002 * 80000 - 0.001 * 20000 = 99820.
                    AdjustedNCPIAmount = Max_FaceAmount_FundValue - NPRPreviousRate * Max_FaceAmount_Minus_FundValue - FundPreviousNPRRate * FundValue;
                    
                    // Prorates by IssueFaceAmount / FaceAmountUL: 99820 * 50000 / 100000 = 49910.
                    AdjustedNCPIAmount = AdjustedNCPIAmount * IssueFaceAmount / FaceAmountUL;
                }
                
                // Same select-period age and duration key rule as the UL path, using the segment's
                // issue age and year.
                TenMonthModifiedAge = EffIssueAge + AsHelper.MaxOf(iZERO, SegmentYear - SELECT_PERIOD);
                TenMonthAttainedAge = AsHelper.MinOf(SELECT_PERIOD, SegmentYear);
                
                TenMonthModifiedAgeKey = AttainedAgeSTR + AsHelper.ToText(TenMonthModifiedAge) + "_" + AsHelper.ToText(TenMonthAttainedAge);
                TenMonthAdjustedNPR = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(MortalityTable, TenMonthModifiedAgeKey));
                TenMonthAdjustedNPR = AsHelper.Round(TenMonthAdjustedNPR, ROUND_TO_THREE);
                
                // Same capped ceiling factor as the UL path; the layers below reuse
                // TemporaryFlatExtraTableRating and the divisor with their own table rates.
                CeilingAmount = TenMonthAdjustedNPR * TemporaryFlatExtraTableRating / MAX_SUR_PER_MILLE;
                CeilingAmount = AsHelper.MinOf(dONE, CeilingAmount);
                
                // This segment-level amount is the starting value of NCPI, and the layer loops add
                // to it.
                NCPI = AsHelper.ToDouble((object)AsHelper.Round(CeilingAmount * AdjustedNCPIAmount, TWO));
                
                AsHelper.CollectionSetValue(dict_SegmentNCPI, SegmentGUID, (object)NCPI);
                
                
                // Only the length of the running-rate array is used here; it sets how many exempt
                // layers are processed, so the face, issue-age, duration and previous-rate arrays
                // are indexed with the same positions and need at least that many entries.
                ExemptLayersRunningNPRRateArrayKey = String.Concat("ExemptLayersRunningNPRRateArray_", SegmentGUID);
                ExemptLayersRunningNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersRunningNPRRateArrayKey);
                LayerCount = ExemptLayersRunningNPRRateArray.Count;
                
                // With zero layers, nothing is added and the exempt debug dictionary stays empty.
                if (LayerCount > iZERO) 
                {
                    ExemptLayersFaceAmountArrayKey = String.Concat("ExemptLayersFaceAmountArray_", SegmentGUID);
                    ExemptLayersFaceAmountArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersFaceAmountArrayKey);
                    // The copies made here and on the previous-rate array are not read later in
                    // this method.
                    ExemptLayersOriginalFaceAmountArray = AsHelper.DeepClone<Nullable<double>>(ExemptLayersFaceAmountArray); //deep copy of face amount array above
                     
                    ExemptLayersIssueAgeArrayKey = String.Concat("ExemptLayersIssueAgeArray_", SegmentGUID);
                    ExemptLayersIssueAgeArray = (List<Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersIssueAgeArrayKey);
                    
                    ExemptLayersDurationArrayKey = String.Concat("ExemptLayersDurationArray_", SegmentGUID);
                    ExemptLayersDurationArray = (List<Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersDurationArrayKey);
                    
                    ExemptLayersPreviousNPRRateArrayKey = String.Concat("ExemptLayersPreviousNPRRateArray_", SegmentGUID);
                    ExemptLayersPreviousNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersPreviousNPRRateArrayKey);
                    ExemptLayersOriginalPreviousNPRRateArray = AsHelper.DeepClone<Nullable<double>>(ExemptLayersPreviousNPRRateArray); //deep copy of previous nor array above
                    
                    
                    // Holds each layer's rounded amount keyed by its 1-based index (position 0 is
                    // layer 1); it is not attached to any output.
                    dict_NCPIExemptLayers = new Dictionary<string, object>();
                    
                    i = 0;
                    // One pass per exempt layer, in array order, adding each layer's amount to the
                    // running NCPI.
                    while (i < LayerCount)
                    {
                        ELayerIndex = i;
                        ELayerIndex = ELayerIndex + iONE;
                        
                        // Both are reset every pass, so a layer with duration 1 uses a zero
                        // previous rate and a layer with duration 0 or less adds exactly zero
                        // instead of the previous layer's value.
                        previousNPR_ELayer = dZERO;
                        DEBUG_STEP = dZERO;
                        
                        // Layers whose duration in force is not positive are skipped except for
                        // the running-total write.
                        ELayerDurationInForce = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ExemptLayersDurationArray,i));
                        
                        if (ELayerDurationInForce > DFLT_ZERO_VAL)
                        {
                            InputNCPIAmount_ELayer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ExemptLayersFaceAmountArray,i));
                            
                            // Layer age for the table key: issue age plus any duration beyond
                            // SELECT_PERIOD. Example: issue age 30, duration 20 gives 34.
                            attained_age_ELayer = AsHelper.ToInt((object)AsHelper.ItemAtIndex(ExemptLayersIssueAgeArray,i)) + AsHelper.MaxOf(iZERO, ELayerDurationInForce - SELECT_PERIOD);
                            
                            // A previous-year rate exists only after the first layer year, so it
                            // is read and converted to a fraction only for duration 2 or more.
                            if (ELayerDurationInForce > iONE)
                            {
                                previousNPR_ELayer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(ExemptLayersPreviousNPRRateArray,i));
                                previousNPR_ELayer = previousNPR_ELayer / MAX_NPR_PER_MILLE;
                            }
                            
                            // The two option branches mirror the segment-level formulas, with the
                            // layer's face amount in place of IssueFaceAmount and the layer's
                            // previous rate in place of the segment's.
                            if (SPECIFIED_DEATH_BENEFIT_OPTION == DeathBenefitOption)
                            {
                                adjustedNCPIAmount_ELayer = InputNCPIAmount_ELayer * (dONE - previousNPR_ELayer);
                            }
                            
                            if (SPECIFIED_DEATH_BENEFIT_OPTION != DeathBenefitOption)
                            {
                                // Uses the fund rate read for the segment, so it is zero in year 1
                                // or under the specified option; example: (100000 - 0.002 * 80000
                                // - 0.001 * 20000) * 10000 / 100000 = 9982.
                                adjustedNCPIAmount_ELayer = (AsHelper.MaxOf(FaceAmountUL, FundValue) - previousNPR_ELayer * AsHelper.MaxOf(dZERO, FaceAmountUL - FundValue) - FundPreviousNPRRate * FundValue) * InputNCPIAmount_ELayer / FaceAmountUL;
                            }
                            
                            // Example: age 34 and duration 20 give the key MORT_TBL_34_16, since
                            // the duration part is capped at SELECT_PERIOD.
                            tableRatingKey_ELayer = AttainedAgeSTR + AsHelper.ToText(attained_age_ELayer) + "_" + AsHelper.ToText(AsHelper.MinOf(SELECT_PERIOD, ELayerDurationInForce));
                            ModifiedAgeTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(MortalityTable, tableRatingKey_ELayer));
                            ModifiedAgeTableRating = AsHelper.Round(ModifiedAgeTableRating, ROUND_TO_THREE);
                            
                            // Capped at 1 on the next line, as for the segment.
                            NCPIToReturn = ModifiedAgeTableRating * TemporaryFlatExtraTableRating / MAX_SUR_PER_MILLE;
                            NCPIToReturn = AsHelper.MinOf(dONE, NCPIToReturn);
                            
                            // Each layer amount is rounded to two decimals on its own before it is
                            // added, so the total can differ from rounding the sum.
                            DEBUG_STEP = AsHelper.ToDouble((object)AsHelper.Round(NCPIToReturn * adjustedNCPIAmount_ELayer, TWO));
                            
                            // Stores the layer's amount under its 1-based index, for example
                            // position 0 under 1.
                            AsHelper.CollectionSetValue(dict_NCPIExemptLayers, ELayerIndex, (object)DEBUG_STEP);
                        }
                        
                        // Running total: segment amount plus every exempt layer processed so far.
                        NCPI = (NCPI) + (DEBUG_STEP);
                        
                        // Each pass writes the running total under the IllustrationYear key, so
                        // the entry ends up with the total after the last exempt layer.
                        AsHelper.CollectionSetValue(dict_ExemptLayersNCPI, IllustrationYear, (object)NCPI);
                        
                        i = i + iONE;
                    }
                }
                ////////////////////////////
                /// 	EXEMPT    LAYERS
                ////////////////////////////
                
                ////////////////////////////
                /// 	INDEXED    LAYERS
                ////////////////////////////
                ExemptLayersRunningNPRRateArrayKey = String.Concat("IndexedLayersRunningNPRRateArray_", SegmentGUID);
                // The indexed-layer count comes from the indexed running-rate array; this reuses
                // the exempt-layer variables, whose earlier values are no longer needed.
                ExemptLayersRunningNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptLayersRunningNPRRateArrayKey);
                ILayerCount = ExemptLayersRunningNPRRateArray.Count;
                
                // With no indexed layers, NCPI keeps the segment-plus-exempt total.
                if (ILayerCount > iZERO) 
                {
                    IndexedLayersFaceAmountArrayKey = String.Concat("IndexedLayersFaceAmountArray_", SegmentGUID);
                    IndexedLayersFaceAmountArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersFaceAmountArrayKey);
                    IndexedLayersOriginalFaceAmountArray = AsHelper.DeepClone<Nullable<double>>(IndexedLayersFaceAmountArray); //deep copy of face amount array above
                     
                    IndexedLayersIssueAgeArrayKey = String.Concat("IndexedLayersIssueAgeArray_", SegmentGUID);
                    IndexedLayersIssueAgeArray = (List<Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersIssueAgeArrayKey);
                    
                    IndexedLayersDurationArrayKey = String.Concat("IndexedLayersDurationArray_", SegmentGUID);
                    IndexedLayersDurationArray = (List<Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersDurationArrayKey);
                    
                    IndexedLayersPreviousNPRRateArrayKey = String.Concat("IndexedLayersPreviousNPRRateArray_", SegmentGUID);
                    IndexedLayersPreviousNPRRateArray = (List<Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedLayersPreviousNPRRateArrayKey);
                    IndexedLayersOriginalPreviousNPRRateArray = AsHelper.DeepClone<Nullable<double>>(IndexedLayersPreviousNPRRateArray); //deep copy of previous nor array above
                    
                    
                    dict_NCPIIndexedLayers = new Dictionary<string, object>();
                    
                    i = 0;
                    // Same per-layer procedure as the exempt loop, continuing to add to the NCPI
                    // total that already includes the exempt layers.
                    while (i < ILayerCount)
                    {
                        ILayerIndex = i;
                        ILayerIndex = ILayerIndex + iONE;
                        
                        previousNPR_ILayer = dZERO;
                        DEBUG_STEP = dZERO;
                        
                        // DEBUG_STEP was reset to zero above, so a non-positive duration adds
                        // nothing for this layer.
                        ILayerDurationInForce = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IndexedLayersDurationArray,i));
                        
                        if (ILayerDurationInForce > DFLT_ZERO_VAL)
                        {
                            InputNCPIAmount_ILayer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(IndexedLayersFaceAmountArray,i));
                            
                            // Holds the raw issue age here; the select-period adjustment is added
                            // after the amount is computed.
                            attained_age_ILayer = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IndexedLayersIssueAgeArray,i));
                            
                            ILayerDurationInForce = AsHelper.ToInt((object)AsHelper.ItemAtIndex(IndexedLayersDurationArray,i));
                            
                            if (ILayerDurationInForce > iONE)
                            {
                                previousNPR_ILayer = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(IndexedLayersPreviousNPRRateArray,i));
                                previousNPR_ILayer = previousNPR_ILayer / MAX_NPR_PER_MILLE;
                            }
                            
                            
                            if (SPECIFIED_DEATH_BENEFIT_OPTION == DeathBenefitOption)
                            {
                                adjustedNCPIAmount_ILayer = InputNCPIAmount_ILayer * (dONE - previousNPR_ILayer);
                            }
                            
                            if (SPECIFIED_DEATH_BENEFIT_OPTION != DeathBenefitOption)
                            {
                                adjustedNCPIAmount_ILayer = (AsHelper.MaxOf(FaceAmountUL, FundValue) - previousNPR_ILayer * AsHelper.MaxOf(dZERO, FaceAmountUL - FundValue) - FundPreviousNPRRate * FundValue) * InputNCPIAmount_ILayer / FaceAmountUL;
                            }
                            
                            // Example: issue age 25, duration 18 gives 27 and, with the duration
                            // capped, the key MORT_TBL_27_16.
                            attained_age_ILayer = attained_age_ILayer + AsHelper.MaxOf(iZERO, ILayerDurationInForce - SELECT_PERIOD);
                            tableRatingKey_ILayer = AttainedAgeSTR + AsHelper.ToText(attained_age_ILayer) + "_" + AsHelper.ToText(AsHelper.MinOf(SELECT_PERIOD, ILayerDurationInForce));
                            ModifiedAgeTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(MortalityTable, tableRatingKey_ILayer));
                            ModifiedAgeTableRating = AsHelper.Round(ModifiedAgeTableRating, ROUND_TO_THREE);
                            
                            NCPIToReturn = ModifiedAgeTableRating * TemporaryFlatExtraTableRating / MAX_SUR_PER_MILLE;
                            NCPIToReturn = AsHelper.MinOf(dONE, NCPIToReturn);
                            
                            // Rounded to two decimals per layer before it is added, as for exempt
                            // layers.
                            DEBUG_STEP = AsHelper.ToDouble((object)AsHelper.Round(NCPIToReturn * adjustedNCPIAmount_ILayer, TWO));
                            
                            AsHelper.CollectionSetValue(dict_NCPIIndexedLayers, ILayerIndex, (object)DEBUG_STEP);
                        }
                        
                        // Adds this indexed layer's amount to the total that already includes the
                        // segment and every exempt layer.
                        NCPI = (NCPI) + (DEBUG_STEP);
                        
                        // The entry under IllustrationYear ends up with the grand total after the
                        // last indexed layer.
                        AsHelper.CollectionSetValue(dict_IndexedLayersNCPI, IllustrationYear, (object)NCPI);
                        
                        i = i + iONE;
                    }
                }
                ////////////////////////////
                /// 	INDEXED    LAYERS
                ////////////////////////////
            }
            #endregion
            // Attaches the per-call debug dictionaries to the caller's SegmentsDataCollection
            // under fixed keys, so each call writes to the same three entries.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_SegmentNCPICollectionKey", (object)dict_SegmentNCPI);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_ULANCPICollectionKey", (object)dict_ExemptLayersNCPI);
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_ELANCPICollectionKey", (object)dict_IndexedLayersNCPI);
            // UL/VUL: the single segment amount; layered: segment plus every layer amount; any
            // other product code: zero.
            return NCPI;
        }
    }
}
