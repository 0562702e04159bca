/*
 * Moves one segment forward by a single year. It reads the segment's year counter from the
 * segments dictionary, adds one and writes it back. When the segment's product code is "04", the
 * value held by Plan_Type_WL, it also adds one to every entry of the segment's exempt and indexed
 * layer duration arrays and stores each array back. All keys are a fixed prefix joined to
 * SegmentGUID, and every read, conversion and write goes through the shared AsHelper. The caller's
 * dictionary is updated and returned.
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
    /// Holds no state apart from AsHelper; each call works only on the dictionary passed in and the
    /// one segment named by SegmentGUID.
    /// </summary>
    public static class Function_ULIllustrationUpdateSegmentYear
    {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized and shared by
        /// all calls. Missing keys, conversions and array resizing all behave as this helper
        /// decides.
        /// </summary>
        static private readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Each call adds exactly one to the segment year and to each layer duration of a "04"
        /// segment. Calling it twice for the same year therefore advances the segment by two.
        /// Precondition: SegmentsDataCollection holds SegmentYear_&lt;GUID&gt; and
        /// SegmentProductCode_&lt;GUID&gt;, and for "04" segments also
        /// ExemptLayersDurationArray_&lt;GUID&gt; and IndexedLayersDurationArray_&lt;GUID&gt;.
        /// </summary>
        public static Dictionary<string, dynamic> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, dynamic> SegmentsDataCollection)
        {
            // Each local is declared with a type default first. The named constants get their
            // values in the assignment block after the declarations, which uses the same constant
            // set as UpdateNPRLayers.
            double CV_SV_Multiple___ULIllustrationUpdateSegmentYear = 0;
            int One_Integer___ULIllustrationUpdateSegmentYear = 0;
            double One___ULIllustrationUpdateSegmentYear = 0;
            double Zero_Double___ULIllustrationUpdateSegmentYear = 0;
            int Zero_Integer___ULIllustrationUpdateSegmentYear = 0;
            int Negative_One___ULIllustrationUpdateSegmentYear = 0;
            double Success_Code___ULIllustrationUpdateSegmentYear = 0;
            string Status_CHECKED___ULIllustrationUpdateSegmentYear = "";
            string Status_UNCHECKED___ULIllustrationUpdateSegmentYear = "";
            bool Status_ACTIVE___ULIllustrationUpdateSegmentYear = false;
            bool Status_NOT_ACTIVE___ULIllustrationUpdateSegmentYear = false;
            string Segment_Record_Type___ULIllustrationUpdateSegmentYear = "";
            string RPB_Record_Type___ULIllustrationUpdateSegmentYear = "";
            int basePlanType___ULIllustrationUpdateSegmentYear = 0;
            int riderPlanType___ULIllustrationUpdateSegmentYear = 0;
            string Yes_Or_No___ULIllustrationUpdateSegmentYear = "";
            double azero1___ULIllustrationUpdateSegmentYear = 0;
            int aNUM2___ULIllustrationUpdateSegmentYear = 0;
            string NLGAddnlGenericPremTypFlagOneYrTerm_OR___ULIllustrationUpdateSegmentYear = "";
            string NLGAddnlGenericPremTypFlagConstLvl_OR___ULIllustrationUpdateSegmentYear = "";
            string NLGAddnlGenericPremTypFlagThreeYrTerm_OR___ULIllustrationUpdateSegmentYear = "";
            string NLGAddnlGenericPremTypFlagFiveYrTerm_OR___ULIllustrationUpdateSegmentYear = "";
            string NLGAddnlGenericPremTypFlagFourYrTerm_OR___ULIllustrationUpdateSegmentYear = "";
            string Plan_Type_Level_Term___ULIllustrationUpdateSegmentYear = "";
            string Plan_Type_UL___ULIllustrationUpdateSegmentYear = "";
            string Plan_Type_YRT___ULIllustrationUpdateSegmentYear = "";
            string Plan_Type_WL___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Preferred_Plus_NS___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Preferred_Plus_NNs___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Preferred_Non_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Preferred_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Standard_Non_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Standard_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Substandard___ULIllustrationUpdateSegmentYear = "";
            string NLGMortTableIndicator_Youth_Term___ULIllustrationUpdateSegmentYear = "";
            string MortTableYouthTable___ULIllustrationUpdateSegmentYear = "";
            string NLGRateClass_Non_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGRateClass_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLGAddnlGenericPremTypFlag___ULIllustrationUpdateSegmentYear = "";
            string NLGCurrentBaseNoLapseGuarantee___ULIllustrationUpdateSegmentYear = "";
            string NLGRiderTableRatingClass___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefitRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit01CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit01CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit02CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit02CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit03CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit03CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit04CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit04CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit05CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = "";
            string NLGBenefit05CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = "";
            string Dynamic_Swtich_Flag_No___ULIllustrationUpdateSegmentYear = "";
            string Dynamic_Swtich_Flag_Yes___ULIllustrationUpdateSegmentYear = "";
            string NLG_Assumption_TestCode_37___ULIllustrationUpdateSegmentYear = "";
            string NLG_Assumption_TestCode_01___ULIllustrationUpdateSegmentYear = "";
            string NLG_Assumption_TestCode_35___ULIllustrationUpdateSegmentYear = "";
            string NLG_Assumption_TestCode_20___ULIllustrationUpdateSegmentYear = "";
            string NLG_Assumption_TestCode_07___ULIllustrationUpdateSegmentYear = "";
            string NLGAssumptionTestSequenceNumber___ULIllustrationUpdateSegmentYear = "";
            string Loan_Option_Code_01___ULIllustrationUpdateSegmentYear = "";
            string Loan_Option_Code_02___ULIllustrationUpdateSegmentYear = "";
            string Segment_Is_Closed_Block___ULIllustrationUpdateSegmentYear = "";
            string Segment_Is_Inforce_Segment___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataAddnlDataSeg_00___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataAddnlDataSeg_11___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataAddnlDataSeg_10___ULIllustrationUpdateSegmentYear = "";
            string segmentTypeBase___ULIllustrationUpdateSegmentYear = "";
            string segmentTypeTerm___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataAddnlDataFlagSeg = "";
            string NLG_AddDataAddnlDataSeg_34 = "";
            string NLG_AddDataAddnlDataSeg_01___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_03___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_12___ULIllustrationUpdateSegmentYear = "";
            string Description_NO_BENEFITS___ULIllustrationUpdateSegmentYear = "";
            string Description_LONG_TERM_CARE___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_01___ULIllustrationUpdateSegmentYear = "";
            string NLG_Rider_Codes___ULIllustrationUpdateSegmentYear = "";
            string Rider_Code_01___ULIllustrationUpdateSegmentYear = "";
            string Rider_Code_02___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_02___ULIllustrationUpdateSegmentYear = "";
            string LC_Status_Code_04___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_996___ULIllustrationUpdateSegmentYear = "";
            string LC_Status_Code_31___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataLCStatus_999___ULIllustrationUpdateSegmentYear = "";
            string LC_Status_Code_08___ULIllustrationUpdateSegmentYear = "";
            string NLGAddDataRiderPlanCode_3401___ULIllustrationUpdateSegmentYear = "";
            string NLGAddDataRiderPlanCode_3402___ULIllustrationUpdateSegmentYear = "";
            string NLGAddDataRiderPlanCode_3403___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataRiderPlanCode_520___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataRiderPlanCode_530___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataBaseUltimateRateType___ULIllustrationUpdateSegmentYear = "";
            string NLG_AddDataBaseMortalityDiv___ULIllustrationUpdateSegmentYear = "";
            string NLG_AdmainRatingClassCode_Non_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLG_AdmainRatingClassCode_Smoker___ULIllustrationUpdateSegmentYear = "";
            string NLG_AdmainRatingClassCode_Substandard___ULIllustrationUpdateSegmentYear = "";
            string UltimateRateTypeVitality12Class___ULIllustrationUpdateSegmentYear = "";
            string StatusCodeCoreWithdrawn___ULIllustrationUpdateSegmentYear = "";
            string StatusCodeCoreIssued___ULIllustrationUpdateSegmentYear = "";
            string ProductCode_T10___ULIllustrationUpdateSegmentYear = "";
            string ProductCode_T10RPB___ULIllustrationUpdateSegmentYear = "";
            string ProductCode_T15___ULIllustrationUpdateSegmentYear = "";
            string ProductCode_T20___ULIllustrationUpdateSegmentYear = "";
            string ProductCode_T30___ULIllustrationUpdateSegmentYear = "";
            int aNUM3 = 0;
            int smallYear___ULIllustrationUpdateSegmentYear = 0;
            int zeroValue1 = 0;
            // Holds the key text SegmentYear_<GUID>, not a year value; the year itself goes into
            // the next variable.
            string j_segmentYearKey___ULIllustrationUpdateSegmentYear = string.Empty;
            int j_segmentCurrentYear___ULIllustrationUpdateSegmentYear = 0;
            // Holds the key text SegmentProductCode_<GUID>; the code read under it decides whether
            // the layer arrays are advanced.
            string s_segmentProductCodeKey___ULIllustrationUpdateSegmentYear = string.Empty;
            string s_segmentProductCode___ULIllustrationUpdateSegmentYear = string.Empty;
            string s_exemptLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear = string.Empty;
            // Zero_Integer is still its declared 0 here, so both the capacity and the fill count
            // are 0 and the list starts empty. It is replaced by the stored duration array only
            // for "04" segments.
            List<int?> t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear = new List<int?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateSegmentYear)); t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear.AddRange(Enumerable.Repeat<int?>(Zero_Integer___ULIllustrationUpdateSegmentYear, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateSegmentYear)));
            string s_indexedLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear = string.Empty;
            // Same empty start as the exempt array; it is replaced only when the product code
            // check passes.
            List<int?> t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear = new List<int?>(System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateSegmentYear)); t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear.AddRange(Enumerable.Repeat<int?>(Zero_Integer___ULIllustrationUpdateSegmentYear, System.Convert.ToInt32(Zero_Integer___ULIllustrationUpdateSegmentYear)));
            // Shared by both duration loops; each for statement resets it to 0 before use.
            int i_0 = 0;
            CV_SV_Multiple___ULIllustrationUpdateSegmentYear = AsHelper.ToDouble(999999999999); // CV_SV_Multiple
            One_Integer___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(1); // One_Integer
            One___ULIllustrationUpdateSegmentYear = AsHelper.ToDouble(1); // One
            Zero_Double___ULIllustrationUpdateSegmentYear = AsHelper.ToDouble(0); // Zero_Double
            // Zero_Integer is set to 0. The empty duration lists above were already built while it
            // held the same declared default.
            Zero_Integer___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(0); // Zero_Integer
            Negative_One___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(-1); // Negative_One
            Success_Code___ULIllustrationUpdateSegmentYear = AsHelper.ToDouble(-1); // Success_Code
            Status_CHECKED___ULIllustrationUpdateSegmentYear = System.Convert.ToString("CHECKED");// Status_CHECKED
            Status_UNCHECKED___ULIllustrationUpdateSegmentYear = System.Convert.ToString("UNCHECKED");// Status_UNCHECKED
            Status_ACTIVE___ULIllustrationUpdateSegmentYear = AsHelper.ToBool(true); // Status_ACTIVE
            Status_NOT_ACTIVE___ULIllustrationUpdateSegmentYear = AsHelper.ToBool(false); // Status_NOT_ACTIVE
            Segment_Record_Type___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// Segment_Record_Type
            RPB_Record_Type___ULIllustrationUpdateSegmentYear = System.Convert.ToString("00");// RPB_Record_Type
            basePlanType___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(1); // basePlanType
            riderPlanType___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(0); // riderPlanType
            Yes_Or_No___ULIllustrationUpdateSegmentYear = System.Convert.ToString("NA");// Yes_Or_No
            azero1___ULIllustrationUpdateSegmentYear = AsHelper.ToDouble(3.141592); // azero1
            aNUM2___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(2); // aNUM2
            NLGAddnlGenericPremTypFlagOneYrTerm_OR___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlagOneYrTerm_OR
            NLGAddnlGenericPremTypFlagConstLvl_OR___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLGAddnlGenericPremTypFlagConstLvl_OR
            NLGAddnlGenericPremTypFlagThreeYrTerm_OR___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlagThreeYrTerm_OR
            NLGAddnlGenericPremTypFlagFiveYrTerm_OR___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLGAddnlGenericPremTypFlagFiveYrTerm_OR
            NLGAddnlGenericPremTypFlagFourYrTerm_OR___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// NLGAddnlGenericPremTypFlagFourYrTerm_OR
            Plan_Type_Level_Term___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// Plan_Type_Level_Term
            Plan_Type_UL___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// Plan_Type_UL
            Plan_Type_YRT___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// Plan_Type_YRT
            // Plan_Type_WL is "04". It is the only constant in this block that changes the flow of
            // Execute: the product code must equal it for the duration arrays to be touched.
            Plan_Type_WL___ULIllustrationUpdateSegmentYear = System.Convert.ToString("04");// Plan_Type_WL
            NLGMortTableIndicator_Preferred_Plus_NS___ULIllustrationUpdateSegmentYear = System.Convert.ToString("37");// NLGMortTableIndicator_Preferred_Plus_NS
            NLGMortTableIndicator_Preferred_Plus_NNs___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGMortTableIndicator_Preferred_Plus_NNs
            NLGMortTableIndicator_Preferred_Non_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("35");// NLGMortTableIndicator_Preferred_Non_Smoker
            NLGMortTableIndicator_Preferred_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("20");// NLGMortTableIndicator_Preferred_Smoker
            NLGMortTableIndicator_Standard_Non_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("07");// NLGMortTableIndicator_Standard_Non_Smoker
            NLGMortTableIndicator_Standard_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("00");// NLGMortTableIndicator_Standard_Smoker
            NLGMortTableIndicator_Substandard___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGMortTableIndicator_Substandard
            NLGMortTableIndicator_Youth_Term___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLGMortTableIndicator_Youth_Term
            MortTableYouthTable___ULIllustrationUpdateSegmentYear = System.Convert.ToString("11");// MortTableYouthTable
            NLGRateClass_Non_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("10");// NLGRateClass_Non_Smoker
            NLGRateClass_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("79");// NLGRateClass_Smoker
            NLGAddnlGenericPremTypFlag___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGAddnlGenericPremTypFlag
            NLGCurrentBaseNoLapseGuarantee___ULIllustrationUpdateSegmentYear = System.Convert.ToString("04");// NLGCurrentBaseNoLapseGuarantee
            NLGRiderTableRatingClass___ULIllustrationUpdateSegmentYear = System.Convert.ToString("71");// NLGRiderTableRatingClass
            NLGBenefitRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("34");// NLGBenefitRiderTableRating
            NLGBenefit01CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGBenefit01CurrentRiderTableRating
            NLGBenefit01CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLGBenefit01CurrentCostOfInsRatesRidr
            NLGBenefit02CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// NLGBenefit02CurrentRiderTableRating
            NLGBenefit02CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = System.Convert.ToString("04");// NLGBenefit02CurrentCostOfInsRatesRidr
            NLGBenefit03CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGBenefit03CurrentRiderTableRating
            NLGBenefit03CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLGBenefit03CurrentCostOfInsRatesRidr
            NLGBenefit04CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("04");// NLGBenefit04CurrentRiderTableRating
            NLGBenefit04CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = System.Convert.ToString("34");// NLGBenefit04CurrentCostOfInsRatesRidr
            NLGBenefit05CurrentRiderTableRating___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// NLGBenefit05CurrentRiderTableRating
            NLGBenefit05CurrentCostOfInsRatesRidr___ULIllustrationUpdateSegmentYear = System.Convert.ToString("05");// NLGBenefit05CurrentCostOfInsRatesRidr
            Dynamic_Swtich_Flag_No___ULIllustrationUpdateSegmentYear = System.Convert.ToString("300");// Dynamic_Swtich_Flag_No
            Dynamic_Swtich_Flag_Yes___ULIllustrationUpdateSegmentYear = System.Convert.ToString("341");// Dynamic_Swtich_Flag_Yes
            NLG_Assumption_TestCode_37___ULIllustrationUpdateSegmentYear = System.Convert.ToString("301");// NLG_Assumption_TestCode_37
            NLG_Assumption_TestCode_01___ULIllustrationUpdateSegmentYear = System.Convert.ToString("340");// NLG_Assumption_TestCode_01
            NLG_Assumption_TestCode_35___ULIllustrationUpdateSegmentYear = System.Convert.ToString("701");// NLG_Assumption_TestCode_35
            NLG_Assumption_TestCode_20___ULIllustrationUpdateSegmentYear = System.Convert.ToString("700");// NLG_Assumption_TestCode_20
            NLG_Assumption_TestCode_07___ULIllustrationUpdateSegmentYear = System.Convert.ToString("34");// NLG_Assumption_TestCode_07
            NLGAssumptionTestSequenceNumber___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLGAssumptionTestSequenceNumber
            Loan_Option_Code_01___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// Loan_Option_Code_01
            Loan_Option_Code_02___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// Loan_Option_Code_02
            Segment_Is_Closed_Block___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// Segment_Is_Closed_Block
            Segment_Is_Inforce_Segment___ULIllustrationUpdateSegmentYear = System.Convert.ToString("03");// Segment_Is_Inforce_Segment
            NLG_AddDataAddnlDataSeg_00___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLG_AddDataAddnlDataSeg_00
            NLG_AddDataAddnlDataSeg_11___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLG_AddDataAddnlDataSeg_11
            NLG_AddDataAddnlDataSeg_10___ULIllustrationUpdateSegmentYear = System.Convert.ToString("04");// NLG_AddDataAddnlDataSeg_10
            segmentTypeBase___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// segmentTypeBase
            segmentTypeTerm___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// segmentTypeTerm
            NLG_AddDataAddnlDataFlagSeg = System.Convert.ToString("03");// NLG_AddDataAddnlDataFlagSeg
            NLG_AddDataAddnlDataSeg_34 = System.Convert.ToString("12");// NLG_AddDataAddnlDataSeg_34
            NLG_AddDataAddnlDataSeg_01___ULIllustrationUpdateSegmentYear = System.Convert.ToString("22");// NLG_AddDataAddnlDataSeg_01
            NLG_AddDataLCStatus_03___ULIllustrationUpdateSegmentYear = System.Convert.ToString("00");// NLG_AddDataLCStatus_03
            NLG_AddDataLCStatus_12___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLG_AddDataLCStatus_12
            Description_NO_BENEFITS___ULIllustrationUpdateSegmentYear = System.Convert.ToString("75");// Description_NO_BENEFITS
            Description_LONG_TERM_CARE___ULIllustrationUpdateSegmentYear = System.Convert.ToString("76");// Description_LONG_TERM_CARE
            NLG_AddDataLCStatus_01___ULIllustrationUpdateSegmentYear = System.Convert.ToString("77");// NLG_AddDataLCStatus_01
            NLG_Rider_Codes___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// NLG_Rider_Codes
            Rider_Code_01___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// Rider_Code_01
            Rider_Code_02___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// Rider_Code_02
            NLG_AddDataLCStatus_02___ULIllustrationUpdateSegmentYear = System.Convert.ToString("78");// NLG_AddDataLCStatus_02
            LC_Status_Code_04___ULIllustrationUpdateSegmentYear = System.Convert.ToString("80");// LC_Status_Code_04
            NLG_AddDataLCStatus_996___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLG_AddDataLCStatus_996
            LC_Status_Code_31___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// LC_Status_Code_31
            NLG_AddDataLCStatus_999___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLG_AddDataLCStatus_999
            LC_Status_Code_08___ULIllustrationUpdateSegmentYear = System.Convert.ToString("08");// LC_Status_Code_08
            NLGAddDataRiderPlanCode_3401___ULIllustrationUpdateSegmentYear = System.Convert.ToString("3401");// NLGAddDataRiderPlanCode_3401
            NLGAddDataRiderPlanCode_3402___ULIllustrationUpdateSegmentYear = System.Convert.ToString("3402");// NLGAddDataRiderPlanCode_3402
            NLGAddDataRiderPlanCode_3403___ULIllustrationUpdateSegmentYear = System.Convert.ToString("3403");// NLGAddDataRiderPlanCode_3403
            NLG_AddDataRiderPlanCode_520___ULIllustrationUpdateSegmentYear = System.Convert.ToString("131");// NLG_AddDataRiderPlanCode_520
            NLG_AddDataRiderPlanCode_530___ULIllustrationUpdateSegmentYear = System.Convert.ToString("137");// NLG_AddDataRiderPlanCode_530
            NLG_AddDataBaseUltimateRateType___ULIllustrationUpdateSegmentYear = System.Convert.ToString("520");// NLG_AddDataBaseUltimateRateType
            NLG_AddDataBaseMortalityDiv___ULIllustrationUpdateSegmentYear = System.Convert.ToString("530");// NLG_AddDataBaseMortalityDiv
            NLG_AdmainRatingClassCode_Non_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("700");// NLG_AdmainRatingClassCode_Non_Smoker
            NLG_AdmainRatingClassCode_Smoker___ULIllustrationUpdateSegmentYear = System.Convert.ToString("701");// NLG_AdmainRatingClassCode_Smoker
            NLG_AdmainRatingClassCode_Substandard___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// NLG_AdmainRatingClassCode_Substandard
            UltimateRateTypeVitality12Class___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// UltimateRateTypeVitality12Class
            StatusCodeCoreWithdrawn___ULIllustrationUpdateSegmentYear = System.Convert.ToString("02");// StatusCodeCoreWithdrawn
            StatusCodeCoreIssued___ULIllustrationUpdateSegmentYear = System.Convert.ToString("01");// StatusCodeCoreIssued
            ProductCode_T10___ULIllustrationUpdateSegmentYear = System.Convert.ToString("T10");// ProductCode_T10
            ProductCode_T10RPB___ULIllustrationUpdateSegmentYear = System.Convert.ToString("T10RPB");// ProductCode_T10RPB
            ProductCode_T15___ULIllustrationUpdateSegmentYear = System.Convert.ToString("T15");// ProductCode_T15
            ProductCode_T20___ULIllustrationUpdateSegmentYear = System.Convert.ToString("T20");// ProductCode_T20
            ProductCode_T30___ULIllustrationUpdateSegmentYear = System.Convert.ToString("T30");// ProductCode_T30

            aNUM3 = AsHelper.ToInt(3); // aNUM3
            smallYear___ULIllustrationUpdateSegmentYear = AsHelper.ToInt(1); // smallYear
            zeroValue1 = AsHelper.ToInt(2); // zeroValue1
            // The empty middle argument adds nothing, so the key is the prefix followed by the
            // GUID. For example, GUID "abc" gives "SegmentYear_abc".
            j_segmentYearKey___ULIllustrationUpdateSegmentYear = System.Convert.ToString(string.Concat("SegmentYear_","", SegmentGUID));
            // The stored value is converted through AsHelper.ToInt, so whatever type it was stored
            // as is brought to an int before the increment.
            j_segmentCurrentYear___ULIllustrationUpdateSegmentYear = AsHelper.ToInt((AsHelper.ItemAtIndex(SegmentsDataCollection , j_segmentYearKey___ULIllustrationUpdateSegmentYear))); // segmentCurrentYear
            // Worked example: a stored year of 4 becomes 5. This happens for every segment,
            // whatever its product code.
            j_segmentCurrentYear___ULIllustrationUpdateSegmentYear ++;
            // Written back as an int before the product-code check, so the year advances even for
            // segments whose layer arrays are left alone.
            AsHelper.CollectionSetValue(SegmentsDataCollection,j_segmentYearKey___ULIllustrationUpdateSegmentYear,j_segmentCurrentYear___ULIllustrationUpdateSegmentYear);
            // Key of the form SegmentProductCode_<GUID>, built the same way as the year key.
            s_segmentProductCodeKey___ULIllustrationUpdateSegmentYear = System.Convert.ToString(string.Concat("SegmentProductCode_","", SegmentGUID));
            // The code is converted to text before the comparison below. The comparison is exact
            // and case-sensitive, so "4" or "04 " would not match "04".
            s_segmentProductCode___ULIllustrationUpdateSegmentYear = System.Convert.ToString((AsHelper.ItemAtIndex(SegmentsDataCollection , s_segmentProductCodeKey___ULIllustrationUpdateSegmentYear)));
            // Only segments with product code "04" have their exempt and indexed layer durations
            // advanced. Any other segment gets just the year change above.
            if (s_segmentProductCode___ULIllustrationUpdateSegmentYear == Plan_Type_WL___ULIllustrationUpdateSegmentYear)//If Plan_Type_WL___ULIllustrationUpdateSegmentYear Then
            {
                // Key of the form ExemptLayersDurationArray_<GUID>; the array holds one duration
                // entry per exempt layer.
                s_exemptLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear = System.Convert.ToString(string.Concat("ExemptLayersDurationArray_","", SegmentGUID));
                // Cast to List<int?>; the stored value must be of that type for the cast to
                // succeed.
                t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, s_exemptLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear); // ExemptLayersDurationArray
                // AsHelper.Resize takes the variable by ref and sets the list to the length that
                // AsHelper.GetMinLength reports for it. This is done before the loop reads Count,
                // so the loop covers whatever length results. Because the variable is passed by
                // ref, it may afterwards refer to a different list from the one stored in the
                // dictionary.
                AsHelper.Resize<int?>(ref t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear, AsHelper.GetMinLength(t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear));
                // Count is re-read on each pass, but nothing inside the loop changes the length,
                // so each entry is visited exactly once.
                for (i_0 = 0; i_0 < t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear.Count; i_0++)
                {
                    // Every entry must be non-null: reading .Value of an empty int? throws
                    // InvalidOperationException. Worked example: durations [0, 2, 5] become [1, 3,
                    // 6], keeping one entry per layer in the same order. Each layer's duration
                    // moves in step with the segment year incremented above.
                    t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear[i_0] = (t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear[i_0].Value + 1);
                }

                // Stores the list back under the same key. This matters because the Resize above
                // may have left the variable pointing at a different list than the one the
                // dictionary held.
                AsHelper.CollectionSetValue(SegmentsDataCollection,s_exemptLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear,t_exemptLayersDurationArray___ULIllustrationUpdateSegmentYear);
                // Key of the form IndexedLayersDurationArray_<GUID>. The indexed layers go through
                // the same resize, increment and store steps as the exempt layers.
                s_indexedLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear = System.Convert.ToString(string.Concat("IndexedLayersDurationArray_","", SegmentGUID));
                // Cast to List<int?>, the same type the exempt array needs.
                t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear = (List<int?>)AsHelper.ItemAtIndex(SegmentsDataCollection, s_indexedLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear); // IndexedLayersDurationArray
                // Resized through ref to the length AsHelper.GetMinLength reports, before the loop
                // reads Count, just as for the exempt array.
                AsHelper.Resize<int?>(ref t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear, AsHelper.GetMinLength(t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear));
                // i_0 is reset to 0 here, so this loop does not depend on where the exempt loop
                // stopped.
                for (i_0 = 0; i_0 < t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear.Count; i_0++)
                {
                    // As above, a null entry would throw on .Value. For example, [3] becomes [4].
                    t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear[i_0] = (t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear[i_0].Value + 1);
                }

                // Stores the indexed durations back under their original key, for the same reason
                // as the exempt store.
                AsHelper.CollectionSetValue(SegmentsDataCollection,s_indexedLayersDurationArrayVarName___ULIllustrationUpdateSegmentYear,t_indexedLayersDurationArray___ULIllustrationUpdateSegmentYear);
            }

            // Returns the same dictionary instance that was passed in. It now holds the advanced
            // year and, for "04" segments, both advanced duration arrays.
            return SegmentsDataCollection;
        }

    }
}
