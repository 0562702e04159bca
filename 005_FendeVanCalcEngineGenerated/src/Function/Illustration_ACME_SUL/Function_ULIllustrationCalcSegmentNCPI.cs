/*
 * Computes one segment's NPR amount for one illustration year. It reads the segment's attributes
 * from SegmentsDataCollection under keys suffixed with SegmentGUID, chooses a mortality table map
 * from MortalityDataCollection, and multiplies a capped table rate by a unit value. Segments with
 * product code "08" or "80" get a single base amount. Product code "04" gets a base amount plus
 * one amount for each exempt layer and each indexed layer with a positive duration, added in that
 * order, and any other product code returns 0. Every lookup, conversion and rounding goes through
 * one IAsHelper, and each call writes three result maps back into SegmentsDataCollection under
 * DEBUG_ keys.
 */
using System;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
   public static class Function_ULIllustrationCalcSegmentNCPI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the static class is first used, then shared
        /// by every call to Execute for map lookups, type conversion, min/max, rounding, text
        /// conversion, cloning and collection writes.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the segment NPR for IllustrationYear, rounded to 2 places per component, and
        /// replaces the DEBUG_ entries in SegmentsDataCollection as a side effect. FaceAmountUL,
        /// FundValue and DeathBenefitOption affect only the "04" path. The other inputs must
        /// already hold the keyed entries read below: rules maps, segment attributes, rate arrays
        /// and mortality table maps. IllustrationMonth is not read by the shown body.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, string SegmentGUID, int IllustrationYear, int IllustrationMonth, double FaceAmountUL, double FundValue, string DeathBenefitOption, System.Collections.Generic.Dictionary<string, object> SegmentsDataCollection, System.Collections.Generic.Dictionary<string, object> ProductCalculationRulesMap, System.Collections.Generic.Dictionary<string, object> MortalityDataCollection)
        {
            // Every working value is declared up front with a zero, empty-string or new-collection
            // default. A branch that does not run therefore leaves its values at those defaults.
            double vUY1_999999999999_CommonConstants = 0;
            int vI1_CommonConstants = 0;
            double vF1_CommonConstants = 0;
            double vFZERO_CommonConstants = 0;
            int vI0_CommonConstants = 0;
            int vIM1_CommonConstants = 0;
            double vFM1_CommonConstants = 0;
            string vTXTCHECKED_CommonConstants = string.Empty;
            string vTXTUNCHECKED_CommonConstants = string.Empty;
            bool vISTRUE_CommonConstants = false;
            bool vISFALSE_CommonConstants = false;
            string vTXT01_CommonConstants = string.Empty;
            string vTXT00_CommonConstants = string.Empty;
            int vIMALE_CommonConstants = 0;
            int vIFEMALE_CommonConstants = 0;
            string vTXTNA_CommonConstants = string.Empty;
            double vFPIE0_CommonConstants = 0;
            int vI2_CommonConstants = 0;
            string vTXT01Option_ULOption_ACME_SUL_0000 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0000 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0001 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0001 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0002 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0002 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0003 = string.Empty;
            string vTXT12Option_ULOption_ACME_SUL_0003 = string.Empty;
            string vTXTT10Option_ULOption_ACME_SUL_0004 = string.Empty;
            string vTXTT10RPBOption_ULOption_ACME_SUL_0004 = string.Empty;
            string vTXTT15Option_ULOption_ACME_SUL_0005 = string.Empty;
            string vTXTT20Option_ULOption_ACME_SUL_0006 = string.Empty;
            string vTXTT30Option_ULOption_ACME_SUL_0007 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0008 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0008 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0008 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0009 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0009 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0009 = string.Empty;
            string vTXT04Option_ULOption_ACME_SUL_0009 = string.Empty;
            string vTXT37Option_ULOption_ACME_SUL_000A = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_000B = string.Empty;
            string vTXT35Option_ULOption_ACME_SUL_000B = string.Empty;
            string vTXT20Option_ULOption_ACME_SUL_000C = string.Empty;
            string vTXT07Option_ULOption_ACME_SUL_000D = string.Empty;
            string vTXT00Option_ULOption_ACME_SUL_000E = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_000F = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_000F = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0010 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0010 = string.Empty;
            string vTXT00Option_ULOption_ACME_SUL_0011 = string.Empty;
            string vTXT11Option_ULOption_ACME_SUL_0012 = string.Empty;
            string vTXT10Option_ULOption_ACME_SUL_0013 = string.Empty;
            string vTXT79Option_ULOption_ACME_SUL_0014 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0015 = string.Empty;
            string vTXT04Option_ULOption_ACME_SUL_0015 = string.Empty;
            string vTXT71Option_ULOption_ACME_SUL_0016 = string.Empty;
            string vTXT34Option_ULOption_ACME_SUL_0017 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0018 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0018 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0018 = string.Empty;
            string vTXT04Option_ULOption_ACME_SUL_0018 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0019 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0019 = string.Empty;
            string vTXT34Option_ULOption_ACME_SUL_001A = string.Empty;
            string vTXT300Option_ULOption_ACME_SUL_001B = string.Empty;
            string vTXT341Option_ULOption_ACME_SUL_001B = string.Empty;
            string vTXT301Option_ULOption_ACME_SUL_001C = string.Empty;
            string vTXT340Option_ULOption_ACME_SUL_001C = string.Empty;
            string vTXT701Option_ULOption_ACME_SUL_001D = string.Empty;
            string vTXT700Option_ULOption_ACME_SUL_001D = string.Empty;
            string vTXT3401Option_ULOption_ACME_SUL_001E = string.Empty;
            string vTXT3402Option_ULOption_ACME_SUL_001E = string.Empty;
            string vTXT3403Option_ULOption_ACME_SUL_001E = string.Empty;
            string vTXT131Option_ULOption_ACME_SUL_001F = string.Empty;
            string vTXT137Option_ULOption_ACME_SUL_001F = string.Empty;
            string vTXT520Option_ULOption_ACME_SUL_0020 = string.Empty;
            string vTXT530Option_ULOption_ACME_SUL_0020 = string.Empty;
            string vTXT700Option_ULOption_ACME_SUL_0021 = string.Empty;
            string vTXT701Option_ULOption_ACME_SUL_0021 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0022 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0022 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0023 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0023 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0023 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0024 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0024 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0025 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0025 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0025 = string.Empty;
            string vTXT04Option_ULOption_ACME_SUL_0025 = string.Empty;
            string vTXT05Option_ULOption_ACME_SUL_0025 = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_0026 = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_0026 = string.Empty;
            string vTXT03Option_ULOption_ACME_SUL_0026 = string.Empty;
            string vTXT04Option_ULOption_ACME_SUL_0026 = string.Empty;
            string vTXT22Option_ULOption_ACME_SUL_0027 = string.Empty;
            string vTXT34Option_ULOption_ACME_SUL_0028 = string.Empty;
            string vTXT75Option_ULOption_ACME_SUL_0029 = string.Empty;
            string vTXT76Option_ULOption_ACME_SUL_002A = string.Empty;
            string vTXT77Option_ULOption_ACME_SUL_002B = string.Empty;
            string vTXT78Option_ULOption_ACME_SUL_002C = string.Empty;
            string vTXT08Option_ULOption_ACME_SUL_002D = string.Empty;
            string vTXT80Option_ULOption_ACME_SUL_002E = string.Empty;
            string vTXT01Option_ULOption_ACME_SUL_002F = string.Empty;
            string vTXT02Option_ULOption_ACME_SUL_002F = string.Empty;
            int vI3_CommonConstants = 0;
            int vIST_CommonConstants = 0;
            int vIND_CommonConstants = 0;
            double vFSegmentNPR_HelperNCPI = 0.0;
            string vTxtMortTablePrefix_HelperNCPI = string.Empty;
            int vIDurationinXMonths_HelperNCPI = 0;
            System.Collections.Generic.Dictionary<string, object> vDJuvCalcRulesMap_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            double vFSegJuvPermAnnualFlatRate_HelperNCPI = 0.0;
            double vFSegNPRAnnualMinConvRate_HelperNCPI = 0.0;
            System.Collections.Generic.Dictionary<string, object> vDULSegmentCalculationRulesMapULPremiumOnly_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            System.Collections.Generic.Dictionary<string, object> vDULSegmentCalculationRulesMapULDBIncreasingDBOA_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            System.Collections.Generic.Dictionary<string, object> vDULSegmentCalculationRulesMapULDBLevelDBOAOnly_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            int vIAnnualizeFactor_HelperNCPI = 0;
            int vIJuvenileIssueAgeUpperLimitExclusive_HelperNCPI = 0;
            string vTxtKeySegmentProductCode_HelperNCPI = string.Empty;
            string vTxtSegmentProductCode_HelperNCPI = string.Empty;
            string vTxtKeyEffGender_HelperNCPI = string.Empty;
            string vTxtEffGender_HelperNCPI = string.Empty;
            string vTxtKeyEffTobaccoPremiumBasis_HelperNCPI = string.Empty;
            string vTxtEffTobaccoPremiumBasis_HelperNCPI = string.Empty;
            string vTxtKeyEffIssueAge_HelperNCPI = string.Empty;
            int vIEffIssueAge_HelperNCPI = 0;
            string vTxtKeySegmentYear_HelperNCPI = string.Empty;
            int vISegmentYears_HelperNCPI = 0;
            double vFJuvenileCalcAgeAtEnd_HelperNCPI = 0.0;
            string vTxtKeyActualMortality_HelperNCPI = string.Empty;
            string vTxtJuvenileTobaccoForNPR_HelperNCPI = string.Empty;
            int vIJuvenileAttainedAgeLimit_HelperNCPI = 0;
            string vTxtKeyULSegmentCalcRules_HelperNCPI = string.Empty;
            System.Collections.Generic.Dictionary<string, object> vDULSegmentCalculationRulesMap_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            System.Collections.Generic.Dictionary<string, object> vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            string vTxtKeyEffPermTableRating_HelperNCPI = string.Empty;
            double vFSegPermTableRating_HelperNCPI = 0.0;
            string vTxtKeySegmentAmount_HelperNCPI = string.Empty;
            double vFSegmentAmount_HelperNCPI = 0.0;
            double vFSegPreviousNPRRate_HelperNCPI = 0.0;
            string vTxtKeyIssueNPRRateArray_HelperNCPI = string.Empty;
            System.Collections.Generic.List<System.Nullable<double>> vLIssueNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            double vFUnitValue_HelperNCPI = 0.0;
            int vIKeyAGELIMIT_HelperNCPI = 0;
            int vIKeyDUR_HelperNCPI = 0;
            string vTxtKeyActkey_HelperNCPI = string.Empty;
            double vFNCPIRateFromMortTableCollectionMap_HelperNCPI = 0.0;
            double vFNCPIRateFactor_HelperNCPI = 0.0;
            double vFNCPIRate_HelperNCPI = 0.0;
            string vTxtKeyIssueFaceAmount_HelperNCPI = string.Empty;
            string vTxtKeySegmentPreviousNPRRate_HelperNCPI = string.Empty;
            double vFFundNPRRate_HelperNCPI = 0.0;
            System.Collections.Generic.List<System.Nullable<double>> vLFundNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            double vFSegmentActualFaceAmount_HelperNCPI = 0.0;
            double vFSegmentActualNARForExcessInterestAmount_HelperNCPI = 0.0;
            string vTxtKeyLayersRunningNPRRateArray_HelperNCPI = string.Empty;
            int vIExemptLayersCount_HelperNCPI = 0;
            string vTxtKeyLayersFaceAmountArray_HelperNCPI = string.Empty;
            System.Collections.Generic.List<System.Nullable<double>> vLExemptLayersFaceAmountArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            string vTxtKeyLayersIssueAgeArray_HelperNCPI = string.Empty;
            string vTxtKeyLayersDurationArray_HelperNCPI = string.Empty;
            string vTxtKeyLayersPreviousNPRRateArray_HelperNCPI = string.Empty;
            System.Collections.Generic.List<System.Nullable<double>> vLExemptLayersPreviousNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.Dictionary<string, object> vDExemptLayersNCPI_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            int vILayerIndex_HelperNCPI = 0;
            int vILayerCounterPlus1_HelperNCPI = 0;
            double vFLayerNCPI_HelperNCPI = 0.0;
            int vILayerDuration_HelperNCPI = 0;
            double vFLayerFaceAmount_HelperNCPI = 0.0;
            int vILayerIssueAge_HelperNCPI = 0;
            double vFLayerPreviousNPRRate_HelperNCPI = 0.0;
            string vTxtKeyLayerActkey_HelperNCPI = string.Empty;
            double vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI = 0.0;
            System.Collections.Generic.List<System.Nullable<double>> vLLayersRunningNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            int vIIndexedLayersCount_HelperNCPI = 0;
            System.Collections.Generic.List<System.Nullable<double>> vLLayersFaceAmountArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> vLIndexedLayersFaceAmountArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<int>> vLLayersIssueAgeArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<int>> vLLayersDurationArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>();
            System.Collections.Generic.List<System.Nullable<double>> vLLayersPreviousNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.List<System.Nullable<double>> vLIndexedLayersPreviousNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>();
            System.Collections.Generic.Dictionary<string, object> vDIndexedLayersNCPI_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            int vILayerCounter_HelperNCPI = 0;
            // Fixes the literal values that the comparisons further down test against. The ones
            // consulted later are the zero and one constants, "NA" and the option codes "04",
            // "05", "08" and "80" held in the _0026, _0025, _002D and _002E variables.
            vUY1_999999999999_CommonConstants = AsHelper.ToDouble(999999999999L);
            vI1_CommonConstants = AsHelper.ToInt(1);
            vF1_CommonConstants = AsHelper.ToDouble(1);
            vFZERO_CommonConstants = AsHelper.ToDouble(0);
            vI0_CommonConstants = AsHelper.ToInt(0);
            vIM1_CommonConstants = AsHelper.ToInt(-1);
            vFM1_CommonConstants = AsHelper.ToDouble(-1d);
            vTXTCHECKED_CommonConstants = Convert.ToString("CHECKED");
            vTXTUNCHECKED_CommonConstants = Convert.ToString("UNCHECKED");
            vISTRUE_CommonConstants = AsHelper.ToBool(true);
            vISFALSE_CommonConstants = AsHelper.ToBool(false);
            vTXT01_CommonConstants = Convert.ToString("01");
            vTXT00_CommonConstants = Convert.ToString("00");
            vIMALE_CommonConstants = AsHelper.ToInt(1);
            vIFEMALE_CommonConstants = AsHelper.ToInt(0);
            vTXTNA_CommonConstants = Convert.ToString("NA");
            vFPIE0_CommonConstants = AsHelper.ToDouble(3.141592);
            vI2_CommonConstants = AsHelper.ToInt(2);
            vTXT01Option_ULOption_ACME_SUL_0000 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0000 = Convert.ToString("02");
            vTXT01Option_ULOption_ACME_SUL_0001 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0001 = Convert.ToString("02");
            vTXT01Option_ULOption_ACME_SUL_0002 = Convert.ToString("01");
            vTXT03Option_ULOption_ACME_SUL_0002 = Convert.ToString("03");
            vTXT01Option_ULOption_ACME_SUL_0003 = Convert.ToString("01");
            vTXT12Option_ULOption_ACME_SUL_0003 = Convert.ToString("12");
            vTXTT10Option_ULOption_ACME_SUL_0004 = Convert.ToString("T10");
            vTXTT10RPBOption_ULOption_ACME_SUL_0004 = Convert.ToString("T10RPB");
            vTXTT15Option_ULOption_ACME_SUL_0005 = Convert.ToString("T15");
            vTXTT20Option_ULOption_ACME_SUL_0006 = Convert.ToString("T20");
            vTXTT30Option_ULOption_ACME_SUL_0007 = Convert.ToString("T30");
            vTXT01Option_ULOption_ACME_SUL_0008 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0008 = Convert.ToString("02");
            vTXT03Option_ULOption_ACME_SUL_0008 = Convert.ToString("03");
            vTXT01Option_ULOption_ACME_SUL_0009 = Convert.ToString("01");
            vTXT03Option_ULOption_ACME_SUL_0009 = Convert.ToString("03");
            vTXT02Option_ULOption_ACME_SUL_0009 = Convert.ToString("02");
            vTXT04Option_ULOption_ACME_SUL_0009 = Convert.ToString("04");
            vTXT37Option_ULOption_ACME_SUL_000A = Convert.ToString("37");
            vTXT01Option_ULOption_ACME_SUL_000B = Convert.ToString("01");
            vTXT35Option_ULOption_ACME_SUL_000B = Convert.ToString("35");
            vTXT20Option_ULOption_ACME_SUL_000C = Convert.ToString("20");
            vTXT07Option_ULOption_ACME_SUL_000D = Convert.ToString("07");
            vTXT00Option_ULOption_ACME_SUL_000E = Convert.ToString("00");
            vTXT01Option_ULOption_ACME_SUL_000F = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_000F = Convert.ToString("02");
            vTXT01Option_ULOption_ACME_SUL_0010 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0010 = Convert.ToString("02");
            vTXT00Option_ULOption_ACME_SUL_0011 = Convert.ToString("00");
            vTXT11Option_ULOption_ACME_SUL_0012 = Convert.ToString("11");
            vTXT10Option_ULOption_ACME_SUL_0013 = Convert.ToString("10");
            vTXT79Option_ULOption_ACME_SUL_0014 = Convert.ToString("79");
            vTXT01Option_ULOption_ACME_SUL_0015 = Convert.ToString("01");
            vTXT04Option_ULOption_ACME_SUL_0015 = Convert.ToString("04");
            vTXT71Option_ULOption_ACME_SUL_0016 = Convert.ToString("71");
            vTXT34Option_ULOption_ACME_SUL_0017 = Convert.ToString("34");
            vTXT01Option_ULOption_ACME_SUL_0018 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0018 = Convert.ToString("02");
            vTXT03Option_ULOption_ACME_SUL_0018 = Convert.ToString("03");
            vTXT04Option_ULOption_ACME_SUL_0018 = Convert.ToString("04");
            vTXT01Option_ULOption_ACME_SUL_0019 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0019 = Convert.ToString("02");
            vTXT34Option_ULOption_ACME_SUL_001A = Convert.ToString("34");
            vTXT300Option_ULOption_ACME_SUL_001B = Convert.ToString("300");
            vTXT341Option_ULOption_ACME_SUL_001B = Convert.ToString("341");
            vTXT301Option_ULOption_ACME_SUL_001C = Convert.ToString("301");
            vTXT340Option_ULOption_ACME_SUL_001C = Convert.ToString("340");
            vTXT701Option_ULOption_ACME_SUL_001D = Convert.ToString("701");
            vTXT700Option_ULOption_ACME_SUL_001D = Convert.ToString("700");
            vTXT3401Option_ULOption_ACME_SUL_001E = Convert.ToString("3401");
            vTXT3402Option_ULOption_ACME_SUL_001E = Convert.ToString("3402");
            vTXT3403Option_ULOption_ACME_SUL_001E = Convert.ToString("3403");
            vTXT131Option_ULOption_ACME_SUL_001F = Convert.ToString("131");
            vTXT137Option_ULOption_ACME_SUL_001F = Convert.ToString("137");
            vTXT520Option_ULOption_ACME_SUL_0020 = Convert.ToString("520");
            vTXT530Option_ULOption_ACME_SUL_0020 = Convert.ToString("530");
            vTXT700Option_ULOption_ACME_SUL_0021 = Convert.ToString("700");
            vTXT701Option_ULOption_ACME_SUL_0021 = Convert.ToString("701");
            vTXT01Option_ULOption_ACME_SUL_0022 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0022 = Convert.ToString("02");
            vTXT01Option_ULOption_ACME_SUL_0023 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0023 = Convert.ToString("02");
            vTXT03Option_ULOption_ACME_SUL_0023 = Convert.ToString("03");
            vTXT01Option_ULOption_ACME_SUL_0024 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0024 = Convert.ToString("02");
            vTXT01Option_ULOption_ACME_SUL_0025 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0025 = Convert.ToString("02");
            vTXT03Option_ULOption_ACME_SUL_0025 = Convert.ToString("03");
            vTXT04Option_ULOption_ACME_SUL_0025 = Convert.ToString("04");
            vTXT05Option_ULOption_ACME_SUL_0025 = Convert.ToString("05");
            vTXT01Option_ULOption_ACME_SUL_0026 = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_0026 = Convert.ToString("02");
            vTXT03Option_ULOption_ACME_SUL_0026 = Convert.ToString("03");
            vTXT04Option_ULOption_ACME_SUL_0026 = Convert.ToString("04");
            vTXT22Option_ULOption_ACME_SUL_0027 = Convert.ToString("22");
            vTXT34Option_ULOption_ACME_SUL_0028 = Convert.ToString("34");
            vTXT75Option_ULOption_ACME_SUL_0029 = Convert.ToString("75");
            vTXT76Option_ULOption_ACME_SUL_002A = Convert.ToString("76");
            vTXT77Option_ULOption_ACME_SUL_002B = Convert.ToString("77");
            vTXT78Option_ULOption_ACME_SUL_002C = Convert.ToString("78");
            vTXT08Option_ULOption_ACME_SUL_002D = Convert.ToString("08");
            vTXT80Option_ULOption_ACME_SUL_002E = Convert.ToString("80");
            vTXT01Option_ULOption_ACME_SUL_002F = Convert.ToString("01");
            vTXT02Option_ULOption_ACME_SUL_002F = Convert.ToString("02");
            vI3_CommonConstants = AsHelper.ToInt(3);
            vIST_CommonConstants = AsHelper.ToInt(1);
            vIND_CommonConstants = AsHelper.ToInt(2);
            // The running result starts at zero. If the product code matches neither branch below,
            // Execute returns this 0 and publishes three empty maps.
            vFSegmentNPR_HelperNCPI = vFZERO_CommonConstants;
            vTxtMortTablePrefix_HelperNCPI = Convert.ToString("MORT_TBL_");
            // One less than the illustration year, so year 1 gives 0 and year 3 gives 2. The rate
            // arrays are read at this value minus one, which makes year 2 read index 0 and year 3
            // read index 1.
            vIDurationinXMonths_HelperNCPI = IllustrationYear - 1;
            // The NPR calculation rules map is stored inside MortalityDataCollection rather than
            // with the segment. The explicit cast throws InvalidCastException if the entry is some
            // other type.
            vDJuvCalcRulesMap_HelperNCPI = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
            // Both this rate and the next one come from the same "NPRRateValuePerUnitFromMap"
            // entry. This one divides every stored previous NPR rate below.
            vFSegJuvPermAnnualFlatRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDJuvCalcRulesMap_HelperNCPI, "NPRRateValuePerUnitFromMap"));
            // Divides every mortality table rate below when turning it into an NCPI rate factor.
            vFSegNPRAnnualMinConvRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDJuvCalcRulesMap_HelperNCPI, "NPRRateValuePerUnitFromMap"));
            // The three result maps are recreated on each call, so the DEBUG_ entries written at
            // the end reflect only this call.
            vDULSegmentCalculationRulesMapULPremiumOnly_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            vDULSegmentCalculationRulesMapULDBIncreasingDBOA_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            vDULSegmentCalculationRulesMapULDBLevelDBOAOnly_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
            vIAnnualizeFactor_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "AnnualizeFactorFromMap"));
            // Issue ages strictly below this limit take the juvenile path that may switch the
            // mortality table key.
            vIJuvenileIssueAgeUpperLimitExclusive_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
            // Each segment attribute lives in the shared SegmentsDataCollection under "<Name>_"
            // plus SegmentGUID. Many segments can therefore share one collection without clashing.
            vTxtKeySegmentProductCode_HelperNCPI = "SegmentProductCode_" + SegmentGUID;
            vTxtSegmentProductCode_HelperNCPI = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeySegmentProductCode_HelperNCPI));
            vTxtKeyEffGender_HelperNCPI = "EffGender_" + SegmentGUID;
            vTxtEffGender_HelperNCPI = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyEffGender_HelperNCPI));
            vTxtKeyEffTobaccoPremiumBasis_HelperNCPI = "EffTobaccoPremiumBasis_" + SegmentGUID;
            vTxtEffTobaccoPremiumBasis_HelperNCPI = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyEffTobaccoPremiumBasis_HelperNCPI));
            vTxtKeyEffIssueAge_HelperNCPI = "EffIssueAge_" + SegmentGUID;
            // Effective issue age, used for the juvenile test and as the base age of the table
            // key.
            vIEffIssueAge_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyEffIssueAge_HelperNCPI));
            vTxtKeySegmentYear_HelperNCPI = "SegmentYear_" + SegmentGUID;
            // Number of segment years. It gives the duration part of the table key and, added to
            // issue age, the attained age tested against the juvenile limit.
            vISegmentYears_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeySegmentYear_HelperNCPI));
            // Attained age at the end of the segment years. For example, issue age 5 with 10
            // segment years gives 15.
            vFJuvenileCalcAgeAtEnd_HelperNCPI = vIEffIssueAge_HelperNCPI + vISegmentYears_HelperNCPI;
            // Default table key built from effective gender and effective tobacco premium basis.
            // The juvenile block below may replace the tobacco part.
            vTxtKeyActualMortality_HelperNCPI = Convert.ToString(Convert.ToString("MortalityTableCollection_") + vTxtEffGender_HelperNCPI + "_" + vTxtEffTobaccoPremiumBasis_HelperNCPI);
            // Juvenile handling applies only when the effective issue age is strictly below the
            // product's juvenile issue age limit. Adult issue ages always keep the default key.
            if (vIEffIssueAge_HelperNCPI < vIJuvenileIssueAgeUpperLimitExclusive_HelperNCPI)
            {
                // Base-level juvenile tobacco value. "NA" signals that the segment's own
                // calculation rules map must supply the value instead.
                vTxtJuvenileTobaccoForNPR_HelperNCPI = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
                // Taken only for product code "04" with a real base value. Here the attained age
                // limit also comes from the base-level entry in SegmentsDataCollection.
                if (vTxtJuvenileTobaccoForNPR_HelperNCPI != vTXTNA_CommonConstants && vTxtSegmentProductCode_HelperNCPI == vTXT04Option_ULOption_ACME_SUL_0026)
                {
                    vIJuvenileAttainedAgeLimit_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
                }
                // The exact complement of the previous condition, so exactly one of the two blocks
                // runs. This block overwrites the tobacco value and the age limit with those from
                // the segment's own ULSegmentCalculationRulesMap.
                if (vTxtJuvenileTobaccoForNPR_HelperNCPI == vTXTNA_CommonConstants || vTxtSegmentProductCode_HelperNCPI != vTXT04Option_ULOption_ACME_SUL_0026)
                {
                    vTxtKeyULSegmentCalcRules_HelperNCPI = "ULSegmentCalculationRulesMap_" + SegmentGUID;
                    vDULSegmentCalculationRulesMap_HelperNCPI = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyULSegmentCalcRules_HelperNCPI);
                    vTxtJuvenileTobaccoForNPR_HelperNCPI = Convert.ToString(AsHelper.ItemAtIndex(vDULSegmentCalculationRulesMap_HelperNCPI, "JuvenileTobaccoForNPRFromMap"));
                    vIJuvenileAttainedAgeLimit_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex(vDULSegmentCalculationRulesMap_HelperNCPI, "JuvenileAttainedAgeLimitFromMap"));
                }
                // Switches to the juvenile tobacco table only while the end-of-segment attained
                // age stays strictly below the limit. For example, 15 against a limit of 18
                // switches, while 18 against 18 keeps the effective basis.
                if (vFJuvenileCalcAgeAtEnd_HelperNCPI < vIJuvenileAttainedAgeLimit_HelperNCPI)
                {
                    vTxtKeyActualMortality_HelperNCPI = Convert.ToString(Convert.ToString("MortalityTableCollection_") + vTxtEffGender_HelperNCPI + "_" + vTxtJuvenileTobaccoForNPR_HelperNCPI);
                }
            }
            // The mortality table map chosen above. Every rate lookup in both product branches
            // reads its "MORT_TBL_age_duration" keys from this map.
            vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI = (System.Collections.Generic.Dictionary<string, object>)AsHelper.ItemAtIndex(MortalityDataCollection, vTxtKeyActualMortality_HelperNCPI);
            vTxtKeyEffPermTableRating_HelperNCPI = Convert.ToString("EffPermTableRating_" + SegmentGUID);
            // Rating multiplier applied to every table rate in both branches before the rate is
            // capped at 1.
            vFSegPermTableRating_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyEffPermTableRating_HelperNCPI));
            // First product branch, for code "08" or "80". A code cannot also equal "04", so at
            // most one of the two branches runs.
            if (vTxtSegmentProductCode_HelperNCPI == vTXT08Option_ULOption_ACME_SUL_002D || vTxtSegmentProductCode_HelperNCPI == vTXT80Option_ULOption_ACME_SUL_002E)
            {
                vTxtKeySegmentAmount_HelperNCPI = Convert.ToString("SegmentAmount_" + SegmentGUID);
                // For this branch the unit value is based on SegmentAmount, not on face amount or
                // fund value.
                vFSegmentAmount_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeySegmentAmount_HelperNCPI));
                // Year 1 has no previous rate, so the unit value is the full segment amount.
                vFSegPreviousNPRRate_HelperNCPI = vFZERO_CommonConstants;
                // Year 1 is skipped because the array index below would be -1.
                if (IllustrationYear > vI1_CommonConstants)
                {
                    vTxtKeyIssueNPRRateArray_HelperNCPI = Convert.ToString("IssueNPRRateArray_" + SegmentGUID);
                    vLIssueNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLIssueNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(vFZERO_CommonConstants), AsHelper.ToInt(0)));
                    // Per-segment array of issue NPR rates indexed by year offset. The cast throws
                    // if the stored value is not a List of nullable doubles.
                    vLIssueNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyIssueNPRRateArray_HelperNCPI);
                    // Reads index IllustrationYear - 2, the entry for the prior year. For example,
                    // year 4 reads index 2, and the array must hold at least that many entries.
                    vFSegPreviousNPRRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLIssueNPRRateArray_HelperNCPI, vIDurationinXMonths_HelperNCPI - 1));
                    // Converts the stored NPR amount per unit into a fraction by dividing by the
                    // per-unit rate. For example, 0.5 over a per-unit rate of 25 gives 0.02. A
                    // zero rate from the map gives an infinite or NaN fraction under double
                    // division.
                    vFSegPreviousNPRRate_HelperNCPI = vFSegPreviousNPRRate_HelperNCPI / vFSegJuvPermAnnualFlatRate_HelperNCPI;
                }
                // Removes the previous fraction from the amount. For example, 100000 × (1 - 0.02)
                // = 98000.
                vFUnitValue_HelperNCPI = vFSegmentAmount_HelperNCPI * (1d - vFSegPreviousNPRRate_HelperNCPI);
                // The age part of the table key advances by the years beyond 16. Issue age 35 with
                // 20 segment years gives 35 + 4 = 39, and with 10 years stays 35.
                vIKeyAGELIMIT_HelperNCPI = vIEffIssueAge_HelperNCPI + AsHelper.MaxOf(0, vISegmentYears_HelperNCPI - 16);
                // The duration part is capped at 16. With 20 years the key becomes MORT_TBL_39_16,
                // and with 10 years MORT_TBL_35_10.
                vIKeyDUR_HelperNCPI = AsHelper.MinOf(16, vISegmentYears_HelperNCPI);
                vTxtKeyActkey_HelperNCPI = Convert.ToString(vTxtMortTablePrefix_HelperNCPI + AsHelper.ToText(vIKeyAGELIMIT_HelperNCPI) + "_" + AsHelper.ToText(vIKeyDUR_HelperNCPI));
                vFNCPIRateFromMortTableCollectionMap_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI, vTxtKeyActkey_HelperNCPI));
                // The table rate is rounded to 3 places before any scaling, so later arithmetic
                // works from the rounded value.
                vFNCPIRateFromMortTableCollectionMap_HelperNCPI = AsHelper.Round(vFNCPIRateFromMortTableCollectionMap_HelperNCPI, 3);
                // Scales the rounded table rate by the segment rating and divides by the per-unit
                // rate. For example, 1.234 × 1.5 / 10 = 0.1851.
                vFNCPIRateFactor_HelperNCPI = vFNCPIRateFromMortTableCollectionMap_HelperNCPI * vFSegPermTableRating_HelperNCPI / vFSegNPRAnnualMinConvRate_HelperNCPI;
                // Caps the factor at 1, so the amount can never exceed the unit value.
                vFNCPIRate_HelperNCPI = AsHelper.MinOf(1d, vFNCPIRateFactor_HelperNCPI);
                // Rounds the product to 2 places. Continuing the example, 0.1851 × 98000 =
                // 18139.80.
                vFSegmentNPR_HelperNCPI = AsHelper.ToDouble(AsHelper.Round(vFNCPIRate_HelperNCPI * vFUnitValue_HelperNCPI, 2));
                // Records the base amount keyed by SegmentGUID. This map is published later as
                // DEBUG_SegmentNCPICollectionKey.
                AsHelper.CollectionSetValue(vDULSegmentCalculationRulesMapULPremiumOnly_HelperNCPI, SegmentGUID, vFSegmentNPR_HelperNCPI);
            }
            // Second product branch, for code "04". It computes a base amount from the issue face
            // amount and then adds the exempt and indexed layer amounts.
            if (vTxtSegmentProductCode_HelperNCPI == vTXT04Option_ULOption_ACME_SUL_0026)
            {
                vTxtKeyIssueFaceAmount_HelperNCPI = Convert.ToString("IssueFaceAmount_" + SegmentGUID);
                // Issue face amount of the segment. In both formulas below it scales the unit
                // value.
                vFSegmentAmount_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyIssueFaceAmount_HelperNCPI));
                vTxtKeySegmentPreviousNPRRate_HelperNCPI = Convert.ToString("SegmentPreviousNPRRate_" + SegmentGUID);
                // The segment's previous NPR amount is read directly, with no year check. In year
                // 1 it is whatever value the collection holds under this key.
                vFSegPreviousNPRRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeySegmentPreviousNPRRate_HelperNCPI));
                // Converted to a fraction with the same per-unit divisor as in the other branch.
                vFSegPreviousNPRRate_HelperNCPI = vFSegPreviousNPRRate_HelperNCPI / vFSegJuvPermAnnualFlatRate_HelperNCPI;
                // Stays zero for death benefit option "05" and in year 1, so the fund term drops
                // out of every unit value below.
                vFFundNPRRate_HelperNCPI = vFZERO_CommonConstants;
                if (DeathBenefitOption != vTXT05Option_ULOption_ACME_SUL_0025 && IllustrationYear > vI1_CommonConstants)
                {
                    vLFundNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLFundNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(0d), AsHelper.ToInt(0)));
                    // Shared fund NPR rate array, stored under a fixed key and not suffixed by
                    // SegmentGUID. The cast requires a List of nullable doubles.
                    vLFundNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, "FundNPRRateArrayKey");
                    // Prior-year entry at index IllustrationYear - 2, as in the other branch.
                    vFFundNPRRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLFundNPRRateArray_HelperNCPI, vIDurationinXMonths_HelperNCPI - 1));
                }
                // Option "05" uses the simple formula: issue face amount reduced by the previous
                // fraction.
                if (DeathBenefitOption == vTXT05Option_ULOption_ACME_SUL_0025)
                {
                    vFUnitValue_HelperNCPI = vFSegmentAmount_HelperNCPI * (1d - vFSegPreviousNPRRate_HelperNCPI);
                }
                // Every other option builds the unit value from face amount, fund value and net
                // amount at risk, then prorates it by this segment's share of FaceAmountUL.
                if (DeathBenefitOption != vTXT05Option_ULOption_ACME_SUL_0025)
                {
                    // The larger of face amount and fund value.
                    vFSegmentActualFaceAmount_HelperNCPI = AsHelper.MaxOf(FaceAmountUL, FundValue);
                    // Net amount at risk, floored at 0 when the fund exceeds the face amount.
                    vFSegmentActualNARForExcessInterestAmount_HelperNCPI = AsHelper.MaxOf(0d, FaceAmountUL - FundValue);
                    // For example, face 200000, fund 50000, previous fraction 0.01 and fund rate
                    // 0.02 give 200000 - 0.01 × 150000 - 0.02 × 50000 = 197500.
                    vFUnitValue_HelperNCPI = vFSegmentActualFaceAmount_HelperNCPI - (vFSegPreviousNPRRate_HelperNCPI * vFSegmentActualNARForExcessInterestAmount_HelperNCPI) - (vFFundNPRRate_HelperNCPI * FundValue);
                    // Prorates by segment amount over FaceAmountUL. Continuing the example with a
                    // segment of 100000, the result is 98750. A FaceAmountUL of 0 produces an
                    // infinite or NaN value under double division.
                    vFUnitValue_HelperNCPI = vFUnitValue_HelperNCPI * vFSegmentAmount_HelperNCPI / FaceAmountUL;
                }
                // Same age and duration key rule as the other branch, applied to the segment's own
                // issue age and segment years.
                vIKeyAGELIMIT_HelperNCPI = vIEffIssueAge_HelperNCPI + AsHelper.MaxOf(0, vISegmentYears_HelperNCPI - 16);
                vIKeyDUR_HelperNCPI = AsHelper.MinOf(16, vISegmentYears_HelperNCPI);
                vTxtKeyActkey_HelperNCPI = Convert.ToString(vTxtMortTablePrefix_HelperNCPI + AsHelper.ToText(vIKeyAGELIMIT_HelperNCPI) + "_" + AsHelper.ToText(vIKeyDUR_HelperNCPI));
                // The lookup, rounding, scaling, cap and 2-place rounding steps match the
                // "08"/"80" branch step for step, so changes to one branch usually belong in the
                // other too.
                vFNCPIRateFromMortTableCollectionMap_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI, vTxtKeyActkey_HelperNCPI));
                vFNCPIRateFromMortTableCollectionMap_HelperNCPI = AsHelper.Round(vFNCPIRateFromMortTableCollectionMap_HelperNCPI, 3);
                vFNCPIRateFactor_HelperNCPI = vFNCPIRateFromMortTableCollectionMap_HelperNCPI * vFSegPermTableRating_HelperNCPI / vFSegNPRAnnualMinConvRate_HelperNCPI;
                vFNCPIRate_HelperNCPI = AsHelper.MinOf(1d, vFNCPIRateFactor_HelperNCPI);
                vFSegmentNPR_HelperNCPI = AsHelper.ToDouble(AsHelper.Round(vFNCPIRate_HelperNCPI * vFUnitValue_HelperNCPI, 2));
                // The base amount goes into the same per-segment map, keyed by SegmentGUID. The
                // layer amounts below are added to vFSegmentNPR_HelperNCPI on top of it.
                AsHelper.CollectionSetValue(vDULSegmentCalculationRulesMapULPremiumOnly_HelperNCPI, SegmentGUID, vFSegmentNPR_HelperNCPI);
                vTxtKeyLayersRunningNPRRateArray_HelperNCPI = Convert.ToString("ExemptLayersRunningNPRRateArray_" + SegmentGUID);
                vLLayersRunningNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                vLLayersRunningNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(vFZERO_CommonConstants), AsHelper.ToInt(0)));
                // The exempt running NPR rate array is used here only for its length, which sets
                // how many exempt layers exist.
                vLLayersRunningNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersRunningNPRRateArray_HelperNCPI);
                vIExemptLayersCount_HelperNCPI = vLLayersRunningNPRRateArray_HelperNCPI.Count;
                // With no exempt layers, no layer arrays are read and the total stays at the base
                // amount.
                if (vIExemptLayersCount_HelperNCPI > vI0_CommonConstants)
                {
                    vTxtKeyLayersFaceAmountArray_HelperNCPI = Convert.ToString("ExemptLayersFaceAmountArray_" + SegmentGUID);
                    vLLayersFaceAmountArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLLayersFaceAmountArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>((double)vI0_CommonConstants), AsHelper.ToInt(0)));
                    // Layer arrays are parallel and indexed by layer position. The face amount,
                    // issue age, duration and previous rate arrays must each hold at least as many
                    // entries as the running rate array, or the index lookups in the loop go past
                    // their end.
                    vLLayersFaceAmountArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersFaceAmountArray_HelperNCPI);
                    vLExemptLayersFaceAmountArray_HelperNCPI = AsHelper.DeepClone(vLLayersFaceAmountArray_HelperNCPI);
                    vTxtKeyLayersIssueAgeArray_HelperNCPI = Convert.ToString("ExemptLayersIssueAgeArray_" + SegmentGUID);
                    vLLayersIssueAgeArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
                    vLLayersIssueAgeArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(vI0_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersIssueAgeArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersIssueAgeArray_HelperNCPI);
                    vTxtKeyLayersDurationArray_HelperNCPI = Convert.ToString("ExemptLayersDurationArray_" + SegmentGUID);
                    vLLayersDurationArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
                    vLLayersDurationArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(vI0_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersDurationArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersDurationArray_HelperNCPI);
                    vTxtKeyLayersPreviousNPRRateArray_HelperNCPI = Convert.ToString("ExemptLayersPreviousNPRRateArray_" + SegmentGUID);
                    vLLayersPreviousNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLLayersPreviousNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(vFZERO_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersPreviousNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersPreviousNPRRateArray_HelperNCPI);
                    vLExemptLayersPreviousNPRRateArray_HelperNCPI = AsHelper.DeepClone(vLLayersPreviousNPRRateArray_HelperNCPI);
                    // Holds each exempt layer's own amount keyed by 1-based layer number, so layer
                    // index 0 is stored under 1.
                    vDExemptLayersNCPI_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
                    // Each layer adds its own amount to the running total, which already contains
                    // the base amount. Order does not change the sum, only the intermediate totals
                    // recorded per iteration.
                    for (vILayerCounter_HelperNCPI = 0; vILayerCounter_HelperNCPI < vIExemptLayersCount_HelperNCPI; vILayerCounter_HelperNCPI++)
                    {
                        vILayerIndex_HelperNCPI = vILayerCounter_HelperNCPI;
                        vILayerCounterPlus1_HelperNCPI = vILayerIndex_HelperNCPI + 1;
                        // Reset on every layer, so a layer whose duration is 0 or less adds
                        // nothing to the total.
                        vFLayerNCPI_HelperNCPI = vFZERO_CommonConstants;
                        vILayerDuration_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersDurationArray_HelperNCPI, vILayerIndex_HelperNCPI));
                        // Only layers with a positive duration get an amount.
                        if (vILayerDuration_HelperNCPI > vI0_CommonConstants)
                        {
                            vFLayerFaceAmount_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersFaceAmountArray_HelperNCPI, vILayerIndex_HelperNCPI));
                            vILayerIssueAge_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersIssueAgeArray_HelperNCPI, vILayerIndex_HelperNCPI));
                            vFLayerPreviousNPRRate_HelperNCPI = vFZERO_CommonConstants;
                            // A layer in its first duration has no previous rate, the same way
                            // year 1 has none for the segment.
                            if (vILayerDuration_HelperNCPI > vI1_CommonConstants)
                            {
                                vFLayerPreviousNPRRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersPreviousNPRRateArray_HelperNCPI, vILayerIndex_HelperNCPI));
                                // Same per-unit divisor as the segment-level previous rate.
                                vFLayerPreviousNPRRate_HelperNCPI = vFLayerPreviousNPRRate_HelperNCPI / vFSegJuvPermAnnualFlatRate_HelperNCPI;
                            }
                            // Option "05" uses the layer's face amount reduced by its previous
                            // fraction.
                            if (DeathBenefitOption == vTXT05Option_ULOption_ACME_SUL_0025)
                            {
                                vFUnitValue_HelperNCPI = vFLayerFaceAmount_HelperNCPI * (1d - vFLayerPreviousNPRRate_HelperNCPI);
                            }
                            if (DeathBenefitOption != vTXT05Option_ULOption_ACME_SUL_0025)
                            {
                                // The same formula as the segment-level case, but it uses the
                                // layer's previous fraction and prorates by the layer face amount
                                // over FaceAmountUL. The fund term still uses the segment-wide
                                // fund rate.
                                vFUnitValue_HelperNCPI = (AsHelper.MaxOf(FaceAmountUL, FundValue) - (vFLayerPreviousNPRRate_HelperNCPI * AsHelper.MaxOf(0d, FaceAmountUL - FundValue)) - (vFFundNPRRate_HelperNCPI * FundValue)) * vFLayerFaceAmount_HelperNCPI / FaceAmountUL;
                            }
                            // The table key uses the layer's own issue age and duration with the
                            // 16-year cap. For example, a layer issued at 40 with duration 18
                            // reads MORT_TBL_42_16.
                            vIKeyAGELIMIT_HelperNCPI = vILayerIssueAge_HelperNCPI + AsHelper.MaxOf(0, vILayerDuration_HelperNCPI - 16);
                            vIKeyDUR_HelperNCPI = AsHelper.MinOf(16, vILayerDuration_HelperNCPI);
                            vTxtKeyLayerActkey_HelperNCPI = Convert.ToString(vTxtMortTablePrefix_HelperNCPI + AsHelper.ToText(vIKeyAGELIMIT_HelperNCPI) + "_" + AsHelper.ToText(vIKeyDUR_HelperNCPI));
                            // Layers read the same mortality table map as the base amount, chosen
                            // once from the segment's gender and tobacco basis.
                            vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI, vTxtKeyLayerActkey_HelperNCPI));
                            vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI = AsHelper.Round(vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI, 3);
                            vFNCPIRateFactor_HelperNCPI = vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI * vFSegPermTableRating_HelperNCPI / vFSegNPRAnnualMinConvRate_HelperNCPI;
                            vFNCPIRate_HelperNCPI = AsHelper.MinOf(1d, vFNCPIRateFactor_HelperNCPI);
                            // Rounded to 2 places per layer before it is added, so the total is a
                            // sum of rounded parts.
                            vFLayerNCPI_HelperNCPI = AsHelper.ToDouble(AsHelper.Round(vFNCPIRate_HelperNCPI * vFUnitValue_HelperNCPI, 2));
                            AsHelper.CollectionSetValue(vDExemptLayersNCPI_HelperNCPI, vILayerCounterPlus1_HelperNCPI, vFLayerNCPI_HelperNCPI);
                        }
                        // Accumulates into the value Execute returns.
                        vFSegmentNPR_HelperNCPI = vFSegmentNPR_HelperNCPI + vFLayerNCPI_HelperNCPI;
                        // Written under the same IllustrationYear key on every iteration. The last
                        // write wins, leaving the total of the base amount plus all exempt layers.
                        AsHelper.CollectionSetValue(vDULSegmentCalculationRulesMapULDBLevelDBOAOnly_HelperNCPI, IllustrationYear, vFSegmentNPR_HelperNCPI);
                    }
                }
                vTxtKeyLayersRunningNPRRateArray_HelperNCPI = Convert.ToString("IndexedLayersRunningNPRRateArray_" + SegmentGUID);
                vLLayersRunningNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                vLLayersRunningNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(vFZERO_CommonConstants), AsHelper.ToInt(0)));
                // The indexed layers are counted from their own running rate array. Processing
                // continues from the total left after the exempt layers.
                vLLayersRunningNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersRunningNPRRateArray_HelperNCPI);
                vIIndexedLayersCount_HelperNCPI = vLLayersRunningNPRRateArray_HelperNCPI.Count;
                // With no indexed layers, the total keeps the base amount plus any exempt layers.
                if (vIIndexedLayersCount_HelperNCPI > vI0_CommonConstants)
                {
                    vTxtKeyLayersFaceAmountArray_HelperNCPI = Convert.ToString("IndexedLayersFaceAmountArray_" + SegmentGUID);
                    vLLayersFaceAmountArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLLayersFaceAmountArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>((double)vI0_CommonConstants), AsHelper.ToInt(0)));
                    // The indexed layer arrays follow the same parallel-by-position rule as the
                    // exempt ones, under "IndexedLayers…" keys.
                    vLLayersFaceAmountArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersFaceAmountArray_HelperNCPI);
                    vLIndexedLayersFaceAmountArray_HelperNCPI = AsHelper.DeepClone(vLLayersFaceAmountArray_HelperNCPI);
                    vTxtKeyLayersIssueAgeArray_HelperNCPI = Convert.ToString("IndexedLayersIssueAgeArray_" + SegmentGUID);
                    vLLayersIssueAgeArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
                    vLLayersIssueAgeArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(vI0_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersIssueAgeArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersIssueAgeArray_HelperNCPI);
                    vTxtKeyLayersDurationArray_HelperNCPI = Convert.ToString("IndexedLayersDurationArray_" + SegmentGUID);
                    vLLayersDurationArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<int>>(AsHelper.ToInt(0));
                    vLLayersDurationArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<int>>(new System.Nullable<int>(vI0_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersDurationArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<int>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersDurationArray_HelperNCPI);
                    vTxtKeyLayersPreviousNPRRateArray_HelperNCPI = Convert.ToString("IndexedLayersPreviousNPRRateArray_" + SegmentGUID);
                    vLLayersPreviousNPRRateArray_HelperNCPI = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
                    vLLayersPreviousNPRRateArray_HelperNCPI.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(vFZERO_CommonConstants), AsHelper.ToInt(0)));
                    vLLayersPreviousNPRRateArray_HelperNCPI = (System.Collections.Generic.List<System.Nullable<double>>)AsHelper.ItemAtIndex(SegmentsDataCollection, vTxtKeyLayersPreviousNPRRateArray_HelperNCPI);
                    vLIndexedLayersPreviousNPRRateArray_HelperNCPI = AsHelper.DeepClone(vLLayersPreviousNPRRateArray_HelperNCPI);
                    vDIndexedLayersNCPI_HelperNCPI = new System.Collections.Generic.Dictionary<string, object>();
                    // Same per-layer calculation as the exempt loop. Each amount adds onto the
                    // running total, which by now includes the base amount and all exempt layers.
                    for (vILayerCounter_HelperNCPI = 0; vILayerCounter_HelperNCPI < vIIndexedLayersCount_HelperNCPI; vILayerCounter_HelperNCPI++)
                    {
                        vILayerIndex_HelperNCPI = vILayerCounter_HelperNCPI;
                        vILayerCounterPlus1_HelperNCPI = vILayerIndex_HelperNCPI + 1;
                        vFLayerNCPI_HelperNCPI = vFZERO_CommonConstants;
                        vILayerDuration_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersDurationArray_HelperNCPI, vILayerIndex_HelperNCPI));
                        // Layers with zero or negative duration contribute 0 because
                        // vFLayerNCPI_HelperNCPI was just reset.
                        if (vILayerDuration_HelperNCPI > vI0_CommonConstants)
                        {
                            vFLayerFaceAmount_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersFaceAmountArray_HelperNCPI, vILayerIndex_HelperNCPI));
                            vILayerIssueAge_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersIssueAgeArray_HelperNCPI, vILayerIndex_HelperNCPI));
                            vILayerDuration_HelperNCPI = AsHelper.ToInt(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersDurationArray_HelperNCPI, vILayerIndex_HelperNCPI));
                            vFLayerPreviousNPRRate_HelperNCPI = vFZERO_CommonConstants;
                            // First-duration indexed layers also use a previous fraction of 0.
                            if (vILayerDuration_HelperNCPI > vI1_CommonConstants)
                            {
                                vFLayerPreviousNPRRate_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)vLLayersPreviousNPRRateArray_HelperNCPI, vILayerIndex_HelperNCPI));
                                vFLayerPreviousNPRRate_HelperNCPI = vFLayerPreviousNPRRate_HelperNCPI / vFSegJuvPermAnnualFlatRate_HelperNCPI;
                            }
                            // The two death benefit formulas are the same as in the exempt loop.
                            if (DeathBenefitOption == vTXT05Option_ULOption_ACME_SUL_0025)
                            {
                                vFUnitValue_HelperNCPI = vFLayerFaceAmount_HelperNCPI * (1d - vFLayerPreviousNPRRate_HelperNCPI);
                            }
                            if (DeathBenefitOption != vTXT05Option_ULOption_ACME_SUL_0025)
                            {
                                vFUnitValue_HelperNCPI = (AsHelper.MaxOf(FaceAmountUL, FundValue) - (vFLayerPreviousNPRRate_HelperNCPI * AsHelper.MaxOf(0d, FaceAmountUL - FundValue)) - (vFFundNPRRate_HelperNCPI * FundValue)) * vFLayerFaceAmount_HelperNCPI / FaceAmountUL;
                            }
                            // Table key from the indexed layer's issue age and duration, capped as
                            // before.
                            vIKeyAGELIMIT_HelperNCPI = vILayerIssueAge_HelperNCPI + AsHelper.MaxOf(0, vILayerDuration_HelperNCPI - 16);
                            vIKeyDUR_HelperNCPI = AsHelper.MinOf(16, vILayerDuration_HelperNCPI);
                            vTxtKeyLayerActkey_HelperNCPI = Convert.ToString(vTxtMortTablePrefix_HelperNCPI + AsHelper.ToText(vIKeyAGELIMIT_HelperNCPI) + "_" + AsHelper.ToText(vIKeyDUR_HelperNCPI));
                            vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI = AsHelper.ToDouble(AsHelper.ItemAtIndex(vDMortalityTableCollectionMapJuvenileWithClass_HelperNCPI, vTxtKeyLayerActkey_HelperNCPI));
                            vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI = AsHelper.Round(vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI, 3);
                            vFNCPIRateFactor_HelperNCPI = vFNCPIRateLayerFromMortTableCollectionMap_HelperNCPI * vFSegPermTableRating_HelperNCPI / vFSegNPRAnnualMinConvRate_HelperNCPI;
                            vFNCPIRate_HelperNCPI = AsHelper.MinOf(1d, vFNCPIRateFactor_HelperNCPI);
                            // Rounded to 2 places before it is added to the total.
                            vFLayerNCPI_HelperNCPI = AsHelper.ToDouble(AsHelper.Round(vFNCPIRate_HelperNCPI * vFUnitValue_HelperNCPI, 2));
                            // Keyed by 1-based layer number, like the exempt layer map.
                            AsHelper.CollectionSetValue(vDIndexedLayersNCPI_HelperNCPI, vILayerCounterPlus1_HelperNCPI, vFLayerNCPI_HelperNCPI);
                        }
                        vFSegmentNPR_HelperNCPI = vFSegmentNPR_HelperNCPI + vFLayerNCPI_HelperNCPI;
                        // Overwritten per iteration under IllustrationYear. After the loop it
                        // holds the full total: base, exempt layers and indexed layers.
                        AsHelper.CollectionSetValue(vDULSegmentCalculationRulesMapULDBIncreasingDBOA_HelperNCPI, IllustrationYear, vFSegmentNPR_HelperNCPI);
                    }
                }
            }
            // Replaces these entries in the caller's collection on every call. A later call for
            // another segment overwrites what an earlier one wrote, so readers must consume them
            // before the next call.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_SegmentNCPICollectionKey", vDULSegmentCalculationRulesMapULPremiumOnly_HelperNCPI);
            // Base amount plus exempt layers, recorded only when the "04" branch found exempt
            // layers.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_ULANCPICollectionKey", vDULSegmentCalculationRulesMapULDBLevelDBOAOnly_HelperNCPI);
            // The complete total, recorded only when the "04" branch found indexed layers.
            AsHelper.CollectionSetValue(SegmentsDataCollection, "DEBUG_ELANCPICollectionKey", vDULSegmentCalculationRulesMapULDBIncreasingDBOA_HelperNCPI);
            // The base amount for "08"/"80"; the base amount plus every positive-duration layer
            // amount for "04"; 0 for any other product code.
            return vFSegmentNPR_HelperNCPI;
        }
    }
}
