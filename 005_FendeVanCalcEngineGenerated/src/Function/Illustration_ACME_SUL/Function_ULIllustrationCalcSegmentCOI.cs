#pragma warning disable 0103, 0108, 0162, 0219, 0414, 1030, 1591, 1634, 1692, 1701, 169, 219, 414, 649, 0436
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL {
        /// <summary>
        ///
        /// Description: "This function is used to compute the issue year cost of insurance charges for each segment on the current basic, rider, additional, or face amount increase (Type = 20) segment data map."
        ///
        ///  Summary: "This function will return an updated data collection containing the COI for each segment"</summary>
        ///
        /// <param name="illusCtx">Illustration Context Object</param>
        ///
        ///
        /// <param name="IllustrationMonth">Месяц расчета illustration Парам из класов</param>
        ///
        /// <param name="SegmentGUID">Segment GUID For Which Calculations Are Run</param>
        ///
        /// <param name="SegmentsDataCollection">All Data Populated in Segments Data Collection Parameter from Function Add_dlt_ULSegmentCalcData</param>
        ///
        /// <param name="ProductCalculationRulesMap">Parameter that holds product calculation rules. Parameter Type = map contains data</param>
        ///
        /// <param name="PremiumTaxRate">Premium Tax Rate</param>
        public static class Function_ULIllustrationCalcSegmentCOI {

                /// <summary>
                /// The helper is resolved from the Ninject kernel once, when the class is first
                /// used, and every call shares it.
                /// </summary>
                private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
                

            	/// <summary>
            	///
        		/// The times of the function runs:
        		///
        		///	1. The time of Illustration calculation in order to get results for the illustration
        		///
                /// 	Description: "This function is used to compute the issue year cost of insurance charges for each segment on the current basic, rider, additional, or face amount increase (Type = 20) segment data map."
        		///  
        		///  	Summary: "This function will return an updated data collection containing the COI for each segment"
                ///
                /// </summary>
                public static Dictionary<string, object> Execute(IllustrationContext illusCtx, int IllustrationMonth, string SegmentGUID, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> ProductCalculationRulesMap, double PremiumTaxRate) {

                    //'** Parameter initializations
                    double DblOne = AsHelper.ToDouble(1);
                    double DblZero = AsHelper.ToDouble(0);
                    int IntZero = AsHelper.ToInt(0);
                    string StrOne = "01";
                    string StrZero = "00";
                    string StrNA = "NA";
                    string StrRatingFactorTableRating = "01";
                    string StrRatingFactorAdditionalCOI = "02";
                    string StrFour = "04";

                    //      utility dictionary to store for current segment rules map
                    string ULSegmentCalcRulesName = "ULSegmentCalculationRulesMap_" + SegmentGUID;
                    // Per-segment values are stored under a key name plus "_" plus the segment
                    // GUID. Every lookup and write below follows that pattern.
                    Dictionary<string, object> CurSegmentRulesMap = (Dictionary<string, object>)AsHelper.ItemAtIndex(SegmentsDataCollection, ULSegmentCalcRulesName);

                    //      value per unit from segment rules map
                    double VluePerUnitFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(CurSegmentRulesMap, "ValuePerUnitFromMap"));

                    //      utility variable to determine to round segment coi rates separately
                    string RoundSegmentRatedCOISeparately = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "RoundRatedCOISeparatelyFromMap"));

                    //      utility variable to determine to apply segment's rating factor
                    string ApplySegmentRatingFactor = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "ApplyRatingFactorFromMap"));

                    //      utility variable to determine to apply the premium tax rate to the coi
                    string ApplySegmentPremiumTaxRate = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "ApplyPremiumTaxRateFromMap"));

                    //      utility variable to determine to apply the flat extra indicator
                    string ApplySegmentFlatExtraRateIndicator = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "ApplyFlatExtraCOIFromMap"));

                    //      utility variable to retrieve segment year
                    string SegmentYearName = "SegmentYear_" + SegmentGUID;
                    int SegmentYear = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentYearName));

                    //      segment attained age based on issue age plus duration
                    string EffIssueAgeName = "EffIssueAge_" + SegmentGUID;
                    int EffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgeName));
                    int CurSegmentAttainedAge = EffIssueAge + SegmentYear;

                    //      juvenile issue age limit from product rules map
                    int JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));

                    //      juvenile attained age limit from segment rules map
                    int JuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(CurSegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));

                    //      retrieve issue year coi rate array from segments data collection
                    string COIRateArrayName = "COIRateArray_" + SegmentGUID;
                    List<double?> DataCollectionListCOIRate = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, COIRateArrayName);

                    // Juvenile rates apply only when both the issue age and the attained age are
                    // strictly below their limits. A segment issued young that has aged past the
                    // attained limit goes back to the standard arrays.
                    bool IsJuvenile = EffIssueAge < JuvenileIssueAgeLimit && CurSegmentAttainedAge < JuvenileAttainedAgeLimit;

                    //      if the segment is a juvenile, use the juvenile coi rates
                    if (IsJuvenile) {
                        string JuvenileCOIRateArrayName = "JuvenileCOIRateArray_" + SegmentGUID;
                        DataCollectionListCOIRate = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileCOIRateArrayName);
                    }

                    //      temporary floating point number to use as a table rating rate
                    double TemporaryTableRatingRate = DblOne;

                    if (ApplySegmentRatingFactor == StrOne) {

                        //          string that indicates the type of rating factor like table rating or additional coi
                        string RatingFactorType = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "RatingFactorTypeFromMap"));

                        //          for table rating factors, get the effective perm table rating
                        if (RatingFactorType == StrRatingFactorTableRating) {
                            string EffPermTableRatingName = "EffPermTableRating_" + SegmentGUID;
                            double EffPermTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffPermTableRatingName));
                            TemporaryTableRatingRate = EffPermTableRating;
                        }

                        //          for additional coi rating factors, get the effective additional coi
                        if (RatingFactorType == StrRatingFactorAdditionalCOI) {
                            string EffAdditionalCOIName = "EffAdditionalCOI_" + SegmentGUID;
                            double EffAdditionalCOI = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffAdditionalCOIName));
                            TemporaryTableRatingRate = EffAdditionalCOI;
                        }
                    }

                    //      utility variable to retrieve segment amount from Segments Data Collection
                    string SegmentAmountName = "SegmentAmount_" + SegmentGUID;
                    double SegmentAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountName));

                    //      set original face amount
                    double FaceAmountAmortized = SegmentAmount;

                    //      lookup the effective coi rate from issue year coi rate array
                    int LookupIndex = SegmentYear - 1;
                    double COIRateAmortized = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DataCollectionListCOIRate, LookupIndex));
                    double UnroundedCOIRateAmortized = COIRateAmortized;
                    // This keeps the plain issue-year rate from before any blending. The flat
                    // extra checks below test this value, not the blended one.
                    double IssueYearCOIRate = COIRateAmortized;

                    //      utility variable to retrieve segment product code from Segments Data Collection
                    string SegmentProductCodeName = "SegmentProductCode_" + SegmentGUID;
                    string SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeName));

                    double ExemptFaceAmount = DblZero;
                    double IndexedFaceAmount = DblZero;
                    double TotalBaseNAAR = DblZero;

                    if (SegmentProductCode == StrFour) {

                        //          amortize rider with corresponding base net amount at risk
                        TotalBaseNAAR = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "TotalBaseNAARKey"));
                        double FaceAmountUL = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, "FaceAmountULKey"));
                        // The rider face is scaled by the base net amount at risk. For example,
                        // 50,000 / 200,000 * 150,000 = 37,500. A zero FaceAmountUL gives an
                        // infinite or NaN double here, not an exception.
                        FaceAmountAmortized = SegmentAmount / FaceAmountUL * TotalBaseNAAR;

                        //          coi amount for issue year face amount
                        string IssueFaceAmountName = "IssueFaceAmount_" + SegmentGUID;
                        double IssueFaceAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, IssueFaceAmountName));
                        // From here SegmentAmount means issue face plus exempt and indexed layers.
                        // That total is written back under the same key near the end, replacing
                        // the value that was read.
                        SegmentAmount = IssueFaceAmount;
                        double WeightedCOIAmount = IssueFaceAmount * COIRateAmortized;

                        //          range sum exempt layers amount if exempt layers exist
                        string ExemptFaceAmountName = "ExemptLayersFaceAmountArray_" + SegmentGUID;
                        List<double?> DataCollectionListExemptFaceAmount = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptFaceAmountName);
                        int ExemptFaceAmountCount = DataCollectionListExemptFaceAmount.Count;

                        if (ExemptFaceAmountCount > IntZero) {

                            // Sum on double? values skips null entries, so a list of only nulls
                            // adds 0.
                            ExemptFaceAmount = DataCollectionListExemptFaceAmount.Sum().GetValueOrDefault();
                            SegmentAmount += ExemptFaceAmount;

                            double ExemptCOIRate = LookupExemptCOIRate(SegmentsDataCollection, SegmentGUID, IsJuvenile, LookupIndex);
                            WeightedCOIAmount += ExemptFaceAmount * ExemptCOIRate;
                        }

                        //          range sum indexed amount if indexed amount exist
                        string IndexedFaceAmountName = "IndexedLayersFaceAmountArray_" + SegmentGUID;
                        List<double?> DataCollectionListIndexedFaceAmount = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, IndexedFaceAmountName);
                        int IndexedFaceAmountCount = DataCollectionListIndexedFaceAmount.Count;

                        if (IndexedFaceAmountCount > IntZero) {

                            IndexedFaceAmount = DataCollectionListIndexedFaceAmount.Sum().GetValueOrDefault();
                            SegmentAmount += IndexedFaceAmount;

                            // Indexed layers are priced with the same exempt rate lookup as the
                            // exempt layers.
                            double ExemptCOIRate = LookupExemptCOIRate(SegmentsDataCollection, SegmentGUID, IsJuvenile, LookupIndex);
                            WeightedCOIAmount += IndexedFaceAmount * ExemptCOIRate;
                        }

                        //          amortized coi rate
                        COIRateAmortized = AsHelper.ToDouble(AsHelper.Round(WeightedCOIAmount / SegmentAmount, 6));
                        // This is reset after the rounding, so the "unrounded" path also carries
                        // the 6-place rate. It is copied before the zeroing below, so the true
                        // blended rate keeps the rate even when the base has no net amount at
                        // risk.
                        UnroundedCOIRateAmortized = COIRateAmortized;

                        //          set coi rate amortized to zero if base has no net amount at risk
                        if (TotalBaseNAAR == DblZero) {
                            COIRateAmortized = DblZero;
                        }
                    }

                    //      utility variable to store flat extra permanent amount for effective month
                    double EffPermFlatExtraCOI = DblZero;

                    //      utility variable to store flat extra temporary amount for effective month
                    double EffTempFlatExtraCOI = DblZero;

                    double EffPermFlatExtraAmt = DblZero;
                    double EffTempFlatExtraAmt = DblZero;

                    //      check if user wanted to use the flat extra indicator
                    if (ApplySegmentFlatExtraRateIndicator == StrOne) {

                        string EffPermFlatExtraAmtName = "EffPermFlatExtraAmt_" + SegmentGUID;
                        EffPermFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, EffPermFlatExtraAmtName));

                        // When the issue-year rate is zero, only the layer share of the flat extra
                        // is charged. For example, 5 * 30,000 / 120,000 = 1.25.
                        if (SegmentProductCode == StrFour && IssueYearCOIRate == DblZero) {
                            EffPermFlatExtraAmt = EffPermFlatExtraAmt * (ExemptFaceAmount + IndexedFaceAmount) / SegmentAmount;
                        }

                        // Converts the flat extra per unit into a dollar amount on the amortized
                        // face, rounded to cents. For example, 2.5 * 40,000 / 1,000 = 100.00.
                        EffPermFlatExtraCOI = AsHelper.ToDouble(AsHelper.Round(EffPermFlatExtraAmt * FaceAmountAmortized / VluePerUnitFromMap, 2));

                        //          utility variable to retrieve temporary flat extra from Segments Data Collection
                        string TempFlatExtraName = "EffTempFlatExtraArray_" + SegmentGUID;
                        List<double?> DataCollectionListTempFlatExtra = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, TempFlatExtraName);

                        // The temporary flat extra array is indexed by illustration month, not by
                        // segment year, so it must hold one entry per month.
                        EffTempFlatExtraAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DataCollectionListTempFlatExtra, IllustrationMonth));

                        if (SegmentProductCode == StrFour && IssueYearCOIRate == DblZero) {
                            EffTempFlatExtraAmt = EffTempFlatExtraAmt * (ExemptFaceAmount + IndexedFaceAmount) / SegmentAmount;
                        }

                        EffTempFlatExtraCOI = AsHelper.ToDouble(AsHelper.Round(EffTempFlatExtraAmt * FaceAmountAmortized / VluePerUnitFromMap, 2));
                    }

                    //      flat extra for whole policy
                    string SegmentPermFlatExtraCOIName = "SegmentPermFlatExtraCOI_" + SegmentGUID;
                    // Both flat extra amounts are written even when flat extras are off, in which
                    // case they are 0.
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentPermFlatExtraCOIName, EffPermFlatExtraCOI);
                    string SegmentTempFlatExtraCOIName = "SegmentTempFlatExtraCOI_" + SegmentGUID;
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentTempFlatExtraCOIName, EffTempFlatExtraCOI);

                    // The blended rate starts from the rate after the zero-NAAR override. The true
                    // rate starts from the copy taken before that override.
                    double COIWithBlendedRate = COIRateAmortized;
                    double COIWithoutBlendedRate = UnroundedCOIRateAmortized;

                    //      modify coi to include secondary coi rate
                    string RetrievedSegmentSecondarySegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "SecondarySegmentSubTypeFromMap"));

                    if (RetrievedSegmentSecondarySegmentSubType != StrNA) {

                        double COIRateSecondary = LookupSecondaryCOIRate(SegmentsDataCollection, SegmentGUID, LookupIndex);

                        COIWithBlendedRate += COIRateSecondary;
                        COIWithoutBlendedRate += COIRateSecondary;
                    }

                    //      check premium tax indicator
                    if (ApplySegmentPremiumTaxRate == StrOne) {
                        // Premium tax is taken off and the result rounded to 2 places before the
                        // table rating is applied. For example, 2.00 * (1 - 0.02) = 1.96.
                        COIWithBlendedRate = AsHelper.ToDouble(AsHelper.Round(COIWithBlendedRate * (1d - PremiumTaxRate), 2));
                        COIWithoutBlendedRate = AsHelper.ToDouble(AsHelper.Round(COIWithoutBlendedRate * (1d - PremiumTaxRate), 2));
                    }

                    // Flat extra amounts are added per unit before dividing by the value per unit.
                    // For example, (1.96 * 1.5 + 2.5 + 0) / 1,000 = 0.00544.
                    COIWithBlendedRate = (COIWithBlendedRate * TemporaryTableRatingRate + EffPermFlatExtraAmt + EffTempFlatExtraAmt) / VluePerUnitFromMap;
                    COIWithoutBlendedRate = (COIWithoutBlendedRate * TemporaryTableRatingRate + EffPermFlatExtraAmt + EffTempFlatExtraAmt) / VluePerUnitFromMap;

                    string SegmentBlendedCOIRateName = "SegmentBlendedCOIRate_" + SegmentGUID;
                    string TrueSegmentBlendedCOIRateName = "TrueSegmentBlendedCOIRate_" + SegmentGUID;
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentBlendedCOIRateName, COIWithBlendedRate);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, TrueSegmentBlendedCOIRateName, COIWithoutBlendedRate);
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentAmountName, SegmentAmount);

                    //      set segments coi to zero
                    double SegmentCOI = DblZero;
                    double SecondarySegmentCOI = DblZero;
                    double UnroundedSegmentCOI = DblZero;
                    double UnroundedSecondarySegmentCOI = DblZero;

                    // This unrounded rate is taken after the zero-NAAR override, so it is also 0
                    // when the base has no net amount at risk.
                    double UnroundedCOIRate = COIRateAmortized;

                    if (ApplySegmentPremiumTaxRate == StrOne) {
                        UnroundedCOIRate *= 1d - PremiumTaxRate;
                        // The rate is rounded to 2 places after tax. For example, 1.916667 * 0.98
                        // = 1.878333 becomes 1.88, while the unrounded rate keeps 1.878333.
                        COIRateAmortized = AsHelper.ToDouble(AsHelper.Round(COIRateAmortized * (1d - PremiumTaxRate), 2));
                    }

                    // The unrounded charge applies the full rating factor in a single step,
                    // whichever rounding mode is set.
                    UnroundedSegmentCOI = UnroundedCOIRate * TemporaryTableRatingRate * FaceAmountAmortized / VluePerUnitFromMap;

                    //      rated coi rounded separately
                    if (RoundSegmentRatedCOISeparately == StrOne) {
                        // The base and rated parts are rounded to cents separately, so the total
                        // can differ by a cent from the combined path. For example, with rate
                        // 2.00, factor 1.5, face 100,000 and 1,000 per unit, the base is 200.00,
                        // the rated rate is 1.000000, the rated part is 100.00, and the total is
                        // 300.00.
                        double BaseCOI = AsHelper.ToDouble(AsHelper.Round(COIRateAmortized * FaceAmountAmortized / VluePerUnitFromMap, 2));
                        double RatedCOI = DblZero;
                        if (ApplySegmentRatingFactor == StrOne) {
                            // Only the excess over a factor of 1 is charged here, because the base
                            // part already covers the factor of 1.
                            double RatedCOIRate = AsHelper.ToDouble(AsHelper.Round(COIRateAmortized * (TemporaryTableRatingRate - 1d), 6));
                            RatedCOI = AsHelper.ToDouble(AsHelper.Round(RatedCOIRate * FaceAmountAmortized / VluePerUnitFromMap, 2));
                        }
                        SegmentCOI = BaseCOI + RatedCOI;
                    }

                    //      rated coi not rounded separately
                    if (RoundSegmentRatedCOISeparately == StrZero) {
                        if (ApplySegmentRatingFactor == StrOne) {
                            // The rating is folded into the rate, which is rounded to 6 places,
                            // and the charge is then rounded to cents once.
                            COIRateAmortized = AsHelper.ToDouble(AsHelper.Round(COIRateAmortized * TemporaryTableRatingRate, 6));
                        }
                        SegmentCOI = AsHelper.ToDouble(AsHelper.Round(COIRateAmortized * FaceAmountAmortized / VluePerUnitFromMap, 2));
                    }

                    //      secondary coi
                    RetrievedSegmentSecondarySegmentSubType = Convert.ToString(AsHelper.ItemAtIndex(CurSegmentRulesMap, "SecondarySegmentSubTypeFromMap"));

                    if (RetrievedSegmentSecondarySegmentSubType != StrNA) {

                        double COIRateSecondary = LookupSecondaryCOIRate(SegmentsDataCollection, SegmentGUID, LookupIndex);
                        double UnroundedCOIRateSecondary = COIRateSecondary;

                        if (ApplySegmentPremiumTaxRate == StrOne) {
                            UnroundedCOIRateSecondary *= 1d - PremiumTaxRate;
                            // The secondary rate gets the same tax rounding to 2 places as the
                            // primary rate, so both charges are built on matching bases.
                            COIRateSecondary = AsHelper.ToDouble(AsHelper.Round(COIRateSecondary * (1d - PremiumTaxRate), 2));
                        }

                        // The secondary rate is looked up directly, so the zero-NAAR override on
                        // the primary rate does not apply to it.
                        UnroundedSecondarySegmentCOI = UnroundedCOIRateSecondary * TemporaryTableRatingRate * FaceAmountAmortized / VluePerUnitFromMap;

                        if (RoundSegmentRatedCOISeparately == StrOne) {
                            double BaseCOI = AsHelper.ToDouble(AsHelper.Round(COIRateSecondary * FaceAmountAmortized / VluePerUnitFromMap, 2));
                            double RatedCOI = DblZero;
                            if (ApplySegmentRatingFactor == StrOne) {
                                double RatedCOIRate = AsHelper.ToDouble(AsHelper.Round(COIRateSecondary * (TemporaryTableRatingRate - 1d), 6));
                                RatedCOI = AsHelper.ToDouble(AsHelper.Round(RatedCOIRate * FaceAmountAmortized / VluePerUnitFromMap, 2));
                            }
                            SecondarySegmentCOI = BaseCOI + RatedCOI;
                        }

                        if (RoundSegmentRatedCOISeparately == StrZero) {
                            if (ApplySegmentRatingFactor == StrOne) {
                                COIRateSecondary = AsHelper.ToDouble(AsHelper.Round(COIRateSecondary * TemporaryTableRatingRate, 6));
                            }
                            SecondarySegmentCOI = AsHelper.ToDouble(AsHelper.Round(COIRateSecondary * FaceAmountAmortized / VluePerUnitFromMap, 2));
                        }
                    }

                    // The flat extras are added already rounded to cents. The unrounded total uses
                    // those same rounded amounts.
                    SegmentCOI = SegmentCOI + SecondarySegmentCOI + EffPermFlatExtraCOI + EffTempFlatExtraCOI;
                    UnroundedSegmentCOI = UnroundedSegmentCOI + UnroundedSecondarySegmentCOI + EffPermFlatExtraCOI + EffTempFlatExtraCOI;

                    //      add the coi amounts to the segment's data collection
                    string SegmentCOIName = "SegmentCOI_" + SegmentGUID;
                    AsHelper.CollectionSetValue(SegmentsDataCollection, SegmentCOIName, SegmentCOI);
                    string UnroundedSegmentCOIName = "UnroundedSegmentCOI_" + SegmentGUID;
                    AsHelper.CollectionSetValue(SegmentsDataCollection, UnroundedSegmentCOIName, UnroundedSegmentCOI);

			// The input dictionary is changed in place and returned, so the caller's collection
			// already holds all the written keys.
			return SegmentsDataCollection;
                }

                private static double LookupExemptCOIRate(Dictionary<string, object> SegmentsDataCollection, string SegmentGUID, bool IsJuvenile, int LookupIndex) {

                    //      exempt coi rate array, juvenile rates for a juvenile segment
                    string ExemptCOIRateArrayName = "ExemptCOIRateArray_" + SegmentGUID;
                    List<double?> DataCollectionListExemptCOIRate = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, ExemptCOIRateArrayName);

                    if (IsJuvenile) {
                        string JuvenileExemptCOIRateArrayName = "JuvenileExemptCOIRateArray_" + SegmentGUID;
                        DataCollectionListExemptCOIRate = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, JuvenileExemptCOIRateArrayName);
                    }

                    // A juvenile segment reads only the juvenile exempt array. The standard array
                    // is fetched first and then replaced.
                    return AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DataCollectionListExemptCOIRate, LookupIndex));
                }

                private static double LookupSecondaryCOIRate(Dictionary<string, object> SegmentsDataCollection, string SegmentGUID, int LookupIndex) {

                    //      utility variable to retrieve secondary coi rates from Segments Data Collection
                    string SecondaryCOIRateArrayName = "SecondaryCOIRateArray_" + SegmentGUID;
                    List<double?> DataCollectionListSecCOIRate = (List<double?>)AsHelper.ItemAtIndex(SegmentsDataCollection, SecondaryCOIRateArrayName);

                    return AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)DataCollectionListSecCOIRate, LookupIndex));
                }

        }

}
