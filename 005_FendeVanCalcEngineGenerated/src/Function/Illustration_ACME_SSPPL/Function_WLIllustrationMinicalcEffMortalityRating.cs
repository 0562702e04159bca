/*
 * Computes the effective mortality rating for one illustration segment. For a single-life segment
 * it is the life 1 rating less one. For a joint segment it converts the two lives' ratings into a
 * joint rating factor by scanning JointRatingFactorArray, where each position is worth 0.25. When
 * either life's rating equals the limit of 100, the scan threshold is first capped using base COI
 * rates from Function_WLIllustrationCalcBaseCOIRateArray, rules from
 * Function_WLIllustrationGetSegmentsRules and a single-life rating from the rate cache. The class
 * holds no state besides the helper resolved from the Ninject kernel, so each call depends only on
 * its arguments and those lookups.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

using DateTime = System.DateTime;
using Integer = System.Int32;

using Text = System.String;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationMinicalcEffMortalityRating
    {
        /// <summary>
        /// Resolved from the kernel once, when the class is first used, and shared by every call;
        /// the numeric, text and list-index conversions below go through it.
        /// </summary>
        private readonly static IAsHelper AsHelper =
            NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        /// <summary>
        /// Returns the effective rating for the segment. In the joint scans the position of the
        /// matching entry in JointRatingFactorArray sets the result, not the entry's value.
        /// JointMortFactor is the starting threshold for those scans.
        /// </summary>
        public static Double Execute(IllustrationContext illusCtx, System.Nullable<DateTime> IllustrationEffectiveDate, Integer Life1_Age, Integer Life2_Age, Text Life1_Gender, Text Life2_Gender, Text Life1_TobaccoPremiumBasis, Text Life2_TobaccoPremiumBasis, Text SegmentLivesType, Text SegmentShortName, Double Life1_MortalityRating, Double Life2_MortalityRating, Text SegmentBand, Integer SegmentEffIssueAge, Double JointMortFactor, List<Nullable<double>> JointRatingFactorArray)
        {
            Double MAX_MORT_RATING = 0;
            Integer SEGMENT_INDEX = 0;
            Double RATING_INCREMENT = 0;
            Double ORGINAL_MORT_RATING = 0;
            Integer i = 0;
            Integer BASE_SEGMENT_INDEX = 0;
            Double MortalityRating = 0;
            System.String PLVAR_CHECKED = "";
            System.String PLVAR_UNCHECKED = "";
            System.Boolean TRUE = false;
            System.Boolean FALSE = false;
            System.String VarCoverageModeAnnual = "";
            System.String VarRenewableTerm = "";
            Integer RewriteEffIssueAgeTemp = 0;
            Integer RewriteCommOrigIssAge = 0;
            System.String BandIDTemp = "";
            Double Index = 0;
            Integer PlanCode1TempLocalVar = 0;
            System.String 
            _8541_strTempCreditUWRatingFactor = "";
            System.String 
            _8542_strCustomUWRatingCDATemp = "";
            System.String 
            _8543_strCustomLookupUWRatingFactorTemp = "";
            System.String 
            _8544_strCustomUWRatingCDCTemp = "";
            System.String 
            _8545_strCustomNumPremTemp = "";
            System.String 
            _8546_strSegmentSanTemp = "";
            System.String 
            _8547_strBandTemp = "";
            System.String strOutFeatsAllBands = "";
            System.String strOutFeatsAllBandsJointOP = "";
            System.String strCOIType = "";
            System.String strPremLimit = "";
            System.String strTempChangedRiderList = "";
            System.String strTempCoverageList = "";
            System.String strCode02A = "";
            System.String strCode03A = "";
            System.String SegLivesType = "";
            System.String strCode03B = "";
            System.String strCode02B = "";
            System.String strCode04A = "";
            System.String strCode00A = "";
            Integer SafetyCounter = 0;
            Integer i1 = 0;
            Integer i2 = 0;
            Integer Age = 0;
            Integer Duration = 0;
            Integer TempIssueAge = 0;
            Integer TobaccoIndicator = 0;
            Integer intValue60A = 0;
            Integer intValue60B = 0;
            Integer intValue70A = 0;
            Integer intValue70B = 0;
            Integer intValue25 = 0;
            Integer intValue17 = 0;
            Integer intValue18 = 0;
            Integer intValue16 = 0;
            Integer intValue9 = 0;
            Double dblValue1035 = 0;
            Integer intValue8 = 0;
            Double dblValue009 = 0;
            System.String strCode37 = "";
            System.String strCode01A = "";
            System.String strCode35 = "";
            System.String strCode20 = "";
            System.String strCode07 = "";
            System.String strCode00B = "";
            System.String TempCOIType = "";
            System.String strCode02C = "";
            System.String strCode00C = "";
            System.String strCode01B = "";
            System.String TempBand = "";
            System.String strCode00D = "";
            System.String strCode04B = "";
            System.String strCode71A = "";
            System.String strCode34A = "";
            System.String strCode01C = "";
            System.String strCode02D = "";
            System.String strCode03C = "";
            System.String strCode04C = "";
            System.String strCode04D = "";
            System.String strCode22 = "";
            System.String strCode34B = "";
            System.String strCode75 = "";
            System.String strCode76 = "";
            System.String strCode77 = "";
            System.String strCode78 = "";
            System.String strCode08 = "";
            System.String strCode80 = "";
            System.String strCode71B = "";
            Double Unit = 0;
            System.String strBaseLimPay10 = "";
            System.String strBaseLimPay15 = "";
            System.String strBaseLimPay20 = "";
            System.String strBaseYrt100 = "";
            System.String strAnchor = "";
            System.String strCode01D = "";
            System.String strCode02E = "";
            System.String strCode03D = "";
            System.String strCode01E = "";
            System.String strCode02F = "";
            System.String strCode1618 = "";
            Double tmpRating = 0;
            Double RatingLimit = 0;
            Double JntMort = 0;
            Integer LifeAge = 0;
            System.String sGender1 = "";
            System.String LifeTobacco = "";
            Double LifeMortalityRating = 0;
            System.String SegmentBaseRate = "";
            Double SegmentBaseRateJP = 0;
            System.String RatingColumnName = "";
            System.String CompKeyValue = "";
            System.String RatingStringValue = "";
            Double SingleLifeLookupRating = 0;
            System.String JointGender = "";
            System.String JointTobacco = "";
            List<double?> COIRateArray = new List<double?>();
            Double SegmentBaseRateJoint = 0;
            Integer CurrentListCount = 0;
            Double Rating = 0;
            Double Delta = 0;
            Double JntRtgFactor = 0;
            Double JntRating = 0;
            Integer JntArrayIndex = 0;
            Double CurrentRating = 0;
            Double JntRate = 0;
            Integer i92 = 0;
            //This function minicalculates the effective mortality rating after applying
            //limits and joint liveness mortality factors.
            MAX_MORT_RATING = AsHelper.ToDouble(999999999999);
            // Passed as the segment index to both base COI rate calls below.
            SEGMENT_INDEX = AsHelper.ToInt(1);
            // A value of 1 serves two purposes: a rating must exceed it to count as extra
            // mortality, and it is subtracted to turn a multiplier into an extra, so a rating of
            // 1.5 gives 0.5.
            RATING_INCREMENT = AsHelper.ToDouble(1);
            // Result for a joint segment with no rating above 1, and the starting value of the
            // ascending scan's factor.
            ORGINAL_MORT_RATING = AsHelper.ToDouble(0);
            i = AsHelper.ToInt(0);
            BASE_SEGMENT_INDEX = AsHelper.ToInt(-1);
            MortalityRating = AsHelper.ToDouble(-1);
            PLVAR_CHECKED = System.Convert.ToString(("CHECKED").ToString());
            PLVAR_UNCHECKED = System.Convert.ToString(("UNCHECKED").ToString());
            // Only used to guard the breaks in the two scans.
            TRUE = AsHelper.ToBool((true));
            FALSE = AsHelper.ToBool((false));
            VarCoverageModeAnnual = System.Convert.ToString(("01").ToString());
            VarRenewableTerm = System.Convert.ToString(("00").ToString());
            RewriteEffIssueAgeTemp = AsHelper.ToInt(1);
            RewriteCommOrigIssAge = AsHelper.ToInt(0);
            BandIDTemp = System.Convert.ToString(("NA").ToString());
            Index = AsHelper.ToDouble((3.141592));
            PlanCode1TempLocalVar = AsHelper.ToInt(2);
            _8541_strTempCreditUWRatingFactor = System.Convert.ToString(("01").ToString());
            _8542_strCustomUWRatingCDATemp = System.Convert.ToString(("02").ToString());
            _8543_strCustomLookupUWRatingFactorTemp = System.Convert.ToString(("01").ToString());
            _8544_strCustomUWRatingCDCTemp = System.Convert.ToString(("03").ToString());
            _8545_strCustomNumPremTemp = System.Convert.ToString(("01").ToString());
            _8546_strSegmentSanTemp = System.Convert.ToString(("12").ToString());
            _8547_strBandTemp = System.Convert.ToString(("99").ToString());
            strOutFeatsAllBands = System.Convert.ToString(("T10").ToString());
            strOutFeatsAllBandsJointOP = System.Convert.ToString(("T10RPB").ToString());
            strCOIType = System.Convert.ToString(("T15").ToString());
            strPremLimit = System.Convert.ToString(("T20").ToString());
            strTempChangedRiderList = System.Convert.ToString(("T30").ToString());
            strTempCoverageList = System.Convert.ToString(("01").ToString());
            strCode02A = System.Convert.ToString(("02").ToString());
            strCode03A = System.Convert.ToString(("03").ToString());
            // Code "01" marks a single-life segment; it is also the lives type used when pricing
            // the rated life on its own.
            SegLivesType = System.Convert.ToString(("01").ToString());
            strCode03B = System.Convert.ToString(("03").ToString());
            strCode02B = System.Convert.ToString(("02").ToString());
            strCode04A = System.Convert.ToString(("04").ToString());
            strCode00A = System.Convert.ToString(("00").ToString());
            SafetyCounter = AsHelper.ToInt(100);
            i1 = AsHelper.ToInt(85);
            i2 = AsHelper.ToInt(70);
            Age = AsHelper.ToInt(70);
            Duration = AsHelper.ToInt(20);
            TempIssueAge = AsHelper.ToInt(55);
            TobaccoIndicator = AsHelper.ToInt(10);
            intValue60A = AsHelper.ToInt(60);
            intValue60B = AsHelper.ToInt(60);
            intValue70A = AsHelper.ToInt(70);
            intValue70B = AsHelper.ToInt(70);
            intValue25 = AsHelper.ToInt(25);
            intValue17 = AsHelper.ToInt(17);
            intValue18 = AsHelper.ToInt(18);
            intValue16 = AsHelper.ToInt(16);
            intValue9 = AsHelper.ToInt(9);
            dblValue1035 = AsHelper.ToDouble((1.035));
            intValue8 = AsHelper.ToInt(8);
            dblValue009 = AsHelper.ToDouble((0.09));
            strCode37 = System.Convert.ToString(("37").ToString());
            strCode01A = System.Convert.ToString(("01").ToString());
            strCode35 = System.Convert.ToString(("35").ToString());
            strCode20 = System.Convert.ToString(("20").ToString());
            strCode07 = System.Convert.ToString(("07").ToString());
            strCode00B = System.Convert.ToString(("00").ToString());
            // TempCOIType and TempBand are later passed as the gender and tobacco inputs for the
            // joint base rate.
            TempCOIType = System.Convert.ToString(("01").ToString());
            strCode02C = System.Convert.ToString(("02").ToString());
            strCode00C = System.Convert.ToString(("00").ToString());
            strCode01B = System.Convert.ToString(("01").ToString());
            TempBand = System.Convert.ToString(("02").ToString());
            strCode00D = System.Convert.ToString(("00").ToString());
            strCode04B = System.Convert.ToString(("04").ToString());
            strCode71A = System.Convert.ToString(("71").ToString());
            strCode34A = System.Convert.ToString(("34").ToString());
            strCode01C = System.Convert.ToString(("01").ToString());
            strCode02D = System.Convert.ToString(("02").ToString());
            strCode03C = System.Convert.ToString(("03").ToString());
            strCode04C = System.Convert.ToString(("04").ToString());
            strCode04D = System.Convert.ToString(("04").ToString());
            strCode22 = System.Convert.ToString(("22").ToString());
            strCode34B = System.Convert.ToString(("34").ToString());
            strCode75 = System.Convert.ToString(("75").ToString());
            strCode76 = System.Convert.ToString(("76").ToString());
            strCode77 = System.Convert.ToString(("77").ToString());
            strCode78 = System.Convert.ToString(("78").ToString());
            strCode08 = System.Convert.ToString(("08").ToString());
            strCode80 = System.Convert.ToString(("80").ToString());
            strCode71B = System.Convert.ToString(("71").ToString());
            Unit = AsHelper.ToDouble((100));
            strBaseLimPay10 = System.Convert.ToString(("SLF_SSPPL_BASE_LIMPAY10").ToString());
            strBaseLimPay15 = System.Convert.ToString(("SLF_SSPPL_BASE_LIMPAY15").ToString());
            strBaseLimPay20 = System.Convert.ToString(("SLF_SSPPL_BASE_LIMPAY20").ToString());
            strBaseYrt100 = System.Convert.ToString(("SLF_SSPPL_BASE_YRT100").ToString());
            strAnchor = System.Convert.ToString(("ANCHOR").ToString());
            Unit = AsHelper.ToDouble((100));
            strCode01D = System.Convert.ToString(("01").ToString());
            strCode02E = System.Convert.ToString(("02").ToString());
            strCode03D = System.Convert.ToString(("03").ToString());
            strCode01E = System.Convert.ToString(("01").ToString());
            strCode02F = System.Convert.ToString(("02").ToString());
            strCode1618 = System.Convert.ToString(("1618").ToString());
            tmpRating = AsHelper.ToDouble((0));
            
            // Single-life case: the result is the life 1 rating less 1, so 2.0 gives 1.0 and 1.0
            // gives 0. Life 2 inputs are ignored.
            if ((SegmentLivesType == SegLivesType))
            {
                tmpRating = AsHelper.ToDouble(((Life1_MortalityRating - RATING_INCREMENT)));
            }
            // Joint case: every path below leaves tmpRating at 0 or at a JntRating value.
            if ((SegmentLivesType != SegLivesType))
            {
                
                // A rating equal to 100 leads to the capped threshold and the descending scan;
                // ratings below 100 on both lives lead to the ascending scan.
                RatingLimit = AsHelper.ToDouble((100));
                tmpRating = ORGINAL_MORT_RATING;
                // When neither life has a rating above 1, nothing below runs and 0 is returned.
                if (((Life1_MortalityRating > RATING_INCREMENT) || (Life2_MortalityRating > RATING_INCREMENT)))
                {
                    // When no life is at the limit, the scans use JointMortFactor unchanged as the
                    // threshold.
                    JntMort = JointMortFactor;
                    
                    if (((Life1_MortalityRating == RatingLimit) || (Life2_MortalityRating == RatingLimit)))
                    {
                        // The rules supply the "COITypeFromMap" entry for the rate lookup and are
                        // passed to both base rate calls.
                        var varSegmentRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx,SegmentShortName);
                        i = SEGMENT_INDEX;
                        
                        // Picks the life whose rating is below the limit. At least one rating
                        // equals 100 here, so at most one life qualifies.
                        if ((Life1_MortalityRating < RatingLimit))
                        {
                            LifeAge = Life1_Age;
                            sGender1 = Life1_Gender;
                            LifeTobacco = Life1_TobaccoPremiumBasis;
                            LifeMortalityRating = Life1_MortalityRating;
                        }
                        
                        if ((Life2_MortalityRating < RatingLimit))
                        {
                            LifeAge = Life2_Age;
                            sGender1 = Life2_Gender;
                            LifeTobacco = Life2_TobaccoPremiumBasis;
                            LifeMortalityRating = Life2_MortalityRating;
                        }
                        // The list is recreated empty before each call, which fills it by ref;
                        // only element 0 is read afterwards.
                        COIRateArray = new List<Nullable<double>>(AsHelper.ToInt((0)));
                        COIRateArray.AddRange(Enumerable.Repeat((new Nullable<double>((0))),AsHelper.ToInt((0))));
                        SegmentBaseRate = Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, i, LifeAge,
 IllustrationEffectiveDate, sGender1, LifeTobacco,
 SegmentBand, SegLivesType, varSegmentRules, ref COIRateArray
);
                        
                        // Base COI rate for the rated life priced alone with lives type "01".
                        SegmentBaseRateJP = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray, 0));
                        // Only a rating above 1 loads the single-life rate; otherwise the unloaded
                        // base rate is kept.
                        if ((LifeMortalityRating > RATING_INCREMENT))
                        {
                            RatingColumnName = System.Convert.ToString(("SLF_PAR_SINGLE_RATING").ToString());
                            CompKeyValue = System.Convert.ToString(
                                AsHelper.ItemAtIndex(varSegmentRules,"COITypeFromMap"));
                            // The rating is sent as a whole number of percent, so 1.5 becomes 150.
                            RatingStringValue = AsHelper.ToText(
                                AsHelper.ToInteger((LifeMortalityRating * 100)));
                            // The cast from the nullable date throws InvalidOperationException
                            // when IllustrationEffectiveDate has no value, so a date is required
                            // on this path. The same date is used at both ends of the request, and
                            // the using block disposes the request after the lookup.
                            using (var rateRequest = NinjectKernelHelper.GetKernel()
                                            .Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>()
                                            .CreateRequest(RatingColumnName, (System.DateTime)IllustrationEffectiveDate, (System.DateTime)IllustrationEffectiveDate))
                            {
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", sGender1);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", LifeTobacco);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", CompKeyValue);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Rating", RatingStringValue);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", LifeAge);
                                SingleLifeLookupRating = AsHelper.ToDouble(NinjectKernelHelper.GetKernel()
                                                .Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>()
                                                .GetRate(rateRequest));
                            }
                            // The looked-up value is an extra, so the base is multiplied by one
                            // plus that value; a base of 2.0 and a lookup of 0.5 give 3.0.
                            SegmentBaseRateJP = AsHelper.ToDouble((SegmentBaseRateJP * (RATING_INCREMENT + SingleLifeLookupRating)));
                        }
                        
                        // The joint rate is priced at the segment's effective issue age, using the
                        // fixed codes "01" and "02" as gender and tobacco and the segment's own
                        // lives type.
                        JointGender = TempCOIType;
                        JointTobacco = TempBand;
                        COIRateArray = new List<Nullable<double>>(AsHelper.ToInt((0)));
                        COIRateArray.AddRange(Enumerable.Repeat((new Nullable<double>((0))),AsHelper.ToInt((0))));
                        SegmentBaseRate = Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, i, SegmentEffIssueAge,
 IllustrationEffectiveDate, JointGender, JointTobacco,
 SegmentBand, SegmentLivesType, varSegmentRules, ref COIRateArray
);
                        
                        SegmentBaseRateJoint = AsHelper.ToDouble(AsHelper.ItemAtIndex(COIRateArray, 0));
                        // The threshold becomes the smaller of JointMortFactor and the amount by
                        // which the single-life rate exceeds the joint rate. With JP 3.0, joint
                        // 2.0 and factor 0.8, JntMort is min(0.8, 0.5) = 0.5.
                        JntMort = AsHelper.ToDouble((AsHelper.MinOf(JointMortFactor, ((SegmentBaseRateJP / SegmentBaseRateJoint) - RATING_INCREMENT))));
                    }
                    
                    // Both scans run over this many entries.
                    CurrentListCount = AsHelper.ToInt(JointRatingFactorArray.Count);
                    Rating = AsHelper.ToDouble(AsHelper.ItemAtIndex(JointRatingFactorArray, (CurrentListCount - (1))));
                    // The step in joint rating factor for each position in the list.
                    Delta = AsHelper.ToDouble((0.25));
                    // Ascending scan: the factor rises by 0.25 before each entry is checked, so
                    // the entry at index k yields (k+1) × 0.25. The first entry at or above
                    // JntMort wins; for [0.1, 0.3, 0.6] with JntMort 0.25, index 1 matches and
                    // JntRating is 0.5. If no entry reaches the threshold, JntRating stays 4.
                    if (((Life1_MortalityRating < RatingLimit) && (Life2_MortalityRating < RatingLimit)))
                    {
                        JntRtgFactor = ORGINAL_MORT_RATING;
                        JntRating = AsHelper.ToDouble((4));
                        for (var generatedIndex95 = 0; generatedIndex95 < CurrentListCount; generatedIndex95++)
                        {
                            i92 = generatedIndex95;
                            JntRtgFactor = AsHelper.ToDouble((JntRtgFactor + Delta));
                            JntArrayIndex = AsHelper.ToInt((i92));
                            CurrentRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(JointRatingFactorArray, JntArrayIndex));
                            if (AsHelper.ToBool((CurrentRating >= JntMort)))
                            {
                                Rating = AsHelper.ToDouble((CurrentRating));
                                JntRating = AsHelper.ToDouble((JntRtgFactor));
                                if ((TRUE == true))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    
                    // Descending scan from the last entry: the factor starts at 4 and drops by
                    // 0.25 after each failing entry, so the k-th entry from the end yields 4 −
                    // 0.25k. With 16 entries this matches the ascending rule of index j giving
                    // (j+1) × 0.25. If no entry passes, JntRating stays 0.
                    if (((Life1_MortalityRating == RatingLimit) || (Life2_MortalityRating == RatingLimit)))
                    {
                        JntRtgFactor = AsHelper.ToDouble((4));
                        JntRating = ORGINAL_MORT_RATING;
                        for (i92 = (0); i92 < CurrentListCount; i92++)
                        {
                            JntArrayIndex = AsHelper.ToInt((i92));
                            // Turns the loop count into a reverse index, so a count of 0 reads the
                            // last entry.
                            JntArrayIndex = AsHelper.ToInt(((CurrentListCount - JntArrayIndex) - (1)));
                            CurrentRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(JointRatingFactorArray, JntArrayIndex));
                            // Joint base rate loaded with this entry as an extra.
                            JntRate = AsHelper.ToDouble((SegmentBaseRateJoint * (1 + CurrentRating)));
                            
                            // An entry is taken only when the loaded joint rate stays below the
                            // rated single-life rate and the entry is below the capped threshold.
                            // For example, with joint 2.0, JP 3.0 and JntMort 0.5, entry 0.4 gives
                            // 2.8 and is taken, while entry 0.6 is skipped.
                            if (((JntRate < SegmentBaseRateJP) && (CurrentRating < JntMort)))
                            {
                                Rating = AsHelper.ToDouble((CurrentRating));
                                JntRating = AsHelper.ToDouble((JntRtgFactor));
                                if ((TRUE == true))
                                {
                                    break;
                                }
                            }
                            // Reached only for a failing entry, so a match's factor reflects how
                            // many entries were passed over.
                            JntRtgFactor = AsHelper.ToDouble((JntRtgFactor - Delta));
                        }
                    }
                    // When one rating is above 100 and neither equals 100, neither scan runs and
                    // JntRating keeps its initial 0.
                    tmpRating = AsHelper.ToDouble((JntRating));
                }
            }
            // Single-life results go below zero for ratings under 1. Joint results are always
            // multiples of 0.25.
            return tmpRating;
        }
    }
}
