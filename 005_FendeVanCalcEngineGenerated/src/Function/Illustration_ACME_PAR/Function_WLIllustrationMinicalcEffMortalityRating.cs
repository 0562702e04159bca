/*
 * Computes an effective mortality rating for an illustration segment from up to two lives'
 * ratings. Single-life segments (lives type "01") return life 1's rating minus one. Other segments
 * return 0 unless a life is rated above 1. If a life is rated exactly 100, the other life's COI
 * rate, scaled by a rating-table factor, is compared with a reference COI rate, which can lower
 * the joint factor. The joint factor is then placed on a 0.25-step scale by searching
 * JointRatingFactorArray. The shared AsHelper field, resolved from the Ninject kernel, handles all
 * conversions and indexing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using Ninject;
using Function = FendeVan.CalcEngine.Generated.Function;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    
    
    /// <summary>
    /// Returns the Effective Mortality Rating of an item during Illustration - Minicalcs
    /// </summary>
    public static class Function_WLIllustrationMinicalcEffMortalityRating
    {
        
        /// <summary>
        /// Execute Function_WLIllustrationMinicalcEffMortalityRating
        /// </summary>
        public static double Execute(
                    IllustrationContext illusCtx, 
                    DateTime? IllustrationEffectiveDate, 
                    int Life1_Age, 
                    int Life2_Age, 
                    string Life1_Gender, 
                    string Life2_Gender, 
                    string Life1_TobaccoPremiumBasis, 
                    string Life2_TobaccoPremiumBasis, 
                    string SegmentLivesType, 
                    string SegmentShortName, 
                    double Life1_MortalityRating, 
                    double Life2_MortalityRating, 
                    string SegmentBand, 
                    int SegmentEffIssueAge, 
                    double JointMortFactor, 
                    List<double?> JointRatingFactorArray)
        {
            double CoiMaximum = AsHelper.ToDouble(999999999999L);
            int NumberToSelect = AsHelper.ToInt(1);
            // MinimumRating of 1 is subtracted from ratings and ratios to get their excess over
            // one, and added back to table factors to get a multiplier.
            double MinimumRating = AsHelper.ToDouble(1);
            double ReturnZero = AsHelper.ToDouble(0);
            int IntegerZero = AsHelper.ToInt(0);
            int IntegerMinusOne = AsHelper.ToInt(-1);
            double DoubleMinusOne = AsHelper.ToDouble(-1);
            string strChecked = Convert.ToString("CHECKED");
            string strUnchecked = Convert.ToString("UNCHECKED");
            bool boolTrue = AsHelper.ToBool(true);
            bool boolFalse = AsHelper.ToBool(false);
            string BandCOI = Convert.ToString("01");
            string LifeCOI = Convert.ToString("00");
            int IntegerOne = AsHelper.ToInt(1);
            int IntegerZero2 = AsHelper.ToInt(0);
            string SmokerStatus = Convert.ToString("NA");
            double DoublePie = AsHelper.ToDouble(3.141592);
            int IntegerTwo = AsHelper.ToInt(2);
            string strEST = Convert.ToString("01");
            string strRST = Convert.ToString("02");
            string strFLAT = Convert.ToString("01");
            string strSP = Convert.ToString("03");
            string strUL = Convert.ToString("01");
            string strVUL = Convert.ToString("12");
            string strUV = Convert.ToString("99");
            string PU10FCI = Convert.ToString("T10");
            string PU10RCI = Convert.ToString("T10RPB");
            string PU15FCI = Convert.ToString("T15");
            string PU20FCI = Convert.ToString("T20");
            string PU30FCI = Convert.ToString("T30");
            string strMale = Convert.ToString("01");
            string strFemale = Convert.ToString("02");
            string strMTable = Convert.ToString("03");
            string strNonSmoker = Convert.ToString("01");
            string strSmoker = Convert.ToString("03");
            string strSmokingStatus = Convert.ToString("02");
            string strNonSmokingStatus = Convert.ToString("04");
            string strUnknownStatus = Convert.ToString("00");
            int MissingAge = AsHelper.ToInt(100);
            int Age85 = AsHelper.ToInt(85);
            int Age70 = AsHelper.ToInt(70);
            int Age = AsHelper.ToInt(70);
            int Age20 = AsHelper.ToInt(20);
            int Age55 = AsHelper.ToInt(55);
            int Age10 = AsHelper.ToInt(10);
            int Age60 = AsHelper.ToInt(60);
            int MetAge = AsHelper.ToInt(60);
            int AttAge = AsHelper.ToInt(70);
            int Age70B = AsHelper.ToInt(70);
            int BMI25 = AsHelper.ToInt(25);
            int BMI17 = AsHelper.ToInt(17);
            int BMI18 = AsHelper.ToInt(18);
            int BMI16 = AsHelper.ToInt(16);
            int BMI0 = AsHelper.ToInt(0);
            double FPUAI = AsHelper.ToDouble(1.035);
            int IssueAge8 = AsHelper.ToInt(8);
            double PU = AsHelper.ToDouble(0.09);
            string strFlatExtra = Convert.ToString("37");
            string strLPE = Convert.ToString("01");
            string strOccupation = Convert.ToString("35");
            string strOS = Convert.ToString("20");
            string BenefitParValue = Convert.ToString("07");
            string strUSB = Convert.ToString("00");
            string strOEN = Convert.ToString("01");
            string strSEN = Convert.ToString("02");
            string strROP = Convert.ToString("00");
            string strRSB = Convert.ToString("01");
            string strPN = Convert.ToString("02");
            string strROM = Convert.ToString("00");
            string strPNM = Convert.ToString("04");
            string strAVTCIS = Convert.ToString("71");
            string strROT = Convert.ToString("34");
            string strYRT = Convert.ToString("01");
            string strLTC = Convert.ToString("02");
            string strCI = Convert.ToString("03");
            string strLIB = Convert.ToString("04");
            string strROTPN = Convert.ToString("04");
            string strAOTPN = Convert.ToString("22");
            string strAOT = Convert.ToString("34");
            string strSAVCIS1618 = Convert.ToString("75");
            string strSAVCIS1621 = Convert.ToString("76");
            string strSAVCIS16224 = Convert.ToString("77");
            string strSAVCIS1624Kids = Convert.ToString("78");
            string strADDT = Convert.ToString("08");
            string strAADT = Convert.ToString("80");
            string strAL = Convert.ToString("71");
            double ValueZero = AsHelper.ToDouble(100);
            string strMNE = Convert.ToString("01");
            string strDE = Convert.ToString("02");
            string strOTHER = Convert.ToString("03");
            string strP = Convert.ToString("01");
            string strPN2 = Convert.ToString("02");
            string strRO = Convert.ToString("03");
            string strPR = Convert.ToString("04");
            string strAV = Convert.ToString("05");
            string strRPN = Convert.ToString("52");
            string strAPN = Convert.ToString("53");
            string strRPNMNE = Convert.ToString("520");
            string strAPNMNE = Convert.ToString("530");
            string strPF = Convert.ToString("161");
            string strPEUI = Convert.ToString("162");
            string strPEU20 = Convert.ToString("163");
            string strPEUL = Convert.ToString("164");
            string strPEUL18 = Convert.ToString("1618");
            string strCF = Convert.ToString("06");
            string strCF2 = Convert.ToString("07");
            string strCC = Convert.ToString("08");
            string strCC2 = Convert.ToString("09");
            double MortalityRating = AsHelper.ToDouble(0);
            // For single-life segments only life 1 counts, so a rating of 1.5 gives 0.5 and the
            // rest of the method is skipped.
            if (SegmentLivesType == strUL) { MortalityRating = Life1_MortalityRating - MinimumRating; }
            if (SegmentLivesType != strUL)
            {
                // A rating equal to exactly 100 sends the calculation down the COI-ratio path
                // below, which uses an equality test. Ratings below 100 go through the ascending
                // search instead.
                double ZeroMRThreshold = AsHelper.ToDouble(100);
                MortalityRating = ReturnZero;
                // Starting at ReturnZero means a segment where neither life is rated above 1
                // returns 0.
                if ((Life1_MortalityRating > MinimumRating) || (Life2_MortalityRating > MinimumRating))
                {
                    // EffJointMortFactor keeps the caller's joint factor unless the 100-rating
                    // path below lowers it. COIRateArray and ByPUResult stay 0 outside that path.
                    double EffJointMortFactor = JointMortFactor;
                    double COIRateArray = 0;
                    double ByPUResult = 0;
                    if ((Life1_MortalityRating == ZeroMRThreshold) || (Life2_MortalityRating == ZeroMRThreshold))
                    {
                        // Initial Values
                        Dictionary<string, object> dc1 = Function.Illustration_ACME_PAR.Function_WLIllustrationGetSegmentsRules.Execute(
                                illusCtx, 
                                SegmentShortName);
                        // dc1 holds the segment rules looked up by short name. Both COI calls and
                        // the COIType criterion of the rate lookup read from it.
                        int EffNumberToSelect = NumberToSelect;
                        int EffMortAge = IntegerZero;
                        string EffMortGender = string.Empty;
                        string EffMortTobaccoPremiumBasis = string.Empty;
                        double EffMortRating = DoubleMinusOne;
                        // Find Life 1
                        if (Life1_MortalityRating < ZeroMRThreshold)
                        {
                            EffMortAge = Life1_Age;
                            EffMortGender = Life1_Gender;
                            EffMortTobaccoPremiumBasis = Life1_TobaccoPremiumBasis;
                            EffMortRating = Life1_MortalityRating;
                        }
                        // Find Life 2
                        if (Life2_MortalityRating < ZeroMRThreshold)
                        {
                            // This runs after the life 1 block, so life 2 is chosen if both lives
                            // are below 100. If both are exactly 100, the defaults remain: age 0,
                            // empty gender and tobacco, and rating -1, which skips the rating
                            // adjustment.
                            EffMortAge = Life2_Age;
                            EffMortGender = Life2_Gender;
                            EffMortTobaccoPremiumBasis = Life2_TobaccoPremiumBasis;
                            EffMortRating = Life2_MortalityRating;
                        }
                        // Calculate values for COIRateArray
                        List<double?> du2 = new List<double?>(AsHelper.ToInt(0));
                        // The list starts empty; Repeat with a count of 0 adds nothing. The callee
                        // fills it through the ref parameter, and only its element 0 is read
                        // afterwards.
                        du2.AddRange(Enumerable.Repeat<double?>(
                            new double?(0.0), 
                            AsHelper.ToInt(0)));
                        // Gets the chosen life's base COI rate with NumberToSelect 1 and the
                        // single-life type "01", whatever the segment's own lives type is.
                        string du1 = Function.Illustration_ACME_PAR.Function_WLIllustrationCalcBaseCOIRateArray.Execute(
                            illusCtx, 
                            EffNumberToSelect, 
                            (int)EffMortAge, 
                            IllustrationEffectiveDate, 
                            (string)EffMortGender, 
                            (string)EffMortTobaccoPremiumBasis, 
                            (string)SegmentBand, 
                            (string)strUL, 
                            dc1, 
                            ref du2);
                        // Output Returned Variables
                        COIRateArray = AsHelper.ToDouble(AsHelper.ItemAtIndex(du2, 0));
                        // A rating of 1 or less, or the -1 default, leaves the base COI unchanged.
                        if (EffMortRating > MinimumRating)
                        {
                            // Calculate a new COI at the current Mortality Rating
                            string EffMortTableId = Convert.ToString("SLF_PAR_SINGLE_RATING");
                            // The COI type criterion comes from the segment rules entry
                            // "COITypeFromMap".
                            string EffMortTableCOIType = Convert.ToString(AsHelper.ItemAtIndex(dc1, "COITypeFromMap"));
                            // The table is keyed on the rating as a whole-number percentage, so a
                            // rating of 1.75 becomes "175".
                            string EffRating = AsHelper.ToText(AsHelper.ToInteger(EffMortRating * 100));
                            double EffAddlCoiFactor;
                            // On this path IllustrationEffectiveDate must have a value, because
                            // .Value is read for both ends of the request. The using block
                            // disposes the request once the rate has been read.
                            using (var rateRequest = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().CreateRequest(EffMortTableId, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                            {
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffMortGender);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffMortTobaccoPremiumBasis);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", EffMortTableCOIType);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("Rating", EffRating);
                                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", EffMortAge);
                                EffAddlCoiFactor = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>().GetRate(rateRequest);
                            }
                            // The table factor is applied as (1 + factor). For example, a base COI
                            // of 0.004 with a factor of 0.5 gives 0.006.
                            COIRateArray = COIRateArray * (MinimumRating + EffAddlCoiFactor);
                        }
                        // Calculate values for COIRateArray
                        string du3 = strOEN;
                        // The second call passes the fixed codes "01" and "02" in the gender and
                        // tobacco positions, and the segment's effective issue age and real lives
                        // type. This gives a reference COI to compare the rated life against.
                        string du4 = strPN;
                        List<double?> du6 = new List<double?>(AsHelper.ToInt(0));
                        du6.AddRange(Enumerable.Repeat<double?>(
                            new double?(0.0), 
                            AsHelper.ToInt(0)));
                        string du5 = Function.Illustration_ACME_PAR.Function_WLIllustrationCalcBaseCOIRateArray.Execute(
                            illusCtx, 
                            EffNumberToSelect, 
                            (int)SegmentEffIssueAge, 
                            IllustrationEffectiveDate, 
                            (string)du3, 
                            (string)du4, 
                            (string)SegmentBand, 
                            (string)SegmentLivesType, 
                            dc1, 
                            ref du6);
                        // Output Returned Variables
                        ByPUResult = AsHelper.ToDouble(AsHelper.ItemAtIndex(du6, 0));
                        // The rated-to-reference COI ratio minus one caps the joint factor. For
                        // example, 0.006 / 0.004 - 1 = 0.5, so a JointMortFactor of 0.7 is lowered
                        // to 0.5, while 0.3 is kept.
                        EffJointMortFactor = AsHelper.MinOf(JointMortFactor, COIRateArray / ByPUResult - MinimumRating);
                    }
                    // Each position in JointRatingFactorArray is worth 0.25 on the result scale.
                    double JointMortFactorValue = AsHelper.ToDouble(0.25);
                    int JointMortFactorArrayCount = JointRatingFactorArray.Count;
                    // Starts as the array's last element and is replaced only when a search loop
                    // below finds a match.
                    double CurrentJRatingFactorArray = AsHelper.ToDouble(AsHelper.ItemAtIndex(JointRatingFactorArray, JointMortFactorArrayCount - 1));
                    double CurrentJRatingArrayValue = 0;
                    double MinFoundMortalityRating = ReturnZero;
                    double MaxFoundMortalityRating = ReturnZero;
                    // Runs only when both lives are below 100. Because it needs both below 100, it
                    // can never run together with the 100 branch below.
                    if ((Life1_MortalityRating < ZeroMRThreshold) && (Life2_MortalityRating < ZeroMRThreshold))

                    {
                        MinFoundMortalityRating = ReturnZero;
                        MaxFoundMortalityRating = 4;
                        // Walks forward, adding 0.25 per element, and stops at the first value at
                        // or above the joint factor. For example, with [0.1, 0.3, 0.6] and a
                        // factor of 0.25, index 1 matches and the result is 0.5. If nothing
                        // matches, the result stays 4.
                        for (int JointRatingFactorArrayIndex = 0; JointRatingFactorArrayIndex < JointMortFactorArrayCount; JointRatingFactorArrayIndex++)
                        {
                            MinFoundMortalityRating = MinFoundMortalityRating + JointMortFactorValue;
                            CurrentJRatingArrayValue = AsHelper.ToDouble(JointRatingFactorArray[JointRatingFactorArrayIndex]);
                            if (CurrentJRatingArrayValue >= EffJointMortFactor)
                            {
                                CurrentJRatingFactorArray = CurrentJRatingArrayValue; MaxFoundMortalityRating = MinFoundMortalityRating;
                                if (boolTrue) { break; }
                            }
                        }
                    }
                    // Runs when either life is exactly 100. It walks the array from its end and
                    // starts the scale at 4, so the result is 0 if no element qualifies.
                    if ((Life1_MortalityRating == ZeroMRThreshold) || (Life2_MortalityRating == ZeroMRThreshold))

                    {
                        MaxFoundMortalityRating = ReturnZero; MinFoundMortalityRating = 4; double FlatExtraAndLPE = 0;
                        for (int JointRatingFactorIndex = 0; JointRatingFactorIndex < JointMortFactorArrayCount; JointRatingFactorIndex++)
                        {
                            int JointRatingFactorArrayIndex = JointRatingFactorIndex;
                            // Converts the loop counter into a reverse index. For 3 elements,
                            // counters 0, 1, 2 visit indexes 2, 1, 0.
                            JointRatingFactorArrayIndex = JointMortFactorArrayCount - JointRatingFactorArrayIndex - 1;
                            CurrentJRatingArrayValue = AsHelper.ToDouble(JointRatingFactorArray[JointRatingFactorArrayIndex]);
                            // This is the reference COI raised by the element's value. The test
                            // below accepts the first element from the end that keeps this below
                            // the rated COI and is also below the capped joint factor.
                            FlatExtraAndLPE = ByPUResult * (1 + CurrentJRatingArrayValue);
                            if (FlatExtraAndLPE < COIRateArray && CurrentJRatingArrayValue < EffJointMortFactor)

                            {
                                // For example, with ByPUResult 2, COIRateArray 3, a factor of 0.5
                                // and array [0.1, 0.3, 0.6]: index 2 gives 3.2, which is not below
                                // 3. Index 1 gives 2.6, which is below 3, and 0.3 is below 0.5, so
                                // the result is 3.75.
                                CurrentJRatingFactorArray = CurrentJRatingArrayValue; MaxFoundMortalityRating = MinFoundMortalityRating;
                                if (boolTrue) { break; }
                            }
                            // The scale value drops by 0.25 only after an element fails, so a
                            // match on the last element keeps 4.
                            MinFoundMortalityRating = MinFoundMortalityRating - JointMortFactorValue;
                        }
                    }
                    // If neither search ran, for example when one life is above 100 and neither
                    // equals it, this stays at ReturnZero and 0 is returned.
                    MortalityRating = MaxFoundMortalityRating;
                }
            }
            return MortalityRating;
        }

        /// <summary>
        /// Resolved from the Ninject kernel once, when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
    }
}
