/*
 * Builds year-by-year premium arrays for one segment of an illustration. It reads the segment's
 * face amount, gender, tobacco basis and issue age from the segment dictionary, using keys
 * suffixed with the segment GUID. It looks up one rate from the rate cache and spreads that rate
 * over the illustrated years, keeping it for the first ten policy years and zeroing it after. Each
 * year's annual premium is the rate per thousand of face amount, and the monthly figure is that
 * premium times a fixed modal factor. The three arrays are written into the premiums dictionary
 * passed in, and that same dictionary is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
    
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Apart from the shared helper field, holds nothing between calls; each call reads and writes
    /// only the dictionaries passed to it.
    /// </summary>
    public static class Function_WLIllustrationCalcBVPBPremium
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by all
        /// calls; every conversion, lookup, resize and rounding below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
        /// <summary>
        /// Expects PremiumsDataCollection to hold YearsToIllustrateKey, and SegmentsDataCollection
        /// to hold this segment's entries under keys ending in "_" plus SegmentGUID.
        /// IllustrationEffectiveDate must have a value, because .Value throws
        /// InvalidOperationException on null. The premiums dictionary is modified in place and also
        /// returned.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            // ----------Local Variables Decalaration----------
            double _varMaxPremiumRate = 0;
            int _varInt1 = 0;
            double _varOne = 0;
            double _varZero = 0;
            int _varZeroInt = 0;
            int _varMinOneInt = 0;
            double _varMinOne = 0;
            string _varCheckedBoxValue = string.Empty;
            string _varUncheckedBoxValue = string.Empty;
            bool _varTrue = false;
            bool _varFalse = false;
            string _varT10Mode = string.Empty;
            string _varT10RPBMode = string.Empty;
            int _varOneInt = 0;
            int _varZeroInt1 = 0;
            string _varNA = string.Empty;
            double _varApproxPiValue = 0;
            int _varTwoInt = 0;
            string _varProdComponentTypeCVGCVG = string.Empty;
            string _varProdComponentCategoryTypeBASE = string.Empty;
            string _varProdComponentTypeBASEBASE = string.Empty;
            string _varProdComponentCategoryTypeR = string.Empty;
            string _varProdComponentTypeRider = string.Empty;
            string _varProdComponentCategoryTypeA = string.Empty;
            string _varProdComponentTypeADDLT10MORPB = string.Empty;
            string _varProdComponentTypeT10 = string.Empty;
            string _varProdComponentTypeT10RPB = string.Empty;
            string _varProdComponentTypeT15 = string.Empty;
            string _varProdComponentTypeT20 = string.Empty;
            string _varProdComponentTypeT30 = string.Empty;
            string _varProdComponentDataTypeDEMO = string.Empty;
            string _varProdComponentDataTypeRATE = string.Empty;
            string _varProdComponentDataTypeFREQ = string.Empty;
            string _varProdComponentDataTypeCVG = string.Empty;
            string _varProdComponentDataTypeMIDIS = string.Empty;
            string _varSexMalePrimaryMappingKey = string.Empty;
            string _varSexFemalePrimaryMappingKey = string.Empty;
            string _varSexMaleIndexICMappingKey = string.Empty;
            int _varHunderedInt = 0;
            int _varCtt15Mode = 0;
            int _varCtt16Mode = 0;
            int _varCtt17Mode = 0;
            int _varCtt18Mode = 0;
            int _varCtt20Mode = 0;
            int _varBVPBPremiumYears = 0;
            int _varCtt30Mode = 0;
            int _varCtt35Mode = 0;
            int _varCtt36Mode = 0;
            int _varCtt40Mode = 0;
            int _varCtt45Mode = 0;
            int _varCtt50Mode = 0;
            int _varCtt55Mode = 0;
            int _varCtt60Mode = 0;
            int _varCtt65Mode = 0;
            double _varTermYRTFactor = 0;
            int _varCtt70Mode = 0;
            double _varMonthlyModalFactor = 0;
            string _varSexFemale5070MappingKey = string.Empty;
            string _varTobaccoYesMappingKey = string.Empty;
            string _varTobaccoNoMappingKey = string.Empty;
            string _varTobaccoUnknownMappingKey = string.Empty;
            string _varComponentTable1 = string.Empty;
            string _varComponentTable1OutLongName = string.Empty;
            string _varComponentStatesAK = string.Empty;
            string _varComponentStatesTX = string.Empty;
            string _varComponentStates3OtherStates = string.Empty;
            string _varMortalityType = string.Empty;
            string _varInterestMethodRI = string.Empty;
            string _varComponentTableDEMO = string.Empty;
            string _varComponentTableDEMOOutLongName = string.Empty;
            string _varMortalityTypeVBT150M = string.Empty;
            string _varMortalityType2001ECBL = string.Empty;
            string _varTobaccoTableType1 = string.Empty;
            string _varTobaccoTableType2 = string.Empty;
            string _varTobaccoTableType3 = string.Empty;
            string _varTobaccoTableType4 = string.Empty;
            string _varTobaccoTableType5 = string.Empty;
            string _varTermTableTypeTERMPAYTERM = string.Empty;
            string _varTollGateKey = string.Empty;
            string _varSegmentCoiDataCollectionKey = string.Empty;
            string _varSegmentEdcDataCollectionKey = string.Empty;
            string _varSegmentRidersDataCollectionKey = string.Empty;
            string _varSegmentFaceDataCollectionKey = string.Empty;
            string _varJuvenileTableTypeHEALTHYLIVES = string.Empty;
            string _varSegmentPremiumDataCollectionKey = string.Empty;
            string _varDefaultSegments = string.Empty;
            double _varHundered = 0;
            string _varSegmentLimPay10 = string.Empty;
            string _varSegmentLimPay15 = string.Empty;
            string _varSegmentLimPay20 = string.Empty;
            string _varSegmentYRT100 = string.Empty;
            string _varSegmentAnchor = string.Empty;
            string _varSexFemaleIndexICMappingKey = string.Empty;
            string _varSexMale5070MappingKey = string.Empty;
            string _varDefaultCoi = string.Empty;
            string _varDefaultEdc = string.Empty;
            string _varDefaultRidersArrayKey = string.Empty;
            string _varFaceArrayKey = string.Empty;
            List<double?> _varBVPBCOIRateArray = new List<double?>();
            List<double?> _varTotalBVPBPremiumArray = new List<double?>();
            List<double?> _varMonthlyTotalBVPBPremiumArray = new List<double?>();
            int _index = 0;

            // ----------Assign Local Variables----------
            _varMaxPremiumRate = AsHelper.ToDouble(999999999999L);
            // Added to the zero-based loop index to give the one-based policy year, so index 0 is
            // policy year 1.
            _varInt1 = AsHelper.ToInt(1);
            _varOne = AsHelper.ToDouble(1);
            // Replaces the rate once the policy year passes the premium-paying years.
            _varZero = AsHelper.ToDouble(0);
            _varZeroInt = AsHelper.ToInt(0);
            _varMinOneInt = AsHelper.ToInt(-1);
            _varMinOne = AsHelper.ToDouble(-1d);
            _varCheckedBoxValue = Convert.ToString("CHECKED");
            _varUncheckedBoxValue = Convert.ToString("UNCHECKED");
            _varTrue = AsHelper.ToBool(true);
            _varFalse = AsHelper.ToBool(false);
            _varT10Mode = Convert.ToString("01");
            _varT10RPBMode = Convert.ToString("00");
            _varOneInt = AsHelper.ToInt(1);
            _varZeroInt1 = AsHelper.ToInt(0);
            _varNA = Convert.ToString("NA");
            _varApproxPiValue = AsHelper.ToDouble(3.141592);
            _varTwoInt = AsHelper.ToInt(2);
            _varProdComponentTypeCVGCVG = Convert.ToString("01");
            _varProdComponentCategoryTypeBASE = Convert.ToString("02");
            _varProdComponentTypeBASEBASE = Convert.ToString("01");
            _varProdComponentCategoryTypeR = Convert.ToString("03");
            _varProdComponentTypeRider = Convert.ToString("01");
            _varProdComponentCategoryTypeA = Convert.ToString("12");
            _varProdComponentTypeADDLT10MORPB = Convert.ToString("99");
            _varProdComponentTypeT10 = Convert.ToString("T10");
            _varProdComponentTypeT10RPB = Convert.ToString("T10RPB");
            _varProdComponentTypeT15 = Convert.ToString("T15");
            _varProdComponentTypeT20 = Convert.ToString("T20");
            _varProdComponentTypeT30 = Convert.ToString("T30");
            _varProdComponentDataTypeDEMO = Convert.ToString("01");
            _varProdComponentDataTypeRATE = Convert.ToString("02");
            _varProdComponentDataTypeFREQ = Convert.ToString("03");
            _varProdComponentDataTypeCVG = Convert.ToString("01");
            _varProdComponentDataTypeMIDIS = Convert.ToString("03");
            _varSexMalePrimaryMappingKey = Convert.ToString("02");
            _varSexFemalePrimaryMappingKey = Convert.ToString("04");
            _varSexMaleIndexICMappingKey = Convert.ToString("00");
            _varHunderedInt = AsHelper.ToInt(100);
            _varCtt15Mode = AsHelper.ToInt(85);
            _varCtt16Mode = AsHelper.ToInt(70);
            _varCtt17Mode = AsHelper.ToInt(70);
            _varCtt18Mode = AsHelper.ToInt(20);
            _varCtt20Mode = AsHelper.ToInt(55);
            // Count of policy years that carry the rate: with 10, policy years 1 to 10 (indices 0
            // to 9) get the looked-up rate and later years get zero.
            _varBVPBPremiumYears = AsHelper.ToInt(10);
            _varCtt30Mode = AsHelper.ToInt(60);
            _varCtt35Mode = AsHelper.ToInt(60);
            _varCtt36Mode = AsHelper.ToInt(70);
            _varCtt40Mode = AsHelper.ToInt(70);
            _varCtt45Mode = AsHelper.ToInt(25);
            _varCtt50Mode = AsHelper.ToInt(17);
            _varCtt55Mode = AsHelper.ToInt(18);
            _varCtt60Mode = AsHelper.ToInt(16);
            _varCtt65Mode = AsHelper.ToInt(9);
            _varTermYRTFactor = AsHelper.ToDouble(1.035);
            _varCtt70Mode = AsHelper.ToInt(8);
            // Turns an annual premium into the monthly figure: an annual 250.00 gives 250.00 *
            // 0.09 = 22.50.
            _varMonthlyModalFactor = AsHelper.ToDouble(0.09);
            _varSexFemale5070MappingKey = Convert.ToString("37");
            _varTobaccoYesMappingKey = Convert.ToString("01");
            _varTobaccoNoMappingKey = Convert.ToString("35");
            _varTobaccoUnknownMappingKey = Convert.ToString("20");
            _varComponentTable1 = Convert.ToString("07");
            _varComponentTable1OutLongName = Convert.ToString("00");
            _varComponentStatesAK = Convert.ToString("01");
            _varComponentStatesTX = Convert.ToString("02");
            _varComponentStates3OtherStates = Convert.ToString("00");
            _varMortalityType = Convert.ToString("01");
            _varInterestMethodRI = Convert.ToString("02");
            _varComponentTableDEMO = Convert.ToString("00");
            _varComponentTableDEMOOutLongName = Convert.ToString("04");
            _varMortalityTypeVBT150M = Convert.ToString("71");
            _varMortalityType2001ECBL = Convert.ToString("34");
            _varTobaccoTableType1 = Convert.ToString("01");
            _varTobaccoTableType2 = Convert.ToString("02");
            _varTobaccoTableType3 = Convert.ToString("03");
            _varTobaccoTableType4 = Convert.ToString("04");
            _varTobaccoTableType5 = Convert.ToString("04");
            _varTermTableTypeTERMPAYTERM = Convert.ToString("22");
            _varTollGateKey = Convert.ToString("34");
            _varSegmentCoiDataCollectionKey = Convert.ToString("75");
            _varSegmentEdcDataCollectionKey = Convert.ToString("76");
            _varSegmentRidersDataCollectionKey = Convert.ToString("77");
            _varSegmentFaceDataCollectionKey = Convert.ToString("78");
            _varJuvenileTableTypeHEALTHYLIVES = Convert.ToString("08");
            _varSegmentPremiumDataCollectionKey = Convert.ToString("80");
            _varDefaultSegments = Convert.ToString("71");
            _varHundered = AsHelper.ToDouble(100d);
            _varSegmentLimPay10 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY10");
            _varSegmentLimPay15 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY15");
            _varSegmentLimPay20 = Convert.ToString("SLF_SSPPL_BASE_LIMPAY20");
            _varSegmentYRT100 = Convert.ToString("SLF_SSPPL_BASE_YRT100");
            _varSegmentAnchor = Convert.ToString("ANCHOR");
            _varHundered = AsHelper.ToDouble(100d);
            _varSexFemaleIndexICMappingKey = Convert.ToString("01");
            _varSexMale5070MappingKey = Convert.ToString("02");
            _varDefaultCoi = Convert.ToString("03");
            _varDefaultEdc = Convert.ToString("01");
            _varDefaultRidersArrayKey = Convert.ToString("02");
            _varFaceArrayKey = Convert.ToString("1618");

            # region Initialize

            // Sets the length of all three output arrays. A value of 0 gives three empty arrays. A
            // negative value makes the List capacity constructor below throw
            // ArgumentOutOfRangeException.
            int yearsToIllustrateKey = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            // Segment values sit in one flat dictionary keyed by field name, "_", and the segment
            // GUID, so several segments can share it; this segment's face amount is under
            // SegmentAmount_ followed by the GUID.
            string segmentAmountKey = "SegmentAmount" + "_" + SegmentGUID;
            double effFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentAmountKey));

            string effGenderKey = "EffGender" + "_" + SegmentGUID;
            string effGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effGenderKey));

            string effTobaccoPremiumBasisKey = "EffTobaccoPremiumBasis" + "_" + SegmentGUID;
            string effTobacco = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, effTobaccoPremiumBasisKey));

            string effIssueAgeKey = "EffIssueAge" + "_" + SegmentGUID;
            // Used as the issue age for the rate lookup; the same age applies to every year, so
            // the rate does not change with attained age.
            int effAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, effIssueAgeKey));

            string segmentShortNameKey = "SegmentShortName" + "_" + SegmentGUID;
            string segmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segmentShortNameKey));

            // The segment short name selects the rules dictionary, and its RateDescriptionFromMap
            // entry names the rate table passed to CreateRequest.
            Dictionary<string, object> segmentsRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, segmentShortName);
            string rateDescMap = Convert.ToString(AsHelper.ItemAtIndex(segmentsRules, "RateDescriptionFromMap"));
            int issueAge = effAge;
            double coiRate = 0;
            // The request is disposed when the block ends. The effective date is passed for both
            // date arguments, and the rate cache is fetched from the kernel again to run the
            // lookup.
            using (var request = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateDescMap, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Gender, tobacco basis and issue age are the three criteria set on the request
                // before GetRate is called.
                request.RateCriteria.SetCriteriaFromMapping("Gender",effGender);
                request.RateCriteria.SetCriteriaFromMapping("Tobacco",effTobacco);
                request.RateCriteria.SetCriteriaFromMapping("IssueAge",issueAge);
                // One rate comes back here and is reused for every illustrated year below, until
                // the premium years run out.
                coiRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(request);
            }

            #endregion Initialize

            #region Calculations

            // Capacity alone leaves Count at 0, so the AddRange of zeros is what lets the loop
            // assign by index; without it, the indexer would throw ArgumentOutOfRangeException.
            _varBVPBCOIRateArray = new List<double?>(AsHelper.ToInt(yearsToIllustrateKey));
            _varBVPBCOIRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(yearsToIllustrateKey)));
            // Walks each illustrated year, writing the current rate into that year's slot.
            for (_index = 0;_index < yearsToIllustrateKey; _index++)
            {
                int i = _index;
                int attainedAge = effAge + i;
                int pol_yr = i + _varInt1;
                // Once pol_yr passes 10, coiRate is overwritten with zero and stays zero for the
                // rest of the loop. With 15 years, indices 0 to 9 hold the rate and indices 10 to
                // 14 hold 0. With 10 or fewer years, every entry holds the rate.
                if (pol_yr > _varBVPBPremiumYears)
                {
                    coiRate = _varZero;
                }
                _varBVPBCOIRateArray[i] = coiRate;
            }

            // Sizes the total array from the COI array's length, as AsHelper.GetMinLength reports
            // it over the single list, so the loop below can assign by index.
            AsHelper.Resize(ref _varTotalBVPBPremiumArray, AsHelper.GetMinLength(new IList[] { 
                _varBVPBCOIRateArray}));
            for (int i = 0;i < _varTotalBVPBPremiumArray.Count; i++)
            {
                // The rate is per thousand of face amount: a rate of 2.5 on a face of 100000 gives
                // 2.5 * 100000 * 0.001 = 250, passed to AsHelper.Round with 2 places. Zeroed years
                // give 0. .Value does not throw here, because every entry was assigned a number in
                // the loop above.
                _varTotalBVPBPremiumArray[i] = AsHelper.Round(_varBVPBCOIRateArray[i].Value * effFaceAmount * 0.001, 2);
            }

            // Sized from the total premium array in the same way, so the monthly array matches it
            // year for year.
            AsHelper.Resize(ref _varMonthlyTotalBVPBPremiumArray, AsHelper.GetMinLength(new IList[] { 
                _varTotalBVPBPremiumArray}));
            for (int i = 0;i < _varMonthlyTotalBVPBPremiumArray.Count; i++)
            {
                // Each monthly entry comes from the already rounded annual figure and is rounded
                // again to 2 places; an annual 250.00 gives 22.50.
                _varMonthlyTotalBVPBPremiumArray[i] = AsHelper.Round(_varTotalBVPBPremiumArray[i].Value * _varMonthlyModalFactor, 2);
            }

            #endregion Calculations

            #region Assignments And Outflow

            // The three arrays are stored under fixed key names in the premiums dictionary; unlike
            // the input keys, these names carry no SegmentGUID suffix.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BVPBCOIRateArrayKey", _varBVPBCOIRateArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalBVPBPremiumArrayKey", _varTotalBVPBPremiumArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyTotalBVPBPremiumArrayKey", _varMonthlyTotalBVPBPremiumArray);
            // Returns the same dictionary instance received as PremiumsDataCollection, now holding
            // the three arrays.
            return PremiumsDataCollection;

            #endregion Assignments And Outflow
        }    
    }
}
