/*
 * For each base segment whose COI type switch input is not "NA", rebuilds that segment's
 * cost-of-insurance data as of the switch year. Results are written into the shared segments
 * collection under keys ending in the segment GUID. The segment's rules map is swapped for the one
 * Function_ULIllustrationGetSegmentCalculationRules returns for a switch short name, and that map
 * drives rate-cache lookups for yearly COI and juvenile COI tables, optional renewal tables and
 * optional flat or percentage overrides. Function_ULIllustrationGetNPRRateArray then turns the COI
 * tables, trimmed to start at the switch year, into net payout rates, which are shifted back to
 * policy years. For qualifying segments the stored guaranteed cash value rates are replaced from
 * the switch onward. Data arrives and leaves through the input dictionary and its nested
 * collections, and that same dictionary is returned.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Static holder for one entry point with no per-call fields; every value Execute writes goes
    /// into the dictionaries it is given.
    /// </summary>
    public static class Function_ULIllustrationCalcCOITypeSwitchData
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first initialized and shared by
        /// all calls. Every conversion, lookup, insertion and store in Execute goes through it, so
        /// the kernel needs an IAsHelper binding before this class is first used.
        /// </summary>
        readonly static IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Expects the input dictionary to carry the years to illustrate, the effective date, the
        /// policy issue age, the segments and input arrays collections, the product rules map, the
        /// mortality data collection and the yearly duration array. The segments collection must
        /// already hold each switched segment's GUID-suffixed issue age, gender, tobacco basis,
        /// band, lives type, rules map, table rating and active trigger array. Results go into the
        /// segments collection, which is set back into the input dictionary before that same
        /// dictionary is returned.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string,object> Execute
        (
            IllustrationContext illusCtx,
            System.Collections.Generic.Dictionary<string,object> IllustrationInputDataCollection
        )
        {
            //Variable Declarations
            string ACMEPolicyGUID = 
                  System.Convert.ToString((object)NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy,"PolicyGUID"));
            double Const_BigMoney = 
                  AsHelper.ToDouble(999999999999L);
            int CurrentYearCounter = 
                  AsHelper.ToInt(1);
            double Real100 = 
                  AsHelper.ToDouble(1);
            // Real0 is the fill value for every new rate list and the value a rate takes when a
            // segment stops charging, is paid up or is past its renewal limit.
            double Real0 = 
                  AsHelper.ToDouble(0);
            // Age0 plays three parts below: start age 0 for the renewal rate arrays, the insert
            // position at the front of a list, and the start value of the counters.
            int Age0 = 
                  AsHelper.ToInt(0);
            int AgeLessOne = 
                  AsHelper.ToInt(-1);
            double RealLessOne = 
                  AsHelper.ToDouble(-1);
            string ActiveDescriptionPrefix = 
                  System.Convert.ToString("CHECKED");
            string InactiveDescriptionPrefix = 
                  System.Convert.ToString("UNCHECKED");
            // TrueValue and FalseValue drive JuvenileTrigger, which lets the first-payable-year
            // rates be assigned once per segment.
            bool TrueValue = 
                  AsHelper.ToBool(true);
            bool FalseValue = 
                  AsHelper.ToBool(false);
            string StringTempVariable01 = 
                  System.Convert.ToString("01");
            // "00" is the automatic renewal code that stops COI once the first rate period ends;
            // see the check in the yearly loop.
            string StringTempVariable00 = 
                  System.Convert.ToString("00");
            // IntegerValue1 turns the 1-based switch year into a count of prior years, and
            // IntegerValue0 is the position passed when lists are trimmed from the front.
            int IntegerValue1 = 
                  AsHelper.ToInt(1);
            int IntegerValue0 = 
                  AsHelper.ToInt(0);
            // "NA" marks a missing switch code, a missing secondary subtype and a missing
            // override; any other value counts as present.
            string NAString = 
                  System.Convert.ToString("NA");
            double PIReal = 
                  AsHelper.ToDouble(3.141592);
            int IntegerValue2 = 
                  AsHelper.ToInt(2);
            // "01" is compared with both AutomaticRenewalFromMap and CalculateGCSVFromMap below; a
            // match turns on the renewal tables and the guaranteed cash value rebuild
            // respectively.
            string LessThanAgeString = 
                  System.Convert.ToString("01");
            string GreaterThanEqualAgeString = 
                  System.Convert.ToString("02");
            string MaleString = 
                  System.Convert.ToString("01");
            // FemaleString's value "02" is what both renewal lookups pass as the Init_Renew
            // criterion, while the initial lookups pass COIDefault_Init_Renew_Segment01, "01".
            string FemaleString = 
                  System.Convert.ToString("02");
            // "01" is the tobacco code that skips the juvenile requeries and keys the juvenile
            // mortality table.
            string NonTobaccoString = 
                  System.Convert.ToString("01");
            string TobaccoString = 
                  System.Convert.ToString("03");
            string Init_Renew_Init = 
                  System.Convert.ToString("01");
            string Init_Renew_Renew = 
                  System.Convert.ToString("12");
            string T10String = 
                  System.Convert.ToString("T10");
            string T10RPBString = 
                  System.Convert.ToString("T10RPB");
            string T15String = 
                  System.Convert.ToString("T15");
            string T20String = 
                  System.Convert.ToString("T20");
            string T30String = 
                  System.Convert.ToString("T30");
            string NonSubStdString = 
                  System.Convert.ToString("01");
            // SubStdString, "02", is the tobacco criterion for the first juvenile face term lookup
            // when the COI structure is LP10, LP15 or LP20.
            string SubStdString = 
                  System.Convert.ToString("02");
            string Multi_Life_OrWaived_String = 
                  System.Convert.ToString("03");
            string SubStatus_Substd_Value = 
                  System.Convert.ToString("01");
            string SubStatus_Ordinary_Value = 
                  System.Convert.ToString("03");
            string SubStatus_Multi_Value = 
                  System.Convert.ToString("02");
            string SubStatus_Waived_Value = 
                  System.Convert.ToString("04");
            string COIRate_Default_Segment01RateDescriptionPrefix = 
                  System.Convert.ToString("37");
            string COIDefault_Init_Renew_Segment01 = 
                  System.Convert.ToString("01");
            string COIRateStructure_Segment01 = 
                  System.Convert.ToString("35");
            string COIRate_Default_Segment02RateDescriptionPrefix = 
                  System.Convert.ToString("20");
            string COIDefault_Init_Renew_Segment02 = 
                  System.Convert.ToString("07");
            string COIRateStructure_Segment02 = 
                  System.Convert.ToString("00");
            string COIRate_Default_Segment03RateDescriptionPrefix = 
                  System.Convert.ToString("01");
            string COIDefault_Init_Renew_Segment03 = 
                  System.Convert.ToString("02");
            string COIRate_Default_Segment03TobaccoString = 
                  System.Convert.ToString("01");
            string COIRate_Default_Segment03SubStdTobaccoString = 
                  System.Convert.ToString("02");
            string COIRateStructure_Segment03 = 
                  System.Convert.ToString("00");
            string COIRate_Default_Segment04RateDescriptionPrefix = 
                  System.Convert.ToString("11");
            string COIRateStructure_Segment04 = 
                  System.Convert.ToString("10");
            string COIRate_Default_Segment05RateDescriptionPrefix = 
                  System.Convert.ToString("79");
            string COIDefault_Init_Renew_Segment05 = 
                  System.Convert.ToString("01");
            string COIRate_Default_Segment06RateDescriptionPrefix = 
                  System.Convert.ToString("04");
            string COIRateStructure_Segment06 = 
                  System.Convert.ToString("71");
            string COINoLapseIndicator_Default = 
                  System.Convert.ToString("34");
            string BaseLivesInsured = 
                  System.Convert.ToString("01");
            string SuppInsured = 
                  System.Convert.ToString("02");
            string SuppInsured3 = 
                  System.Convert.ToString("03");
            // A base lives type of "04" turns off the guaranteed cash value rebuild for every
            // segment.
            string SuppInsured4 = 
                  System.Convert.ToString("04");
            string Coverage_Type_Base = 
                  System.Convert.ToString("01");
            string Coverage_Type_Supplemental = 
                  System.Convert.ToString("02");
            string Coverage_Type_Unisex = 
                  System.Convert.ToString("34");
            string MortalityTableCollection_GuaranteedUnisexALBSegment01SuffixString = 
                  System.Convert.ToString("300");
            string MortalityTableCollection_GuaranteedUnisexJuvenileALBSegment01SuffixString = 
                  System.Convert.ToString("341");
            string MortalityTableCollection_CurrentUnisexALBSegment01SuffixString = 
                  System.Convert.ToString("301");
            string MortalityTableCollection_CurrentUnisexJuvenileALBSegment01SuffixString = 
                  System.Convert.ToString("340");
            string MortalityTableCollection_GuaranteedUnisexALBSegment02SuffixString = 
                  System.Convert.ToString("701");
            string MortalityTableCollection_GuaranteedUnisexJuvenileALBSegment02SuffixString = 
                  System.Convert.ToString("700");
            string MortalityTableCollection_GuaranteedMaleALBSegment03SuffixString = 
                  System.Convert.ToString("3401");
            string MortalityTableCollection_GuaranteedFemaleALBSegment03SuffixString = 
                  System.Convert.ToString("3402");
            string MortalityTableCollection_GuaranteedUnisexJuvenileALBSegment03SuffixString = 
                  System.Convert.ToString("3403");
            string ExtremeAttainedAgeString_1 = 
                  System.Convert.ToString("131");
            string ExtremeAttainedAgeString_2 = 
                  System.Convert.ToString("137");
            string ExtremeAttainedAgeString_3 = 
                  System.Convert.ToString("520");
            string ExtremeAttainedAgeString_4 = 
                  System.Convert.ToString("530");
            string MortalityTableCollection_GuaranteedUnisexALBSegment06SuffixString = 
                  System.Convert.ToString("700");
            string ExtremeQxTableString_1 = 
                  System.Convert.ToString("701");
            string COIRate_Default_RateColumnReferenceCode01 = 
                  System.Convert.ToString("01");
            string COIRate_Default_RateColumnReferenceCode02 = 
                  System.Convert.ToString("02");
            string COIRate_Default_TableRateColumnReferenceCode01 = 
                  System.Convert.ToString("01");
            string COIRate_Default_TableRateColumnReferenceCode02 = 
                  System.Convert.ToString("02");
            string COIRate_Default_TableRateColumnReferenceCode03 = 
                  System.Convert.ToString("03");
            string COIRate_Default_SubRateColumnReferenceCode01 = 
                  System.Convert.ToString("01");
            string COIRate_Default_SubRateColumnReferenceCode02 = 
                  System.Convert.ToString("02");
            string COIRate_Default_SubTableRateColumnReferenceCode01 = 
                  System.Convert.ToString("01");
            string COIRate_Default_SubTableRateColumnReferenceCode02 = 
                  System.Convert.ToString("02");
            string COIRate_Default_SubTableRateColumnReferenceCode03 = 
                  System.Convert.ToString("03");
            string COIRate_Default_SubTableRateColumnReferenceCode04 = 
                  System.Convert.ToString("04");
            string COIRate_Default_SubTableRateColumnReferenceCode05 = 
                  System.Convert.ToString("05");
            string COIRate_Default_TableRateColumnReferenceCode1 = 
                  System.Convert.ToString("01");
            string COIRate_Default_TableRateColumnReferenceCode2 = 
                  System.Convert.ToString("02");
            string COIRate_Default_TableRateColumnReferenceCode3 = 
                  System.Convert.ToString("03");
            string COIRate_Default_SubTableRateColumnReferenceCode1 = 
                  System.Convert.ToString("04");
            string RateDescriptionPrefix22 = 
                  System.Convert.ToString("22");
            string RateDescriptionPrefix34 = 
                  System.Convert.ToString("34");
            string RateDescriptionPrefix75 = 
                  System.Convert.ToString("75");
            string RateDescriptionPrefix76 = 
                  System.Convert.ToString("76");
            string RateDescriptionPrefix77 = 
                  System.Convert.ToString("77");
            string RateDescriptionPrefix78 = 
                  System.Convert.ToString("78");
            string RateDescriptionPrefix08 = 
                  System.Convert.ToString("08");
            string RateDescriptionPrefix80 = 
                  System.Convert.ToString("80");
            // A COI calculation type equal to this "01" is the condition for building the yearly
            // COI tables.
            string LIFECOVSTRUCTURE_LEVEL = 
                  System.Convert.ToString("01");
            string LIFECOVSTRUCTURE_INCREASING = 
                  System.Convert.ToString("02");
            int DAYS_365 = 
                  AsHelper.ToInt(3);
            // Start index passed to GetRateArray for the guaranteed cash value rates; the renewal
            // tables start at Age0 instead.
            int CoiRateCalcuRate_Unschedule = 
                  AsHelper.ToInt(1);
            int CoiRateCalcuRate_Schedule = 
                  AsHelper.ToInt(2);
            string ACTUAL_GUARANTEED_CALCULATION_RATES = 
                  System.Convert.ToString("01");
            string ACTUAL_CURRENT_CALCULATION_RATES = 
                  System.Convert.ToString("02");
            Coverage_Type_Base = 
                  System.Convert.ToString("01");
            Coverage_Type_Supplemental = 
                  System.Convert.ToString("02");
            string QxTableLookupMethod_Unscheduled = 
                  System.Convert.ToString("01");
            string QxTableLookupMethod_Scheduled = 
                  System.Convert.ToString("02");
            // Years to illustrate; it sets the length of the yearly COI tables and how far the
            // guaranteed cash value rebuild reaches. For example 30 years with a switch in year 6
            // gives 25 table years.
            int Qty3 = 
                  AsHelper.ToInt((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearsToIllustrateKey"));
            // Nullable; every rate request reads .Value, so a null date throws
            // InvalidOperationException at the first switched segment, while a call with no
            // switched segments never reads it.
            DateTime? IllustrationEffectiveDate = 
                  AsHelper.ConvertToDateTime((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"IllustrationEffectiveDateKey"));
            // Policy-level issue age; the guaranteed cash value step measures the switch offset
            // from it, and the same key is read again later as SyntheticSegmentIssueAge.
            int EffectiveIssueAge = 
                  AsHelper.ToInt((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"EffIssueAgeKey"));
            // Per-segment store; every result below is written into it under a key ending in the
            // segment GUID.
            Dictionary<string,object> SegmentsDataCollection = 
                  (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"SegmentsDataCollectionKey");
            // Holds the per-segment switch inputs: switch code, switch year, override type and
            // override rate, each under a GUID-suffixed key.
            Dictionary<string,object> InputArraysCollection = 
                  (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"InputArraysCollectionKey");
            // The list assigned two lines down replaces this one; the loop walks the stored GUID
            // list.
            List<string> BaseSegmentsGUIDArray = 
                  new List<string>(AsHelper.ToInt(0));
            BaseSegmentsGUIDArray.AddRange(System.Linq.Enumerable.Repeat(System.Convert.ToString("''"),AsHelper.ToInt(0)));
            BaseSegmentsGUIDArray = (List<string>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseSegmentsGUIDArrayKey");
            // Size is taken once; the loop adds no GUIDs.
            int BaseSegmentsGUIDArray_Size = 
                  BaseSegmentsGUIDArray.Count;
            // Declared outside the loop so the NPR step after the level-type block reads whatever
            // the current segment left in them.
            List<double?> COIRateArray = 
                  new List<double?>();
            List<double?> JuvenileCOIRateArray = 
                  new List<double?>();
            // Each pass reads and writes keys suffixed with the current GUID, apart from the
            // shared BaseLivesTypeKey, product rules map and mortality data.
            for (int BaseSegmentsGUIDArray_Index = 0; BaseSegmentsGUIDArray_Index < BaseSegmentsGUIDArray_Size; BaseSegmentsGUIDArray_Index++)
            {
                int this_BaseSegmentsGUIDArray_Index = 
                      BaseSegmentsGUIDArray_Index;
                string BaseSegmentsGUIDArrayItem = 
                      System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)BaseSegmentsGUIDArray,this_BaseSegmentsGUIDArray_Index));
                // Key convention used throughout: a fixed prefix plus the segment GUID, for
                // example "COITypeSwitch_" followed by the GUID.
                string SegmentCOITypeSwitchKeyRef = 
                      (string)("COITypeSwitch_" + BaseSegmentsGUIDArrayItem);
                string SegmentCOITypeSwitch = 
                      System.Convert.ToString((object)AsHelper.ItemAtIndex(InputArraysCollection,SegmentCOITypeSwitchKeyRef));
                // Segments whose switch is "NA" are skipped, so none of the keys below are written
                // for them.
                if (SegmentCOITypeSwitch != NAString)
                {
                    string ULSegmentCalculationRulesMapRef = 
                          (string)("ULSegmentCalculationRulesMap_" + BaseSegmentsGUIDArrayItem);
                    Dictionary<string,object> ULSegmentCalculationRulesMap = 
                          (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection,ULSegmentCalculationRulesMapRef);
                    string OriginalSegmentCalculationRulesMapKeyRef = 
                          (string)("OriginalULSegmentCalculationRulesMap_" + BaseSegmentsGUIDArrayItem);
                    // Keeps the map in effect before the switch under its own key. The
                    // ULSegmentCalculationRulesMap_ entry is not replaced here, because the
                    // reassignment further down changes only the local variable.
                    AsHelper.CollectionSetValue(SegmentsDataCollection,OriginalSegmentCalculationRulesMapKeyRef,ULSegmentCalculationRulesMap);
                    string SegmentRateDescriptionPrefixFromMap = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
                    string COITypeSwitchShortNameKeyRef = 
                          (string)("COITypeSwitchSegmentShortName_" + BaseSegmentsGUIDArrayItem);
                    string COISwitchSegmentShortName = "";
                    // The prefix is "SLF_SULP_BASE_" when the current rate prefix is
                    // "SLF_SULP_BASE_YRT" or "SLF_SULP_BASE", and "SLF_SUL_BASE_" otherwise; the
                    // switch code is appended, so code X on an "SLF_SULP_BASE" segment gives
                    // "SLF_SULP_BASE_X". Both blocks store under the same key.
                    if (SegmentRateDescriptionPrefixFromMap == "SLF_SULP_BASE_YRT" || SegmentRateDescriptionPrefixFromMap == "SLF_SULP_BASE")
                    {
                        COISwitchSegmentShortName = 
                              (string)("SLF_SULP_BASE_" + SegmentCOITypeSwitch);
                        AsHelper.CollectionSetValue(SegmentsDataCollection,COITypeSwitchShortNameKeyRef,COISwitchSegmentShortName);
                    }
                    // Exact negation of the test above, so exactly one of the two blocks sets the
                    // short name.
                    if (!(SegmentRateDescriptionPrefixFromMap == "SLF_SULP_BASE_YRT" || SegmentRateDescriptionPrefixFromMap == "SLF_SULP_BASE"))
                    {
                        COISwitchSegmentShortName = 
                              (string)("SLF_SUL_BASE_" + SegmentCOITypeSwitch);
                        AsHelper.CollectionSetValue(SegmentsDataCollection,COITypeSwitchShortNameKeyRef,COISwitchSegmentShortName);
                    }
                    string COITypeSwitchCOITypeSwitchYearKeyRef = 
                          (string)("COITypeSwitchYear_" + BaseSegmentsGUIDArrayItem);
                    // The switch year is treated as 1-based: year 1 leaves zero prior years in
                    // every offset below, and year 6 skips five.
                    int COITypeSwitchYear = 
                          AsHelper.ToInt((object)AsHelper.ItemAtIndex(InputArraysCollection,COITypeSwitchCOITypeSwitchYearKeyRef));
                    // From here on every rule value, including the calculation type, COI
                    // structure, rate prefix, renewal code and GCSV flag, comes from the map for
                    // the switched short name.
                    ULSegmentCalculationRulesMap = Function_ULIllustrationGetSegmentCalculationRules.Execute(illusCtx,COISwitchSegmentShortName);
                    string COITypeSwitchSegmentCalculationRulesMapRef = 
                          (string)("COITypeSwitchULSegmentCalculationRulesMap_" + BaseSegmentsGUIDArrayItem);
                    // Stores the switched rules map so later steps can read the switched rules
                    // from the segments collection.
                    AsHelper.CollectionSetValue(SegmentsDataCollection,COITypeSwitchSegmentCalculationRulesMapRef,ULSegmentCalculationRulesMap);
                    string COISwitchEffectiveIssueAgeKeyRef = 
                          (string)("EffIssueAge_" + BaseSegmentsGUIDArrayItem);
                    // Segment-level issue age, which can differ from the policy issue age read
                    // from the input.
                    int COISwitchEffectiveIssueAge = 
                          AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection,COISwitchEffectiveIssueAgeKeyRef));
                    // Age at the switch: issue age 40 with switch year 6 gives 40 + 6 - 1 = 45.
                    // This age is the IssueAge criterion for every COI lookup and the base of the
                    // age-driven offsets below.
                    COISwitchEffectiveIssueAge = COISwitchEffectiveIssueAge + COITypeSwitchYear - IntegerValue1;
                    // Text form used only by the guaranteed cash value lookup; the COI lookups
                    // pass the integer.
                    string COISwitchEffectiveIssueAgeText = 
                          AsHelper.ToText(COISwitchEffectiveIssueAge);
                    string EffGenderKeyRef = 
                          (string)("EffGender_" + BaseSegmentsGUIDArrayItem);
                    // Gender, tobacco basis, band and lives type are the segment's stored values;
                    // they feed the rate criteria and, for gender and tobacco, the mortality table
                    // keys.
                    string EffGender = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection,EffGenderKeyRef));
                    string EffTobaccoPremiumBasisKeyRef = 
                          (string)("EffTobaccoPremiumBasis_" + BaseSegmentsGUIDArrayItem);
                    string EffTobaccoPremiumBasis = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection,EffTobaccoPremiumBasisKeyRef));
                    string SegmentBandCodeKeyRef = 
                          (string)("SegmentBandCode_" + BaseSegmentsGUIDArrayItem);
                    string Band = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentBandCodeKeyRef));
                    string SegmentLivesTypeKeyRef = 
                          (string)("SegmentLivesType_" + BaseSegmentsGUIDArrayItem);
                    string COISwitchLivesType = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentLivesTypeKeyRef));
                    string ULSegmentCalculationRulesMapCOISTructureFromMap = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"COIStructureFromMap"));
                    // Compared with LIFECOVSTRUCTURE_LEVEL to decide whether yearly COI tables are
                    // built.
                    string ULSegmentCalculationRulesMapCOICalculationTypeFromMap = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"COICalculationTypeFromMap"));
                    // Only the level COI calculation type ("01") builds new COI and juvenile COI
                    // tables. Any other type leaves both empty for this segment, so its reserve
                    // rates never read a previous segment's tables.
                    COIRateArray = 
                          new List<double?>();
                    JuvenileCOIRateArray = 
                          new List<double?>();
                    if (ULSegmentCalculationRulesMapCOICalculationTypeFromMap == LIFECOVSTRUCTURE_LEVEL)
                    {
                        // Subtype and rate prefix come from the switched map; the subtype is the
                        // OwnerWaiverType criterion in every COI lookup except the secondary one.
                        string ULSegmentCalculationRulesMapSegmentSubTypeFromMap = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"SegmentSubTypeFromMap"));
                        ULSegmentCalculationRulesMapCOISTructureFromMap = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"COIStructureFromMap"));
                        string ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"RateDescriptionPrefixFromMap"));
                        double BeginRate;
                        // Base rate for the switched segment, looked up under the map's rate
                        // prefix with the effective date as both date arguments and Init_Renew
                        // "01"; the using block disposes the request once the rate is read.
                        using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                            ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap,
                            IllustrationEffectiveDate.Value,
                            IllustrationEffectiveDate.Value))
                        {
                            rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasis);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", COISwitchEffectiveIssueAge);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", COIDefault_Init_Renew_Segment01);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", ULSegmentCalculationRulesMapSegmentSubTypeFromMap);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", COISwitchLivesType);
                            BeginRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                        }
                        // Stays 0 unless a secondary subtype is given; it becomes FaceTermCOIRate,
                        // which is added to each yearly COI entry while it applies.
                        double EndRate = 
                              Real0;
                        string SecondaryOwnerWaiverType = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"SecondarySegmentSubTypeFromMap"));
                        // Same criteria as the base lookup except OwnerWaiverType, which takes the
                        // secondary subtype.
                        if (SecondaryOwnerWaiverType != NAString)
                        {
                            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                            ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap,
                            IllustrationEffectiveDate.Value,
                            IllustrationEffectiveDate.Value))
                            {
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasis);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", COISwitchEffectiveIssueAge);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", COIDefault_Init_Renew_Segment01);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", SecondaryOwnerWaiverType);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", COISwitchLivesType);
                                EndRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                            }
                        }
                        // Juvenile face term rate: the base rate, except that for switch ages
                        // under 18 with a tobacco basis other than "01" it is looked up again with
                        // a substitute tobacco value.
                        double FaceTermRate = 
                              BeginRate;
                        if (COISwitchEffectiveIssueAge < 18)
                        {
                            if (EffTobaccoPremiumBasis != NonTobaccoString)
                            {
                                string TemporayTobacco = 
                                      NonTobaccoString;
                                // LP10, LP15 and LP20 structures substitute "02"; every other
                                // structure substitutes "01".
                                if (ULSegmentCalculationRulesMapCOISTructureFromMap == "LP10" || ULSegmentCalculationRulesMapCOISTructureFromMap == "LP15" || ULSegmentCalculationRulesMapCOISTructureFromMap == "LP20")
                                {
                                    TemporayTobacco = SubStdString;
                                }
                                using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                                ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap,
                                IllustrationEffectiveDate.Value,
                                IllustrationEffectiveDate.Value))
                                {
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", TemporayTobacco);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", COISwitchEffectiveIssueAge);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", COIDefault_Init_Renew_Segment01);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", ULSegmentCalculationRulesMapSegmentSubTypeFromMap);
                                    rateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", COISwitchLivesType);
                                    FaceTermRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
                                }
                            }
                        }
                        // "01" builds renewal tables and reprices at each period end, "00" stops
                        // COI at the first period end, and any other value keeps the initial rates
                        // through period ends.
                        string AutomaticRenewalFromMap = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"AutomaticRenewalFromMap"));
                        // Length in years of each rate period; the yearly loop compares its period
                        // counter with it.
                        int COIDurationDesign = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"COIDurationDesignFromMap"));
                        List<double?> RenewalCOIRateArray = 
                              new List<double?>();
                        List<double?> RenewalJuvenileCOIRateArray = 
                              new List<double?>();
                        if (AutomaticRenewalFromMap == LessThanAgeString)
                        {
                            // The 99 zero entries are replaced by the array the cache returns from
                            // start age 0. No IssueAge criterion is set, and the yearly loop reads
                            // the result by attained age.
                            int Qty4 = 
                                  AsHelper.ToInt(99);
                            RenewalCOIRateArray = 
                                  new List<double?>(AsHelper.ToInt(Qty4));
                            RenewalCOIRateArray.AddRange(System.Linq.Enumerable.Repeat(new double?(Real0),AsHelper.ToInt(Qty4)));
                            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                            ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap,
                            IllustrationEffectiveDate.Value,
                            IllustrationEffectiveDate.Value))
                            {
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffTobaccoPremiumBasis);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", FemaleString);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", ULSegmentCalculationRulesMapSegmentSubTypeFromMap);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", COISwitchLivesType);
                                RenewalCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, Age0, Qty4);
                            }
                            // Stored before the juvenile copy is taken, so the juvenile renewal
                            // table starts with the same rates.
                            string RenewalCOIRateArrayKeyRef = 
                                  (string)("RenewalCOIRateArray_" + BaseSegmentsGUIDArrayItem);
                            AsHelper.CollectionSetValue(SegmentsDataCollection,RenewalCOIRateArrayKeyRef,RenewalCOIRateArray);
                            // The juvenile renewal table equals the adult one unless the requery
                            // below applies.
                            RenewalJuvenileCOIRateArray = 
                                  AsHelper.DeepClone(RenewalCOIRateArray);
                            // This requery uses tobacco "01" for every COI structure, unlike the
                            // juvenile face term lookup above, which uses "02" for the LP
                            // structures.
                            if (COISwitchEffectiveIssueAge < 18)
                            {
                                if (EffTobaccoPremiumBasis != NonTobaccoString)
                                {
                                    using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                                    ULSegmentCalculationRulesMapRateDescriptionPrefixFromMap,
                                    IllustrationEffectiveDate.Value,
                                    IllustrationEffectiveDate.Value))
                                    {
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", NonTobaccoString);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", Band);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("Init_Renew", FemaleString);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("OwnerWaiverType", ULSegmentCalculationRulesMapSegmentSubTypeFromMap);
                                        rateRequest.RateCriteria.SetCriteriaFromMapping("PolicyType", COISwitchLivesType);
                                        RenewalJuvenileCOIRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, Age0, Qty4);
                                    }
                                }
                            }
                            string RenewalJuvenileCOIRateArrayKeyRef = 
                                  (string)("RenewalJuvenileCOIRateArray_" + BaseSegmentsGUIDArrayItem);
                            AsHelper.CollectionSetValue(SegmentsDataCollection,RenewalJuvenileCOIRateArrayKeyRef,RenewalJuvenileCOIRateArray);
                        }
                        double COIRateByCalculationType = 
                              Real0;
                        double FaceTermCOIRate = 
                              Real0;
                        double JuvenileFaceTermCOIRate = 
                              Real0;
                        // Rules for when charges start and stop: payable-from age, renewal limit
                        // age, and the maximum, secondary and juvenile paid-up ages.
                        int ULParametersPayableFromAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"PayableFromAgeFromMap"));
                        int COIRenewalLimitAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"COIRenewalLimitAgeFromMap"));
                        int ULParametersMaximumPaidUpAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"MaximumPaidUpAgeFromMap"));
                        int ULParametersSecondaryMaximumPaidUpAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"SecondaryMaximumPaidUpAgeFromMap"));
                        // Policy issue age from the input, the same key as EffectiveIssueAge; the
                        // yearly tables are later padded by the gap between the switch age and
                        // this age.
                        int SyntheticSegmentIssueAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"EffIssueAgeKey"));
                        int ULParametersJuvenileMaximumPaidUpAge = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"JuvenileMaximumPaidUpAgeFromMap"));
                        // Period counter, running from 1 to COIDurationDesign within each rate
                        // period when renewal is on.
                        int IllustrationProjectionCounter = 
                              Age0;
                        int COIDurationMonthlyCounter = 
                              Age0;
                        // Lets the first-payable-year assignment run once; after that the renewal
                        // and paid-up tests decide the rates.
                        bool JuvenileTrigger = 
                              TrueValue;
                        // Table years from the switch to the end: 30 years with switch year 6 give
                        // 30 - 5 = 25 entries, index 0 being the switch year. A negative count
                        // makes the List constructor throw ArgumentOutOfRangeException.
                        int ByYearTablePastYears = 
                              Qty3 - (COITypeSwitchYear - IntegerValue1);
                        COIRateArray = 
                              new List<double?>(AsHelper.ToInt(ByYearTablePastYears));
                        COIRateArray.AddRange(System.Linq.Enumerable.Repeat(new double?(Real0),AsHelper.ToInt(ByYearTablePastYears)));
                        JuvenileCOIRateArray = 
                              new List<double?>(AsHelper.ToInt(ByYearTablePastYears));
                        JuvenileCOIRateArray.AddRange(System.Linq.Enumerable.Repeat(new double?(Real0),AsHelper.ToInt(ByYearTablePastYears)));
                        for (int ByYearTableYearCounter = 0; ByYearTableYearCounter < ByYearTablePastYears; ByYearTableYearCounter++)
                        {
                            int this_ByYearTableYearCounter = 
                                  ByYearTableYearCounter;
                            // Advanced before the renewal test, so the first table year is period
                            // year 1.
                            IllustrationProjectionCounter = IllustrationProjectionCounter + 1;
                            // Attained age for this table year, for example 45 + 10 = 55 at index
                            // 10.
                            int ByYearTableCurrentYear = 
                                  COISwitchEffectiveIssueAge + this_ByYearTableYearCounter;
                            // Before the payable-from age all three rates stay 0; in the first
                            // year at or past it they take the base, secondary and juvenile rates.
                            // A payable age at or below the switch age sets them in the first
                            // table year.
                            if (ByYearTableCurrentYear >= ULParametersPayableFromAge && JuvenileTrigger)
                            {
                                JuvenileTrigger = FalseValue;
                                COIRateByCalculationType = BeginRate;
                                FaceTermCOIRate = EndRate;
                                JuvenileFaceTermCOIRate = FaceTermRate;
                            }
                            // With COIDurationDesign 10 and switch age 45, index 10 gives counter
                            // 11, so the counter restarts at 1 and the rates become the renewal
                            // entries for age 55; the next renewal falls at index 20, age 65.
                            // FaceTermCOIRate is not repriced here.
                            if (AutomaticRenewalFromMap == LessThanAgeString && IllustrationProjectionCounter > COIDurationDesign)
                            {
                                IllustrationProjectionCounter = IntegerValue1;
                                if (ByYearTableCurrentYear <= COIRenewalLimitAge && COIDurationMonthlyCounter == Age0)
                                {
                                    // Renewal tables are read by attained age, so that age must be
                                    // within the array the cache returned.
                                    COIRateByCalculationType = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)RenewalCOIRateArray,ByYearTableCurrentYear));
                                    JuvenileFaceTermCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)RenewalJuvenileCOIRateArray,ByYearTableCurrentYear));
                                }
                                // Past the renewal limit age the renewal yields no charge.
                                if (ByYearTableCurrentYear > COIRenewalLimitAge)
                                {
                                    COIRateByCalculationType = Real0;
                                    JuvenileFaceTermCOIRate = Real0;
                                }
                            }
                            // The counter is not reset on this path, so once it passes the period
                            // length the rates are zeroed for every remaining year.
                            if (AutomaticRenewalFromMap == StringTempVariable00 && IllustrationProjectionCounter > COIDurationDesign)
                            {
                                COIRateByCalculationType = Real0;
                                JuvenileFaceTermCOIRate = Real0;
                            }
                            // Reaching the maximum paid-up age ends the main and juvenile charge;
                            // since age rises each year, the zero holds for all later years.
                            if (!(ByYearTableCurrentYear < ULParametersMaximumPaidUpAge))
                            {
                                COIRateByCalculationType = Real0;
                                JuvenileFaceTermCOIRate = Real0;
                            }
                            // The secondary paid-up age ends only the face term part.
                            if (!(ByYearTableCurrentYear < ULParametersSecondaryMaximumPaidUpAge))
                            {
                                FaceTermCOIRate = Real0;
                            }
                            // The juvenile paid-up test uses the policy issue age from the input
                            // plus the years before the switch and the year index, not the switch
                            // age. It applies only when that issue age is under 18.
                            if (SyntheticSegmentIssueAge < 18 && !(SyntheticSegmentIssueAge + COITypeSwitchYear - IntegerValue1 + this_ByYearTableYearCounter < ULParametersJuvenileMaximumPaidUpAge))
                            {
                                COIRateByCalculationType = Real0;
                                FaceTermCOIRate = Real0;
                                JuvenileFaceTermCOIRate = Real0;
                            }
                            // The adult entry is the sum of the base and secondary parts; the
                            // juvenile entry holds the juvenile rate alone.
                            COIRateArray[this_ByYearTableYearCounter] = COIRateByCalculationType + FaceTermCOIRate;
                            JuvenileCOIRateArray[this_ByYearTableYearCounter] = JuvenileFaceTermCOIRate;
                        }
                        // Pads the tables back to policy years counted from the policy issue age:
                        // issue age 40 and switch age 45 add 5 zeros, so index 5 becomes the
                        // switch year. When segment and policy issue ages match, the pad equals
                        // the switch year minus 1.
                        int ByYearTablePast = 
                              COISwitchEffectiveIssueAge - SyntheticSegmentIssueAge;
                        int COIRateArray_BY_YEAR_PastYear_Index = 0;
                        for (; COIRateArray_BY_YEAR_PastYear_Index < ByYearTablePast; COIRateArray_BY_YEAR_PastYear_Index++)
                        {
                            // Each pass inserts one zero at position 0 of both tables.
                            COIRateArray = AsHelper.DeepClone(COIRateArray);
                            AsHelper.InsertItemAt((System.Collections.IList)COIRateArray,Age0,Real0);
                            JuvenileCOIRateArray = AsHelper.DeepClone(JuvenileCOIRateArray);
                            AsHelper.InsertItemAt((System.Collections.IList)JuvenileCOIRateArray,Age0,Real0);
                        }
                        string COIRateOverrideTypeKeyRef = 
                              (string)("COIOverrideType_" + BaseSegmentsGUIDArrayItem);
                        // Optional per-segment override; "NA" keeps the computed tables.
                        string COIRateOverrideType = 
                              System.Convert.ToString((object)AsHelper.ItemAtIndex(InputArraysCollection,COIRateOverrideTypeKeyRef));
                        if (COIRateOverrideType != NAString)
                        {
                            string COIRateOverrideRateKeyRef = 
                                  (string)("COIOverrideRate_" + BaseSegmentsGUIDArrayItem);
                            double COIRateOverrideRate = 
                                  AsHelper.ToDouble((object)AsHelper.ItemAtIndex(InputArraysCollection,COIRateOverrideRateKeyRef));
                            // Flat override: with a pad of 5 and COIDurationDesign 10, indexes 0
                            // to 14 take the given rate and indexes from 15 on keep their computed
                            // values.
                            if (COIRateOverrideType == "COIRateOverride")
                            {
                                int COIRateArray_Size = 
                                      COIRateArray.Count;
                                int JuvenileCOIRateArray_Size = 
                                      JuvenileCOIRateArray.Count;
                                // A flat override replaces the first ByYearTablePast +
                                // COIDurationDesign entries of both tables, meaning the leading
                                // zeros plus the initial duration. Entries past the end of a
                                // table are skipped.
                                for (int COIRateArray_Loop_Counter = 0; COIRateArray_Loop_Counter < Math.Min(ByYearTablePast + COIDurationDesign, COIRateArray_Size); COIRateArray_Loop_Counter++)
                                {
                                    int tempCOIRateArray_Loop_Counter = 
                                          COIRateArray_Loop_Counter;
                                    COIRateArray[tempCOIRateArray_Loop_Counter] = new double?(COIRateOverrideRate);
                                }
                                for (int JuvenileCOIRateArray_Loop_Counter = 0; JuvenileCOIRateArray_Loop_Counter < Math.Min(ByYearTablePast + COIDurationDesign, JuvenileCOIRateArray_Size); JuvenileCOIRateArray_Loop_Counter++)
                                {
                                    int tempJuvenileCOIRateArray_Loop_Counter = 
                                          JuvenileCOIRateArray_Loop_Counter;
                                    JuvenileCOIRateArray[tempJuvenileCOIRateArray_Loop_Counter] = new double?(COIRateOverrideRate);
                                }
                            }
                            // Multiplies every entry, pad zeros included, which stay zero; a
                            // factor of 1.2 turns 0.005 into 0.006. Every entry was set from a
                            // double above, so the cast finds no null.
                            if (COIRateOverrideType == "COIPercentageOverride")
                            {
                                AsHelper.Resize(ref COIRateArray, AsHelper.GetMinLength(new System.Collections.IList[] { COIRateArray }));
                                for (int COIRateArray_Loop_Counter = 0; COIRateArray_Loop_Counter < COIRateArray.Count; COIRateArray_Loop_Counter++)
                                {
                                    COIRateArray[COIRateArray_Loop_Counter] = new double?(COIRateOverrideRate * (double)COIRateArray[COIRateArray_Loop_Counter]);
                                }
                                AsHelper.Resize(ref JuvenileCOIRateArray, AsHelper.GetMinLength(new System.Collections.IList[] { JuvenileCOIRateArray }));
                                for (int JuvenileCOIRateArray_Loop_Counter = 0; JuvenileCOIRateArray_Loop_Counter < JuvenileCOIRateArray.Count; JuvenileCOIRateArray_Loop_Counter++)
                                {
                                    JuvenileCOIRateArray[JuvenileCOIRateArray_Loop_Counter] = new double?(COIRateOverrideRate * (double)JuvenileCOIRateArray[JuvenileCOIRateArray_Loop_Counter]);
                                }
                            }
                        }
                        // Stored under switch-specific keys; for other calculation types nothing
                        // is stored here and the lists stay empty for the NPR step.
                        string COISwitchCOIRateArrayKeyRef = 
                              (string)("COITypeSwitchCOIRateArray_" + BaseSegmentsGUIDArrayItem);
                        AsHelper.CollectionSetValue(SegmentsDataCollection,COISwitchCOIRateArrayKeyRef,COIRateArray);
                        string JuvenileCOISwitchCOIRateArrayKeyRef = 
                              (string)("COITypeSwitchJuvenileCOIRateArray_" + BaseSegmentsGUIDArrayItem);
                        AsHelper.CollectionSetValue(SegmentsDataCollection,JuvenileCOISwitchCOIRateArrayKeyRef,JuvenileCOIRateArray);
                    }
                    // Net payout rates are built for every switched segment, whatever its
                    // calculation type, from the COI tables left above.
                    Dictionary<string,object> ULProductStructureCalculationRulesMap = 
                          (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"ULProductCalculationRulesMapKey");
                    Dictionary<string,object> MortalityDataCollection = 
                          (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"MortalityDataCollectionKey");
                    Dictionary<string,object> NPRCalculationRulesMap = 
                          (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(MortalityDataCollection,"NPRCalculationRulesMapKey");
                    string EffPermTableRatingKeyRef = 
                          (string)("EffPermTableRating_" + BaseSegmentsGUIDArrayItem);
                    // Permanent table rating for the segment, passed unchanged to both NPR calls.
                    double EffPermTableRating = 
                          AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection,EffPermTableRatingKeyRef));
                    // Mortality tables are keyed by gender and tobacco codes, for example gender
                    // "01" and tobacco "03" give "MortalityTableCollection_01_03".
                    string MortalityTableCollectionKeyRef = 
                          (string)("MortalityTableCollection_" + EffGender + "_" + EffTobaccoPremiumBasis);
                    Dictionary<string,object> MortalityTableCollection = 
                          (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(MortalityDataCollection,MortalityTableCollectionKeyRef);
                    List<int?> YearDurationYearlyArray = 
                          new List<int?>(AsHelper.ToInt(0));
                    YearDurationYearlyArray.AddRange(System.Linq.Enumerable.Repeat(new int?(0),AsHelper.ToInt(0)));
                    // Policy-year duration values from the input; this stored list replaces the
                    // empty one built above.
                    YearDurationYearlyArray = (List<int?>)(object)AsHelper.ItemAtIndex(IllustrationInputDataCollection,"YearDurationYearlyArrayKey");
                    // The NPR steps work on clones named NPR..., and the trimmed clones are what
                    // the NPR function receives.
                    List<int?> NPRRateArrayIndex = 
                          AsHelper.DeepClone(YearDurationYearlyArray);
                    string SegmentActiveTriggerArrayKeyRef = 
                          (string)("SegmentActiveTriggerArray_" + BaseSegmentsGUIDArrayItem);
                    List<int?> SegmentActiveTriggerArray = 
                          new List<int?>(AsHelper.ToInt(0));
                    SegmentActiveTriggerArray.AddRange(System.Linq.Enumerable.Repeat(new int?(0),AsHelper.ToInt(0)));
                    SegmentActiveTriggerArray = (List<int?>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection,SegmentActiveTriggerArrayKeyRef);
                    List<int?> NPRSegmentActiveTriggerArray = 
                          AsHelper.DeepClone(SegmentActiveTriggerArray);
                    List<double?> NPRCOIRateArray = 
                          AsHelper.DeepClone(COIRateArray);
                    List<double?> NPRJuvenileCOIRateArray = 
                          AsHelper.DeepClone(JuvenileCOIRateArray);
                    // Number of policy years before the switch; switch year 6 gives 5.
                    int BeforePresentYearDuration = 
                          COITypeSwitchYear - IntegerValue1;
                    // Each pass removes position 0 from all four lists, so after the loop each
                    // starts at the switch year. For the COI lists this removes the pad added
                    // above when policy and segment issue ages match.
                    for (int COITypeSwitchSegmentYear_Index = 0; COITypeSwitchSegmentYear_Index < BeforePresentYearDuration; COITypeSwitchSegmentYear_Index++)
                    {
                        NPRRateArrayIndex = AsHelper.DeepClone(NPRRateArrayIndex);
                        AsHelper.RemoveItems(NPRRateArrayIndex, new System.Collections.Generic.List<int> { IntegerValue0 });
                        NPRSegmentActiveTriggerArray = AsHelper.DeepClone(NPRSegmentActiveTriggerArray);
                        AsHelper.RemoveItems(NPRSegmentActiveTriggerArray, new System.Collections.Generic.List<int> { IntegerValue0 });
                        NPRCOIRateArray = AsHelper.DeepClone(NPRCOIRateArray);
                        AsHelper.RemoveItems(NPRCOIRateArray, new System.Collections.Generic.List<int> { IntegerValue0 });
                        NPRJuvenileCOIRateArray = AsHelper.DeepClone(NPRJuvenileCOIRateArray);
                        AsHelper.RemoveItems(NPRJuvenileCOIRateArray, new System.Collections.Generic.List<int> { IntegerValue0 });
                    }
                    // Rebases the durations so they count from the switch: entries 6, 7, 8 with
                    // five years removed become 1, 2, 3. A null entry makes .Value throw.
                    AsHelper.Resize(ref NPRRateArrayIndex, AsHelper.GetMinLength(new System.Collections.IList[] { NPRRateArrayIndex }));
                    for (int NPRRateArrayIndex_Loop_Counter = 0; NPRRateArrayIndex_Loop_Counter < NPRRateArrayIndex.Count; NPRRateArrayIndex_Loop_Counter++)
                    {
                        NPRRateArrayIndex[NPRRateArrayIndex_Loop_Counter] = new int?(NPRRateArrayIndex[NPRRateArrayIndex_Loop_Counter].Value - BeforePresentYearDuration);
                    }
                    int NPRRateArrayTempQty = 
                          AsHelper.ToInt(999);
                    // Lengths measured from the switch age: age 45 gives 116 - 45 = 71 list
                    // entries and 100 - 45 = 55 rate years.
                    int MaxAttainedAge = 
                          116 - COISwitchEffectiveIssueAge;
                    int MaxRateYears = 
                          100 - COISwitchEffectiveIssueAge;
                    // Pre-sized with zeros and filled by the NPR function through its ref
                    // parameter.
                    List<double?> NPRRateArray = 
                          new List<double?>(AsHelper.ToInt(MaxAttainedAge));
                    NPRRateArray.AddRange(System.Linq.Enumerable.Repeat(new double?(Real0),AsHelper.ToInt(MaxAttainedAge)));
                    // Called with start 0, the switch age as issue age, the segment's mortality
                    // table and the trimmed duration, trigger and COI lists.
                    string NPRRateArrayTemp = 
                          Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, Age0, MaxRateYears, COISwitchEffectiveIssueAge, NPRRateArrayTempQty, EffPermTableRating, NPRCalculationRulesMap, ULProductStructureCalculationRulesMap, MortalityTableCollection, NPRRateArrayIndex, NPRSegmentActiveTriggerArray, NPRCOIRateArray, ref NPRRateArray);
                    // Working copy whose leading entries may take juvenile rates; this copy, not
                    // NPRRateArray, is what gets stored.
                    List<double?> NPRAdjustedRateArray = 
                          AsHelper.DeepClone(NPRRateArray);
                    int JuvenileIssueAgeLimitFromMap = 
                          AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULProductStructureCalculationRulesMap,"JuvenileIssueAgeLimitFromMap"));
                    // Juvenile rates apply only when the switch age, not the original issue age,
                    // is below the product's juvenile issue-age limit.
                    if (COISwitchEffectiveIssueAge < JuvenileIssueAgeLimitFromMap)
                    {
                        // Juvenile NPR uses the tobacco "01" table for the same gender, for
                        // example "MortalityTableCollection_02_01" for gender "02".
                        string JuvenileMortalityTableCollectionKeyRef = 
                              (string)("MortalityTableCollection_" + EffGender + "_" + NonTobaccoString);
                        Dictionary<string,object> JuvenileMortalityTableCollection = 
                              (Dictionary<string,object>)(object)AsHelper.ItemAtIndex(MortalityDataCollection,JuvenileMortalityTableCollectionKeyRef);
                        List<double?> PerSegmentJuvenileAdjustedNetPayoutTermRiders = 
                              new List<double?>(AsHelper.ToInt(MaxAttainedAge));
                        PerSegmentJuvenileAdjustedNetPayoutTermRiders.AddRange(System.Linq.Enumerable.Repeat(new double?(Real0),AsHelper.ToInt(MaxAttainedAge)));
                        // Same call as above with the juvenile table and juvenile COI list,
                        // writing into its own pre-sized list.
                        NPRRateArrayTemp = Function_ULIllustrationGetNPRRateArray.Execute(illusCtx, Age0, MaxRateYears, COISwitchEffectiveIssueAge, NPRRateArrayTempQty, EffPermTableRating, NPRCalculationRulesMap, ULProductStructureCalculationRulesMap, JuvenileMortalityTableCollection, NPRRateArrayIndex, NPRSegmentActiveTriggerArray, NPRJuvenileCOIRateArray, ref PerSegmentJuvenileAdjustedNetPayoutTermRiders);
                        int JuvenileAttainedAgeLimitFromMap = 
                              AsHelper.ToInt((object)AsHelper.ItemAtIndex(ULProductStructureCalculationRulesMap,"JuvenileAttainedAgeLimitFromMap"));
                        // Years left before the juvenile attained-age limit: limit 18 and switch
                        // age 10 give 18 - 10 - 1 = 7 entries, indexes 0 to 6. A value of 0 or
                        // less copies nothing.
                        int JuvenileRemainingYearsToBirthday = 
                              JuvenileAttainedAgeLimitFromMap - COISwitchEffectiveIssueAge - IntegerValue1;
                        // Overwrites only those leading entries of the working copy; later entries
                        // keep the standard NPR rates.
                        for (int JuvenileRemainingYearsToBirthday_Index = 0; JuvenileRemainingYearsToBirthday_Index < JuvenileRemainingYearsToBirthday; JuvenileRemainingYearsToBirthday_Index++)
                        {
                            int this_JuvenileRemainingYearsToBirthday_Index = 
                                  JuvenileRemainingYearsToBirthday_Index;
                            double NPRAdjustedRateTemp = 
                                  AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)PerSegmentJuvenileAdjustedNetPayoutTermRiders,this_JuvenileRemainingYearsToBirthday_Index));
                            NPRAdjustedRateArray[this_JuvenileRemainingYearsToBirthday_Index] = new double?(NPRAdjustedRateTemp);
                        }
                    }
                    // Adds one zero at the front per year before the switch, undoing the trim so
                    // index 0 is again policy year 1.
                    for (int COITypeSwitchSegmentYear_Index = 0; COITypeSwitchSegmentYear_Index < BeforePresentYearDuration; COITypeSwitchSegmentYear_Index++)
                    {
                        NPRAdjustedRateArray = AsHelper.DeepClone(NPRAdjustedRateArray);
                        AsHelper.InsertItemAt((System.Collections.IList)NPRAdjustedRateArray,Age0,Real0);
                    }
                    string NPRRatesKeyRef = 
                          (string)("COITypeSwitchNPRRateArray_" + BaseSegmentsGUIDArrayItem);
                    // Stored as the switched segment's net payout rates.
                    AsHelper.CollectionSetValue(SegmentsDataCollection,NPRRatesKeyRef,NPRAdjustedRateArray);
                    // Read from the switched rules map, so the new structure decides whether
                    // guaranteed cash values are rebuilt.
                    string CalculateGCSVFromMap = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(ULSegmentCalculationRulesMap,"CalculateGCSVFromMap"));
                    // Read from a shared key rather than a GUID-suffixed one, so one lives type
                    // value applies to every segment.
                    string BaseLivesTypeKeyRef = 
                          System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection,"BaseLivesTypeKey"));
                    if (CalculateGCSVFromMap == LessThanAgeString && BaseLivesTypeKeyRef != SuppInsured4)
                    {
                        List<double?> IndexGCSVRates = 
                              new List<double?>(AsHelper.ToInt(0));
                        IndexGCSVRates.AddRange(System.Linq.Enumerable.Repeat(new double?(0d),AsHelper.ToInt(0)));
                        string GuaranteedCSVArrayKeyRef = 
                              (string)("GuaranteedCSVRateArray_" + BaseSegmentsGUIDArrayItem);
                        // The segment's existing guaranteed cash value rates, whose entries before
                        // the switch are kept.
                        IndexGCSVRates = (List<double?>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection,GuaranteedCSVArrayKeyRef);
                        // Position of the switch year in the policy-year list: policy issue age 40
                        // and switch age 45 give 5, so with 30 years indexes 5 to 29 are zeroed.
                        int COISwitchIndexedSVCalculatedTermIndex = 
                              COISwitchEffectiveIssueAge - EffectiveIssueAge;
                        // Zeroes the existing rates from the index where the new rates begin,
                        // up to index Qty3. The list must hold at least Qty3 entries,
                        // or the indexer throws.
                        for (int IndexGCSVRate_EndIndex_Index = 0; IndexGCSVRate_EndIndex_Index < (Qty3 - (COISwitchEffectiveIssueAge - EffectiveIssueAge)); IndexGCSVRate_EndIndex_Index++)
                        {
                            IndexGCSVRates[COISwitchIndexedSVCalculatedTermIndex] = 
                                  (double?)(Real0);
                            COISwitchIndexedSVCalculatedTermIndex = COISwitchIndexedSVCalculatedTermIndex + 1;
                        }
                        // Fixed rate key for the guaranteed cash value lookup, not read from the
                        // rules map.
                        string IndexedSVRateKeyRef = 
                              "SLF_SUL_GCSV";
                        // Years from the switch to the end: 30 years with switch year 6 give 25.
                        int GCSVArrayEndIndex = 
                              Qty3 - COITypeSwitchYear + 1;
                        List<double?> TempIndexGCSVRates = new List<double?>();
                        // Criteria are COI structure, the shared lives type, gender and the switch
                        // age as text; rates are requested from CoiRateCalcuRate_Unschedule, 1,
                        // with GCSVArrayEndIndex as the second bound.
                        using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(
                        IndexedSVRateKeyRef,
                        IllustrationEffectiveDate.Value,
                        IllustrationEffectiveDate.Value))
                        {
                            rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", ULSegmentCalculationRulesMapCOISTructureFromMap);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesTypeKeyRef);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                            rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", COISwitchEffectiveIssueAgeText);
                            TempIndexGCSVRates = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, CoiRateCalcuRate_Unschedule, GCSVArrayEndIndex);
                        }
                        int IndexGCSVRates_BY_YEAR_PastYear_Index = 0;
                        // Pads the new rates with one zero per year between the policy issue age
                        // and the switch age so both lists line up by policy year; an offset of 5
                        // puts the first new rate at index 5.
                        for (; IndexGCSVRates_BY_YEAR_PastYear_Index < COISwitchEffectiveIssueAge - EffectiveIssueAge; IndexGCSVRates_BY_YEAR_PastYear_Index++)
                        {
                            TempIndexGCSVRates = AsHelper.DeepClone(TempIndexGCSVRates);
                            AsHelper.InsertItemAt((System.Collections.IList)TempIndexGCSVRates,Age0,Real0);
                        }
                        // The sum loop indexes both lists up to IndexGCSVRates.Count, so after
                        // this resize that count must not exceed the new list's length.
                        AsHelper.Resize(ref IndexGCSVRates, AsHelper.GetMinLength(new System.Collections.IList[] { IndexGCSVRates, TempIndexGCSVRates }));
                        for (int IndexGCSVRates_Index = 0; IndexGCSVRates_Index < IndexGCSVRates.Count; IndexGCSVRates_Index++)
                        {
                            // Each list is zero where the other holds data, so the sum keeps old
                            // rates before the switch and new ones after: old 0.8 plus pad 0 at
                            // index 4 gives 0.8, zeroed 0 plus new 0.9 at index 5 gives 0.9. A
                            // null entry makes the cast throw.
                            IndexGCSVRates[IndexGCSVRates_Index] = new double?((double)IndexGCSVRates[IndexGCSVRates_Index] + (double)TempIndexGCSVRates[IndexGCSVRates_Index]);
                        }
                        // Written back under the original guaranteed cash value key, so later
                        // readers of that key get the rebuilt rates.
                        AsHelper.CollectionSetValue(SegmentsDataCollection,GuaranteedCSVArrayKeyRef,IndexGCSVRates);
                    }
                }
            }
            // Sets the updated segments collection back under the key it was read from.
            AsHelper.CollectionSetValue(IllustrationInputDataCollection,"SegmentsDataCollectionKey",SegmentsDataCollection);
            // The same dictionary instance that was passed in.
            return IllustrationInputDataCollection;
        }
    }
}
