/*
 * Copies the current illustration year's net premium rates out of per-segment rate arrays into
 * single-value entries and running layer arrays. It reads the year from ScenarioDataCollection and
 * finds the nested segments dictionary stored there. It then walks the base segment GUIDs, then
 * the term segment GUIDs, and acts only on segments whose status code is "01". For each such base
 * segment it also snapshots the exempt and indexed running layer arrays into "previous" arrays,
 * then refills the running arrays from per-layer rate arrays. Last, the fund rate for the year is
 * written onto ScenarioDataCollection itself, which is returned. Every key is a fixed prefix
 * joined to a segment GUID, and all reads and writes go through the shared AsHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Holds no state of its own apart from AsHelper; everything Execute reads or writes lives in
    /// the dictionaries passed to it, so results depend only on what those dictionaries hold when
    /// it is called.
    /// </summary>
    public static class Function_ULIllustrationUpdateNPRLayers
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized and shared by
        /// every call to Execute. All key lookups, type conversions, clones and writes below go
        /// through it, so what happens on a missing key or an out-of-range index is decided by this
        /// helper.
        /// </summary>
        static private readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Updates the nested segments dictionary and ScenarioDataCollection, then returns
        /// ScenarioDataCollection. Precondition: ScenarioDataCollection holds IllustrationYearKey
        /// and SegmentsDataCollectionKey. The segments dictionary holds BaseSegmentsGUIDArrayKey,
        /// TermSegmentsGUIDArrayKey and FundNPRRateArrayKey, plus the per-GUID keys built inside
        /// the loops for every segment whose status is "01".
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx, Dictionary<string, dynamic> ScenarioDataCollection)
        {
            // Each local is first declared with a type default. The named constants get their
            // working values in the assignment block after the declarations, and the remaining
            // locals are filled from the dictionaries as the loops run.
            double CV_SV_Multiple___ULIllustrationUpdateNPRLayers = 0;
            int One_Integer___ULIllustrationUpdateNPRLayers = 0;
            double One___ULIllustrationUpdateNPRLayers = 0;
            double Zero_Double___ULIllustrationUpdateNPRLayers = 0;
            int Zero_Integer___ULIllustrationUpdateNPRLayers = 0;
            int Negative_One___ULIllustrationUpdateNPRLayers = 0;
            double Success_Code___ULIllustrationUpdateNPRLayers = 0;
            string Status_CHECKED___ULIllustrationUpdateNPRLayers = "";
            string Status_UNCHECKED___ULIllustrationUpdateNPRLayers = "";
            bool Status_ACTIVE___ULIllustrationUpdateNPRLayers = false;
            bool Status_NOT_ACTIVE___ULIllustrationUpdateNPRLayers = false;
            string Segment_Record_Type___ULIllustrationUpdateNPRLayers = "";
            string RPB_Record_Type___ULIllustrationUpdateNPRLayers = "";
            int basePlanType___ULIllustrationUpdateNPRLayers = 0;
            int riderPlanType___ULIllustrationUpdateNPRLayers = 0;
            string Yes_Or_No___ULIllustrationUpdateNPRLayers = "";
            double azero1___ULIllustrationUpdateNPRLayers = 0;
            int aNUM2___ULIllustrationUpdateNPRLayers = 0;
            string NLGAddnlGenericPremTypFlagOneYrTerm_OR___ULIllustrationUpdateNPRLayers = "";
            string NLGAddnlGenericPremTypFlagConstLvl_OR___ULIllustrationUpdateNPRLayers = "";
            string NLGAddnlGenericPremTypFlagThreeYrTerm_OR___ULIllustrationUpdateNPRLayers = "";
            string NLGAddnlGenericPremTypFlagFiveYrTerm_OR___ULIllustrationUpdateNPRLayers = "";
            string NLGAddnlGenericPremTypFlagFourYrTerm_OR___ULIllustrationUpdateNPRLayers = "";
            string Plan_Type_Level_Term___ULIllustrationUpdateNPRLayers = "";
            string Plan_Type_UL___ULIllustrationUpdateNPRLayers = "";
            string Plan_Type_YRT___ULIllustrationUpdateNPRLayers = "";
            string Plan_Type_WL___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Preferred_Plus_NS___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Preferred_Plus_NNs___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Preferred_Non_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Preferred_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Standard_Non_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Standard_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Substandard___ULIllustrationUpdateNPRLayers = "";
            string NLGMortTableIndicator_Youth_Term___ULIllustrationUpdateNPRLayers = "";
            string MortTableYouthTable___ULIllustrationUpdateNPRLayers = "";
            string NLGRateClass_Non_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGRateClass_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLGAddnlGenericPremTypFlag___ULIllustrationUpdateNPRLayers = "";
            string NLGCurrentBaseNoLapseGuarantee___ULIllustrationUpdateNPRLayers = "";
            string NLGRiderTableRatingClass___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefitRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit01CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit01CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit02CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit02CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit03CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit03CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit04CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit04CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit05CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = "";
            string NLGBenefit05CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = "";
            string Dynamic_Swtich_Flag_No___ULIllustrationUpdateNPRLayers = "";
            string Dynamic_Swtich_Flag_Yes___ULIllustrationUpdateNPRLayers = "";
            string NLG_Assumption_TestCode_37___ULIllustrationUpdateNPRLayers = "";
            string NLG_Assumption_TestCode_01___ULIllustrationUpdateNPRLayers = "";
            string NLG_Assumption_TestCode_35___ULIllustrationUpdateNPRLayers = "";
            string NLG_Assumption_TestCode_20___ULIllustrationUpdateNPRLayers = "";
            string NLG_Assumption_TestCode_07___ULIllustrationUpdateNPRLayers = "";
            string NLGAssumptionTestSequenceNumber___ULIllustrationUpdateNPRLayers = "";
            string Loan_Option_Code_01___ULIllustrationUpdateNPRLayers = "";
            string Loan_Option_Code_02___ULIllustrationUpdateNPRLayers = "";
            string Segment_Is_Closed_Block___ULIllustrationUpdateNPRLayers = "";
            string Segment_Is_Inforce_Segment___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataAddnlDataSeg_00___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataAddnlDataSeg_11___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataAddnlDataSeg_10___ULIllustrationUpdateNPRLayers = "";
            string segmentTypeBase___ULIllustrationUpdateNPRLayers = "";
            string segmentTypeTerm___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataAddnlDataFlagSeg = "";
            string NLG_AddDataAddnlDataSeg_34 = "";
            string NLG_AddDataAddnlDataSeg_01___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_03___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_12___ULIllustrationUpdateNPRLayers = "";
            string Description_NO_BENEFITS___ULIllustrationUpdateNPRLayers = "";
            string Description_LONG_TERM_CARE___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_01___ULIllustrationUpdateNPRLayers = "";
            string NLG_Rider_Codes___ULIllustrationUpdateNPRLayers = "";
            string Rider_Code_01___ULIllustrationUpdateNPRLayers = "";
            string Rider_Code_02___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_02___ULIllustrationUpdateNPRLayers = "";
            string LC_Status_Code_04___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_996___ULIllustrationUpdateNPRLayers = "";
            string LC_Status_Code_31___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataLCStatus_999___ULIllustrationUpdateNPRLayers = "";
            string LC_Status_Code_08___ULIllustrationUpdateNPRLayers = "";
            string NLGAddDataRiderPlanCode_3401___ULIllustrationUpdateNPRLayers = "";
            string NLGAddDataRiderPlanCode_3402___ULIllustrationUpdateNPRLayers = "";
            string NLGAddDataRiderPlanCode_3403___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataRiderPlanCode_520___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataRiderPlanCode_530___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataBaseUltimateRateType___ULIllustrationUpdateNPRLayers = "";
            string NLG_AddDataBaseMortalityDiv___ULIllustrationUpdateNPRLayers = "";
            string NLG_AdmainRatingClassCode_Non_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLG_AdmainRatingClassCode_Smoker___ULIllustrationUpdateNPRLayers = "";
            string NLG_AdmainRatingClassCode_Substandard___ULIllustrationUpdateNPRLayers = "";
            string UltimateRateTypeVitality12Class___ULIllustrationUpdateNPRLayers = "";
            string StatusCodeCoreWithdrawn___ULIllustrationUpdateNPRLayers = "";
            string StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers = "";
            string ProductCode_T10___ULIllustrationUpdateNPRLayers = "";
            string ProductCode_T10RPB___ULIllustrationUpdateNPRLayers = "";
            string ProductCode_T15___ULIllustrationUpdateNPRLayers = "";
            string ProductCode_T20___ULIllustrationUpdateNPRLayers = "";
            string ProductCode_T30___ULIllustrationUpdateNPRLayers = "";
            int aNUM3 = 0;
            int smallYear___ULIllustrationUpdateNPRLayers = 0;
            int zeroValue1 = 0;
            int SVYear___ULIllustrationUpdateNPRLayers = 0;
            int i_1 = 0;
            int i_2 = 0;
            int i_3 = 0;
            int i_4 = 0;
            // Starts as an empty dictionary and is replaced by the one stored under
            // SegmentsDataCollectionKey before any read or write.
            Dictionary<string, dynamic> t_SegmentDictionary___ULIllustrationUpdateNPRLayers = new Dictionary<string, dynamic>();
            // Zero_Integer is still its declared 0 at this point, so both the capacity and the
            // number of repeated fill values are 0 and the list starts empty. The actual GUID list
            // is fetched later. Every list declared below follows the same pattern.
            List<string> t_BaseSegmentsGUIDArray___ULIllustrationUpdateNPRLayers = new List<string>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_BaseSegmentsGUIDArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat(Convert.ToString(""), System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            int j_baseSegmentsCount = 0;
            int j_baseSegmentIndex = 0;
            string s_baseSegmentGUID___ULIllustrationUpdateNPRLayers = string.Empty;
            string s_segmentStatusVariableName = string.Empty;
            string s_segmentStatusCode___ULIllustrationUpdateNPRLayers = string.Empty;
            string s_NPRRateArrayVariableName___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_NPRArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_NPRArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            double d_NPRRateValue___ULIllustrationUpdateNPRLayers = 0;
            string s_NPRRateVariableName___ULIllustrationUpdateNPRLayers = string.Empty;
            string s_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            string s_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            // A list copy of the still-empty running array, so it also starts empty. For each
            // issued base segment it is replaced by a clone of that segment's running array.
            List<double?> t_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = System.Linq.Enumerable.ToList<double?>(t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.ToArray());
            int j_exemptRunningNPRArrayCount___ULIllustrationUpdateNPRLayers = 0;
            int j_exemptRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers = 0;
            int j_exemptLayerIndex___ULIllustrationUpdateNPRLayers = 0;
            string s_exemptNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_exemptNPRRateArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_exemptNPRRateArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            string s_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            string s_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = System.Linq.Enumerable.ToList<double?>(t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.ToArray());
            int j_indexedRunningNPRArrayCount___ULIllustrationUpdateNPRLayers = 0;
            int j_indexedRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers = 0;
            int j_indexedLayerIndex___ULIllustrationUpdateNPRLayers = 0;
            string s_indexedNPRRateArray___ULIllustrationUpdateNPRLayers = string.Empty;
            List<double?> t_indexedNPRRateArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_indexedNPRRateArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            List<string> t_TermSegmentsGUIDArray___ULIllustrationUpdateNPRLayers = new List<string>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_TermSegmentsGUIDArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat(Convert.ToString(""), System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            int j_termSegmentsCount = 0;
            int j_termSegmentIndex = 0;
            string s_termSegmentGUID___ULIllustrationUpdateNPRLayers = string.Empty;
            // Starts empty and is replaced by the scenario-wide fund rate array after both segment
            // loops finish.
            List<double?> t_fundNPRArray___ULIllustrationUpdateNPRLayers = new List<double?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)); t_fundNPRArray___ULIllustrationUpdateNPRLayers.AddRange(Enumerable.Repeat<double?>(Zero_Double___ULIllustrationUpdateNPRLayers, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateNPRLayers)));
            double d_fundNPRRateValue___ULIllustrationUpdateNPRLayers = 0;
            CV_SV_Multiple___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(999999999999); // CV_SV_Multiple
            One_Integer___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(1); // One_Integer
            One___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(1); // One
            Zero_Double___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(0); // Zero_Double
            // Zero_Integer is 0. The exempt and indexed layer loops run only when a running
            // array's count is greater than this. An empty layer array is therefore neither
            // refilled nor stored back, although its previous-array snapshot is still stored.
            Zero_Integer___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(0); // Zero_Integer
            Negative_One___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(-1); // Negative_One
            Success_Code___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(-1); // Success_Code
            Status_CHECKED___ULIllustrationUpdateNPRLayers = System.Convert.ToString("CHECKED");// Status_CHECKED
            Status_UNCHECKED___ULIllustrationUpdateNPRLayers = System.Convert.ToString("UNCHECKED");// Status_UNCHECKED
            Status_ACTIVE___ULIllustrationUpdateNPRLayers = AsHelper.ToBool(true); // Status_ACTIVE
            Status_NOT_ACTIVE___ULIllustrationUpdateNPRLayers = AsHelper.ToBool(false); // Status_NOT_ACTIVE
            Segment_Record_Type___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// Segment_Record_Type
            RPB_Record_Type___ULIllustrationUpdateNPRLayers = System.Convert.ToString("00");// RPB_Record_Type
            basePlanType___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(1); // basePlanType
            riderPlanType___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(0); // riderPlanType
            Yes_Or_No___ULIllustrationUpdateNPRLayers = System.Convert.ToString("NA");// Yes_Or_No
            azero1___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(3.141592); // azero1
            aNUM2___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(2); // aNUM2
            NLGAddnlGenericPremTypFlagOneYrTerm_OR___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlagOneYrTerm_OR
            NLGAddnlGenericPremTypFlagConstLvl_OR___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLGAddnlGenericPremTypFlagConstLvl_OR
            NLGAddnlGenericPremTypFlagThreeYrTerm_OR___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlagThreeYrTerm_OR
            NLGAddnlGenericPremTypFlagFiveYrTerm_OR___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLGAddnlGenericPremTypFlagFiveYrTerm_OR
            NLGAddnlGenericPremTypFlagFourYrTerm_OR___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// NLGAddnlGenericPremTypFlagFourYrTerm_OR
            Plan_Type_Level_Term___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// Plan_Type_Level_Term
            Plan_Type_UL___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// Plan_Type_UL
            Plan_Type_YRT___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// Plan_Type_YRT
            Plan_Type_WL___ULIllustrationUpdateNPRLayers = System.Convert.ToString("04");// Plan_Type_WL
            NLGMortTableIndicator_Preferred_Plus_NS___ULIllustrationUpdateNPRLayers = System.Convert.ToString("37");// NLGMortTableIndicator_Preferred_Plus_NS
            NLGMortTableIndicator_Preferred_Plus_NNs___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGMortTableIndicator_Preferred_Plus_NNs
            NLGMortTableIndicator_Preferred_Non_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("35");// NLGMortTableIndicator_Preferred_Non_Smoker
            NLGMortTableIndicator_Preferred_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("20");// NLGMortTableIndicator_Preferred_Smoker
            NLGMortTableIndicator_Standard_Non_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("07");// NLGMortTableIndicator_Standard_Non_Smoker
            NLGMortTableIndicator_Standard_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("00");// NLGMortTableIndicator_Standard_Smoker
            NLGMortTableIndicator_Substandard___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGMortTableIndicator_Substandard
            NLGMortTableIndicator_Youth_Term___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLGMortTableIndicator_Youth_Term
            MortTableYouthTable___ULIllustrationUpdateNPRLayers = System.Convert.ToString("11");// MortTableYouthTable
            NLGRateClass_Non_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("10");// NLGRateClass_Non_Smoker
            NLGRateClass_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("79");// NLGRateClass_Smoker
            NLGAddnlGenericPremTypFlag___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlag
            NLGCurrentBaseNoLapseGuarantee___ULIllustrationUpdateNPRLayers = System.Convert.ToString("04");// NLGCurrentBaseNoLapseGuarantee
            NLGRiderTableRatingClass___ULIllustrationUpdateNPRLayers = System.Convert.ToString("71");// NLGRiderTableRatingClass
            NLGBenefitRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("34");// NLGBenefitRiderTableRating
            NLGBenefit01CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGBenefit01CurrentRiderTableRating
            NLGBenefit01CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLGBenefit01CurrentCostOfInsRatesRidr
            NLGBenefit02CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// NLGBenefit02CurrentRiderTableRating
            NLGBenefit02CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = System.Convert.ToString("04");// NLGBenefit02CurrentCostOfInsRatesRidr
            NLGBenefit03CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGBenefit03CurrentRiderTableRating
            NLGBenefit03CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLGBenefit03CurrentCostOfInsRatesRidr
            NLGBenefit04CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("04");// NLGBenefit04CurrentRiderTableRating
            NLGBenefit04CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = System.Convert.ToString("34");// NLGBenefit04CurrentCostOfInsRatesRidr
            NLGBenefit05CurrentRiderTableRating___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// NLGBenefit05CurrentRiderTableRating
            NLGBenefit05CurrentCostOfInsRatesRidr___ULIllustrationUpdateNPRLayers = System.Convert.ToString("05");// NLGBenefit05CurrentCostOfInsRatesRidr
            Dynamic_Swtich_Flag_No___ULIllustrationUpdateNPRLayers = System.Convert.ToString("300");// Dynamic_Swtich_Flag_No
            Dynamic_Swtich_Flag_Yes___ULIllustrationUpdateNPRLayers = System.Convert.ToString("341");// Dynamic_Swtich_Flag_Yes
            NLG_Assumption_TestCode_37___ULIllustrationUpdateNPRLayers = System.Convert.ToString("301");// NLG_Assumption_TestCode_37
            NLG_Assumption_TestCode_01___ULIllustrationUpdateNPRLayers = System.Convert.ToString("340");// NLG_Assumption_TestCode_01
            NLG_Assumption_TestCode_35___ULIllustrationUpdateNPRLayers = System.Convert.ToString("701");// NLG_Assumption_TestCode_35
            NLG_Assumption_TestCode_20___ULIllustrationUpdateNPRLayers = System.Convert.ToString("700");// NLG_Assumption_TestCode_20
            NLG_Assumption_TestCode_07___ULIllustrationUpdateNPRLayers = System.Convert.ToString("34");// NLG_Assumption_TestCode_07
            NLGAssumptionTestSequenceNumber___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLGAssumptionTestSequenceNumber
            Loan_Option_Code_01___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// Loan_Option_Code_01
            Loan_Option_Code_02___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// Loan_Option_Code_02
            Segment_Is_Closed_Block___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// Segment_Is_Closed_Block
            Segment_Is_Inforce_Segment___ULIllustrationUpdateNPRLayers = System.Convert.ToString("03");// Segment_Is_Inforce_Segment
            NLG_AddDataAddnlDataSeg_00___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLG_AddDataAddnlDataSeg_00
            NLG_AddDataAddnlDataSeg_11___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLG_AddDataAddnlDataSeg_11
            NLG_AddDataAddnlDataSeg_10___ULIllustrationUpdateNPRLayers = System.Convert.ToString("04");// NLG_AddDataAddnlDataSeg_10
            segmentTypeBase___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// segmentTypeBase
            segmentTypeTerm___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// segmentTypeTerm
            NLG_AddDataAddnlDataFlagSeg = System.Convert.ToString("03");// NLG_AddDataAddnlDataFlagSeg
            NLG_AddDataAddnlDataSeg_34 = System.Convert.ToString("12");// NLG_AddDataAddnlDataSeg_34
            NLG_AddDataAddnlDataSeg_01___ULIllustrationUpdateNPRLayers = System.Convert.ToString("22");// NLG_AddDataAddnlDataSeg_01
            NLG_AddDataLCStatus_03___ULIllustrationUpdateNPRLayers = System.Convert.ToString("00");// NLG_AddDataLCStatus_03
            NLG_AddDataLCStatus_12___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLG_AddDataLCStatus_12
            Description_NO_BENEFITS___ULIllustrationUpdateNPRLayers = System.Convert.ToString("75");// Description_NO_BENEFITS
            Description_LONG_TERM_CARE___ULIllustrationUpdateNPRLayers = System.Convert.ToString("76");// Description_LONG_TERM_CARE
            NLG_AddDataLCStatus_01___ULIllustrationUpdateNPRLayers = System.Convert.ToString("77");// NLG_AddDataLCStatus_01
            NLG_Rider_Codes___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// NLG_Rider_Codes
            Rider_Code_01___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// Rider_Code_01
            Rider_Code_02___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// Rider_Code_02
            NLG_AddDataLCStatus_02___ULIllustrationUpdateNPRLayers = System.Convert.ToString("78");// NLG_AddDataLCStatus_02
            LC_Status_Code_04___ULIllustrationUpdateNPRLayers = System.Convert.ToString("80");// LC_Status_Code_04
            NLG_AddDataLCStatus_996___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLG_AddDataLCStatus_996
            LC_Status_Code_31___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// LC_Status_Code_31
            NLG_AddDataLCStatus_999___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLG_AddDataLCStatus_999
            LC_Status_Code_08___ULIllustrationUpdateNPRLayers = System.Convert.ToString("08");// LC_Status_Code_08
            NLGAddDataRiderPlanCode_3401___ULIllustrationUpdateNPRLayers = System.Convert.ToString("3401");// NLGAddDataRiderPlanCode_3401
            NLGAddDataRiderPlanCode_3402___ULIllustrationUpdateNPRLayers = System.Convert.ToString("3402");// NLGAddDataRiderPlanCode_3402
            NLGAddDataRiderPlanCode_3403___ULIllustrationUpdateNPRLayers = System.Convert.ToString("3403");// NLGAddDataRiderPlanCode_3403
            NLG_AddDataRiderPlanCode_520___ULIllustrationUpdateNPRLayers = System.Convert.ToString("131");// NLG_AddDataRiderPlanCode_520
            NLG_AddDataRiderPlanCode_530___ULIllustrationUpdateNPRLayers = System.Convert.ToString("137");// NLG_AddDataRiderPlanCode_530
            NLG_AddDataBaseUltimateRateType___ULIllustrationUpdateNPRLayers = System.Convert.ToString("520");// NLG_AddDataBaseUltimateRateType
            NLG_AddDataBaseMortalityDiv___ULIllustrationUpdateNPRLayers = System.Convert.ToString("530");// NLG_AddDataBaseMortalityDiv
            NLG_AdmainRatingClassCode_Non_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("700");// NLG_AdmainRatingClassCode_Non_Smoker
            NLG_AdmainRatingClassCode_Smoker___ULIllustrationUpdateNPRLayers = System.Convert.ToString("701");// NLG_AdmainRatingClassCode_Smoker
            NLG_AdmainRatingClassCode_Substandard___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// NLG_AdmainRatingClassCode_Substandard
            UltimateRateTypeVitality12Class___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// UltimateRateTypeVitality12Class
            StatusCodeCoreWithdrawn___ULIllustrationUpdateNPRLayers = System.Convert.ToString("02");// StatusCodeCoreWithdrawn
            // StatusCodeCoreIssued is "01". Both the base and term loops compare each segment's
            // status code to it with exact, case-sensitive string equality. A stored "1" or "01 "
            // would not match, and that segment would be left untouched.
            StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers = System.Convert.ToString("01");// StatusCodeCoreIssued
            ProductCode_T10___ULIllustrationUpdateNPRLayers = System.Convert.ToString("T10");// ProductCode_T10
            ProductCode_T10RPB___ULIllustrationUpdateNPRLayers = System.Convert.ToString("T10RPB");// ProductCode_T10RPB
            ProductCode_T15___ULIllustrationUpdateNPRLayers = System.Convert.ToString("T15");// ProductCode_T15
            ProductCode_T20___ULIllustrationUpdateNPRLayers = System.Convert.ToString("T20");// ProductCode_T20
            ProductCode_T30___ULIllustrationUpdateNPRLayers = System.Convert.ToString("T30");// ProductCode_T30

            aNUM3 = AsHelper.ToInt(3); // aNUM3
            smallYear___ULIllustrationUpdateNPRLayers = AsHelper.ToInt(1); // smallYear
            zeroValue1 = AsHelper.ToInt(2); // zeroValue1
            // SVYear is used as a 1-based year: every rate array below is read at index SVYear -
            // 1. For example, SVYear 3 reads element 2, the third year's rate. A value of 0 would
            // ask for index -1, and the outcome then depends on AsHelper.ItemAtIndex.
            SVYear___ULIllustrationUpdateNPRLayers = AsHelper.ToInt((AsHelper.ItemAtIndex(ScenarioDataCollection , "IllustrationYearKey"))); // SVYear

            // All per-segment values sit in this one nested dictionary, keyed by prefix plus GUID.
            // Every write below goes into it, except the fund rate, which is written to
            // ScenarioDataCollection.
            t_SegmentDictionary___ULIllustrationUpdateNPRLayers = (Dictionary<string, dynamic>)AsHelper.ItemAtIndex(ScenarioDataCollection , "SegmentsDataCollectionKey"); // SegmentDictionary
            t_BaseSegmentsGUIDArray___ULIllustrationUpdateNPRLayers = (List<string>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, "BaseSegmentsGUIDArrayKey"); // BaseSegmentsGUIDArray
            // The count is taken once before the loop. An empty GUID list makes the loop run zero
            // times, and the term loop and fund step still follow.
            j_baseSegmentsCount = t_BaseSegmentsGUIDArray___ULIllustrationUpdateNPRLayers.Count; // baseSegmentsCount
            for (i_1 = 0; i_1 < j_baseSegmentsCount ; i_1++)
            {
                j_baseSegmentIndex = System.Convert.ToInt32(i_1);
                // The GUID at this position is converted to text and becomes the suffix of every
                // key this iteration builds.
                s_baseSegmentGUID___ULIllustrationUpdateNPRLayers = System.Convert.ToString(AsHelper.ItemAtIndex(t_BaseSegmentsGUIDArray___ULIllustrationUpdateNPRLayers, j_baseSegmentIndex));
                // The empty middle argument adds nothing, so the key is just the prefix followed
                // by the GUID. For example, GUID "abc" gives "SegmentStatusCode_abc". Every
                // per-segment key in this file is built the same way.
                s_segmentStatusVariableName = System.Convert.ToString(string.Concat("SegmentStatusCode_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                s_segmentStatusCode___ULIllustrationUpdateNPRLayers = System.Convert.ToString((AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers , s_segmentStatusVariableName)));
                // A segment with any other status is skipped entirely. Its scalar rate, previous
                // arrays and running arrays all keep whatever values they had.
                if (s_segmentStatusCode___ULIllustrationUpdateNPRLayers == StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers)//If StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers Then
                {
                    s_NPRRateArrayVariableName___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IssueNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // The segment's full issue rate array, one entry per year; only the current
                    // year's entry is taken from it.
                    t_NPRArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_NPRRateArrayVariableName___ULIllustrationUpdateNPRLayers); // NPRArray
                    // For example, with SVYear 2 and an array [0.5, 0.7, 0.9], the value taken is
                    // 0.7.
                    d_NPRRateValue___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(AsHelper.ItemAtIndex(t_NPRArray___ULIllustrationUpdateNPRLayers , (SVYear___ULIllustrationUpdateNPRLayers - 1))); // NPRRateValue
                    s_NPRRateVariableName___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IssueLayerNPRRate_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // Stores this year's rate as a scalar under IssueLayerNPRRate_<GUID>,
                    // overwriting the previous year's value. Later steps can then read the current
                    // rate without indexing by year.
                    AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_NPRRateVariableName___ULIllustrationUpdateNPRLayers,d_NPRRateValue___ULIllustrationUpdateNPRLayers);
                    //prepare exempt NPR layers with NPR rates
                    s_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("ExemptLayersRunningNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // The running array holds one current rate per exempt layer, in layer order.
                    // Its count sets how many per-layer rate arrays are read below.
                    t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers); // ExemptLayersRunningNPRRateArray
                    s_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("ExemptLayersPreviousNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // Order matters: the clone is taken before the loop below writes this year's
                    // rates into the running array. The previous array is therefore built from the
                    // values the running array held on entry, that is, last year's layer rates.
                    t_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = AsHelper.DeepClone<double?>(t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers); // ExemptLayersPreviousNPRRateArray
                    // Stored under ExemptLayersPreviousNPRRateArray_<GUID> even when the running
                    // array is empty. In that case the stored snapshot is also empty.
                    AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers,t_exemptLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers);
                    // Taken after the snapshot and before the loop. The loop writes by position
                    // and never changes the length, so this count stays valid for the whole loop.
                    j_exemptRunningNPRArrayCount___ULIllustrationUpdateNPRLayers = t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.Count;
                    if (j_exemptRunningNPRArrayCount___ULIllustrationUpdateNPRLayers > Zero_Integer___ULIllustrationUpdateNPRLayers)
                    {
                        for (i_2 = 0; i_2 < j_exemptRunningNPRArrayCount___ULIllustrationUpdateNPRLayers; i_2++)
                        {
                            // The 0-based position in the running array that this pass overwrites.
                            j_exemptRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers = System.Convert.ToInt32(i_2);
                            // Layer numbers in keys are 1-based while list positions are 0-based.
                            // For a running array of count 3, the arrays for layers 1, 2 and 3 are
                            // read into positions 0, 1 and 2.
                            j_exemptLayerIndex___ULIllustrationUpdateNPRLayers = j_exemptRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers + 1;
                            // The key has the form ExemptNPRRateArray_<GUID>_Layer_<n>. The layer
                            // number is turned into text by AsHelper.ToText, so the suffix is
                            // whatever that helper produces for the integer.
                            s_exemptNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("ExemptNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers,"_Layer_", AsHelper.ToText(j_exemptLayerIndex___ULIllustrationUpdateNPRLayers)));
                            t_exemptNPRRateArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_exemptNPRRateArray___ULIllustrationUpdateNPRLayers); // ExemptNPRRateArray
                            // Only the current year's element, at index SVYear - 1, is taken from
                            // this layer's own full rate array. The same year index is used for
                            // every layer.
                            d_NPRRateValue___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(AsHelper.ItemAtIndex(t_exemptNPRRateArray___ULIllustrationUpdateNPRLayers , (SVYear___ULIllustrationUpdateNPRLayers - 1))); // NPRRateValue
                            // Written in place by position, so the running array keeps its length
                            // and layer order. Each layer's new rate replaces last year's value at
                            // the same position.
                            t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers[j_exemptRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers] = d_NPRRateValue___ULIllustrationUpdateNPRLayers;
                        }

                        // Writes the refilled running array back under its original key. This is
                        // skipped together with the loop when the running array is empty.
                        AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers,t_exemptLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers);
                    }

                    //prepare indexed NPR layers with NPR rates
                    s_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IndexedLayersRunningNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // The indexed layers repeat the exempt-layer steps with their own keys. The
                    // running array's count sets how many IndexedNPRRateArray_<GUID>_Layer_<n>
                    // arrays are read.
                    t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers); // IndexedLayersRunningNPRRateArray
                    s_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IndexedLayersPreviousNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers));
                    // As with the exempt layers, the clone must come before the loop overwrites
                    // the running array. That way IndexedLayersPreviousNPRRateArray_<GUID> is
                    // built from last year's layer rates.
                    t_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers = AsHelper.DeepClone<double?>(t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers); // IndexedLayersPreviousNPRRateArray
                    // Stored even when the indexed running array is empty, matching the
                    // exempt-layer behavior.
                    AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers,t_indexedLayersPreviousNPRRateArray___ULIllustrationUpdateNPRLayers);
                    j_indexedRunningNPRArrayCount___ULIllustrationUpdateNPRLayers = t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers.Count;
                    if (j_indexedRunningNPRArrayCount___ULIllustrationUpdateNPRLayers > Zero_Integer___ULIllustrationUpdateNPRLayers)
                    {
                        for (i_3 = 0; i_3 < j_indexedRunningNPRArrayCount___ULIllustrationUpdateNPRLayers; i_3++)
                        {
                            j_indexedRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers = System.Convert.ToInt32(i_3);
                            // 1-based layer number for the key, one more than the 0-based list
                            // position.
                            j_indexedLayerIndex___ULIllustrationUpdateNPRLayers = j_indexedRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers + 1;
                            // Key of the form IndexedNPRRateArray_<GUID>_Layer_<n>, built the same
                            // way as the exempt-layer key.
                            s_indexedNPRRateArray___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IndexedNPRRateArray_","", s_baseSegmentGUID___ULIllustrationUpdateNPRLayers,"_Layer_", AsHelper.ToText(j_indexedLayerIndex___ULIllustrationUpdateNPRLayers)));
                            t_indexedNPRRateArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_indexedNPRRateArray___ULIllustrationUpdateNPRLayers); // IndexedNPRRateArray
                            // For example, with SVYear 1 the first element of this layer's array
                            // becomes the layer's current rate.
                            d_NPRRateValue___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(AsHelper.ItemAtIndex(t_indexedNPRRateArray___ULIllustrationUpdateNPRLayers , (SVYear___ULIllustrationUpdateNPRLayers - 1))); // NPRRateValue
                            // Overwrites one position in place; the length and the order of layers
                            // are unchanged.
                            t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers[j_indexedRunningNPRArrayIndex___ULIllustrationUpdateNPRLayers] = d_NPRRateValue___ULIllustrationUpdateNPRLayers;
                        }

                        // Stores the refilled indexed running array back. This is skipped when the
                        // array is empty.
                        AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers,t_indexedLayersRunningNPRRateArray___ULIllustrationUpdateNPRLayers);
                    }
                }
            }

            // Term segments get only a scalar rate for the year; this loop builds no layer arrays
            // and no previous snapshots. Their GUID list comes from the segments dictionary, just
            // like the base list.
            t_TermSegmentsGUIDArray___ULIllustrationUpdateNPRLayers = (List<string>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, "TermSegmentsGUIDArrayKey"); // TermSegmentsGUIDArray
            // Taken once before the loop; an empty term list makes the loop run zero times.
            j_termSegmentsCount = t_TermSegmentsGUIDArray___ULIllustrationUpdateNPRLayers.Count;
            for (i_4 = 0; i_4 < j_termSegmentsCount; i_4++)
            {
                j_termSegmentIndex = System.Convert.ToInt32(i_4);
                s_termSegmentGUID___ULIllustrationUpdateNPRLayers = System.Convert.ToString(AsHelper.ItemAtIndex(t_TermSegmentsGUIDArray___ULIllustrationUpdateNPRLayers, j_termSegmentIndex));
                // Reuses the same status-key variable as the base loop; the key is rebuilt from
                // the term GUID on every pass.
                s_segmentStatusVariableName = System.Convert.ToString(string.Concat("SegmentStatusCode_","", s_termSegmentGUID___ULIllustrationUpdateNPRLayers));
                s_segmentStatusCode___ULIllustrationUpdateNPRLayers = System.Convert.ToString((AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers , s_segmentStatusVariableName)));
                // The same exact "01" status filter as for base segments. Term segments with any
                // other status keep their old SegmentNPRRate value.
                if (s_segmentStatusCode___ULIllustrationUpdateNPRLayers == StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers)//If StatusCodeCoreIssued___ULIllustrationUpdateNPRLayers Then
                {
                    s_NPRRateArrayVariableName___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("IssueNPRRateArray_","", s_termSegmentGUID___ULIllustrationUpdateNPRLayers));
                    t_NPRArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, s_NPRRateArrayVariableName___ULIllustrationUpdateNPRLayers); // NPRArray
                    // Indexed by SVYear - 1, like every other rate lookup in this method.
                    d_NPRRateValue___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(AsHelper.ItemAtIndex(t_NPRArray___ULIllustrationUpdateNPRLayers , (SVYear___ULIllustrationUpdateNPRLayers - 1))); // NPRRateValue
                    // Term segments store the value under SegmentNPRRate_<GUID>. Base segments use
                    // IssueLayerNPRRate_<GUID>, even though both read from
                    // IssueNPRRateArray_<GUID>.
                    s_NPRRateVariableName___ULIllustrationUpdateNPRLayers = System.Convert.ToString(string.Concat("SegmentNPRRate_","", s_termSegmentGUID___ULIllustrationUpdateNPRLayers));
                    AsHelper.CollectionSetValue(t_SegmentDictionary___ULIllustrationUpdateNPRLayers,s_NPRRateVariableName___ULIllustrationUpdateNPRLayers,d_NPRRateValue___ULIllustrationUpdateNPRLayers);
                }

            }

            // One fund rate array serves the whole scenario. It is read from the segments
            // dictionary regardless of how many segments were processed, including when both GUID
            // lists are empty.
            t_fundNPRArray___ULIllustrationUpdateNPRLayers = (List<double?>)AsHelper.ItemAtIndex(t_SegmentDictionary___ULIllustrationUpdateNPRLayers, "FundNPRRateArrayKey"); // fundNPRArray
            // Uses the same SVYear - 1 index; for example, SVYear 1 takes element 0.
            d_fundNPRRateValue___ULIllustrationUpdateNPRLayers = AsHelper.ToDouble(AsHelper.ItemAtIndex(t_fundNPRArray___ULIllustrationUpdateNPRLayers , (SVYear___ULIllustrationUpdateNPRLayers - 1))); // fundNPRRateValue
            // Unlike every other write in Execute, this one goes to ScenarioDataCollection itself,
            // under FundNPRRateKey, rather than to the segments dictionary.
            AsHelper.CollectionSetValue(ScenarioDataCollection,"FundNPRRateKey",d_fundNPRRateValue___ULIllustrationUpdateNPRLayers);

            // Returns the same dictionary that was passed in, with FundNPRRateKey set for the
            // current year.
            return ScenarioDataCollection;
        }

    }
}
