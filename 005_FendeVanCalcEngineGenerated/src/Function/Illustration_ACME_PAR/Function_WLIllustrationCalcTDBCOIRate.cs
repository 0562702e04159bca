/*
 * Builds a year-by-year rate array for one segment and writes it into the premiums collection.
 * Gender and effective issue age are read from the segment data, a rate description is taken from
 * the rules that Function_WLIllustrationGetSegmentsRules returns for the segment's short name, and
 * one rate is fetched from the Ninject-resolved IRateCache. That single rate is copied to each
 * illustrated year, zeroed for attained ages outside 18 to 59, scaled by the first role's
 * permanent table rating, and passed through TruncateNumber. The first segment owner's position in
 * the client GUID list then picks the primary or secondary array key.
 */
using PCS = FendeVan.Engine.Library;
using PH = FendeVan.Engine.Library.Helpers;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Ninject;

using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Stateless apart from the shared helper below, so each Execute call depends only on its
    /// arguments and the services it resolves.
    /// </summary>
    public static class Function_WLIllustrationCalcTDBCOIRate
    {
                /// <summary>
                /// Resolved once from the Ninject kernel when the class is first used, then shared
                /// by every Execute call.
                /// </summary>
                private static readonly PH.Interface.IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<PH.Interface.IAsHelper>();


        /// <summary>
        /// PremiumsDataCollection is both input (years to illustrate) and output (the rate array);
        /// Segments and Roles collections are read through keys built by appending a GUID to a
        /// fixed prefix.
        /// </summary>
        public static Dictionary<string, object> Execute(PCS.IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> PremiumsDataCollection, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {

                            // Of this block, the code below reads only AnnualVal, MonthlyVal,
                            // AlwaysZeroVal and AlwaysZeroInt.
                            double DecimalBigNumber = (double)(999999999999L); int AnnualVal = (int)(1); double MonthlyVal = (double)(1); double AlwaysZeroVal = (double)(0); int AlwaysZeroInt = (int)(0); int AlwaysNegOneVal = (int)(-1); double AlwaysNegOneAmt = (double)(-1); string CheckForTrue = Convert.ToString("CHECKED"); string CheckForFalse = Convert.ToString("UNCHECKED"); bool TrueVal = (bool)(true); bool FalseVal = (bool)(false); string ConstSingleReg = Convert.ToString("01"); string ConstSingleSmoker = Convert.ToString("00"); int ConstSingleLifeValue = (int)(1); int ConstSingleLifeIdx = (int)(0); string ConstNARateClass = Convert.ToString("NA"); double PIValue = (double)(3.141592); int ConstNumberOfExtraTableShortCodes = (int)(2); string ConstExtraRegRateClassTobaccoShortCode = Convert.ToString("01"); string ConstExtraRegRateClassNonTobaccoShortCode = Convert.ToString("02"); string ConstExtraSmokerRateClassTobaccoShortCode = Convert.ToString("01"); string ConstExtraSmokerRateClassNonTobaccoShortCode = Convert.ToString("03"); string ConstExtraNonSmokerRateClassTobaccoShortCode = Convert.ToString("01"); string ConstExtraNonSmokerRateClassNonTobaccoShortCode = Convert.ToString("12"); string ConstExtraUnknownRateClassTobaccoShortCode = Convert.ToString("99"); string ConstExtraTableRating10YrTerm = Convert.ToString("T10"); string ConstExtraTableRating10YrTermRPB = Convert.ToString("T10RPB"); string ConstExtraTableRating15YrTerm = Convert.ToString("T15"); string ConstExtraTableRating20YrTerm = Convert.ToString("T20"); string ConstExtraTableRating30YrTerm = Convert.ToString("T30"); string ConstUnismokedTobaccoShortCode = Convert.ToString("01"); string ConstSmokedTobaccoShortCode = Convert.ToString("02"); string ConstPreferredNonTobaccoShortCode = Convert.ToString("03"); string ConstStandardNonTobaccoShortCode = Convert.ToString("01"); string ConstFuturePreferredNonTobaccoShortCode = Convert.ToString("03"); string ConstFutureStandardNonTobaccoShortCode = Convert.ToString("02"); string ConstMedallionStandardNonTobaccoShortCode = Convert.ToString("04"); string ConstUnknownSmokerShortCode = Convert.ToString("00"); 
                            // The year loop uses two of these limits:
                            // AgeEnd_IssAge87_To90_InclPublishingSequence (18) as the lowest
                            // attained age that keeps a rate, and
                            // AgeEnd_IssAge40To49_TDBCOIInclPublishingSequence (60) as the first
                            // attained age that gets zero.
                            int AgeEnd_IssAge0To15_TDBCOIInclPublishingSequence = (int)(100); int AgeEnd_IssAge0To15_TDBCOIInclPublishingSequence2 = (int)(85); int AgeEnd_IssAge0To15_TDBCOIInclPublishingSequence3 = (int)(70); int AgeEnd_IssAge0_TDBCOIInclPublishingSequence = (int)(70); int AgeEnd_IssAge45_TDBCOIInclPublishingSequence = (int)(20); int AgeEnd_IssAge46_TDBCOIInclPublishingSequence = (int)(55); int AgeEnd_IssAge47_TDBCOIInclPublishingSequence = (int)(10); int AgeEnd_IssAge40To49_TDBCOIInclPublishingSequence = (int)(60); int AgeEnd_IssAge50To59_TDBCOIInclPublishingSequence = (int)(60); int AgeEnd_IssAge60To69_TDBCOIInclPublishingSequence = (int)(70); int AgeEnd_IssAge70To80_TDBCOIInclPublishingSequence = (int)(70); int AgeEnd_IssAge79_TDBCOIInclPublishingSequence = (int)(25); int AgeEnd_IssAge86_InclPublishingSequence = (int)(17); int AgeEnd_IssAge87_To90_InclPublishingSequence = (int)(18); int AgeEnd_IssAge91_To94_InclPublishingSequence = (int)(16); int AgeEnd_IssAge70_To80_TDBDLAgeMethod = (int)(0); double ExponentFactor = (double)(1.035); int ValuationMortalityEndingFactor = (int)(8); double ValuationAnnualInterestRate = (double)(0.09); string RPB_LE_80_Shortcode = Convert.ToString("37"); string RPB_LE_80_TableShortCode = Convert.ToString("01"); string RPB_GE_85_Shortcode = Convert.ToString("35"); string RPB_GE_85_TableShortCode = Convert.ToString("20"); string IndexShortcode = Convert.ToString("07"); string TagPD = Convert.ToString("00"); string TagB1 = Convert.ToString("01"); string TagB2 = Convert.ToString("02"); string AdjForDAC_GE16 = Convert.ToString("00"); string AdjForDAC_LT16 = Convert.ToString("01"); string UnisexShortCode = Convert.ToString("02"); string UnknownGenderShortCode = Convert.ToString("00"); string TableRatinLT1ShortCode = Convert.ToString("04"); string RPB_GE_85_TableRatingShortCode = Convert.ToString("71"); string RPB_LE_80_RPBTableShortCode = Convert.ToString("34"); string ShortCode2TransTypeSingleSmoker = Convert.ToString("01"); string ShortCode3TransTypeSingleRegular = Convert.ToString("02"); string ShortCode4TransTypeJointNS = Convert.ToString("03"); string ShortCode5TransTypeJointAlt = Convert.ToString("04"); string ShortCode6TransTypeJointAltOrRS = Convert.ToString("04"); string ShortCode7TransTypeRapidRateNSM = Convert.ToString("22"); string ShortCode8TransTypeRapidRateNSR = Convert.ToString("34"); string ShortCode8ExtralifeTransTypeRapidRateNSSmoker = Convert.ToString("75"); string ShortCode9ExtralifeTransTypeRapidRateNSNonSmoker = Convert.ToString("76"); string ShortCode10ExtralifeTransTypeRapidRateNSRegular = Convert.ToString("77"); string ShortCode11ExtralifeTransTypeRapidRateNSUnknownSmoker = Convert.ToString("78"); string ShortCode12TransTypeJointCombined = Convert.ToString("08"); string ShortCode13TransTypeJointCombinedAlt = Convert.ToString("80"); string ShortCode14TableRatingTypeJointCombined = Convert.ToString("71"); double ValuationAnnualInterestRatePercent = (double)(100); string AgeEnd_IssAgeMethod = Convert.ToString("01"); string AgeEnd_IssAgeMethodCompAdmin = Convert.ToString("02"); string AgeEnd_IssAgeMethodCompAdmin2 = Convert.ToString("03"); string AgeEndMethod_InclPublishingSequence = Convert.ToString("01"); string AgeEndMethod_InclPublishingSequenceCompAdmin = Convert.ToString("02"); string AgeEndMethod_InclPublishingSequenceCompAdmin2 = Convert.ToString("03"); string AgeEndMethod_InclPublishingSequenceCompAdmin3 = Convert.ToString("04"); string AgeEndMethod_InclPublishingSequenceCompAdmin4 = Convert.ToString("05"); string CompAdminShortCode2TransTypeUnkownRates = Convert.ToString("52"); string ShortCode3TransTypeCompanyAdmin = Convert.ToString("53"); string CompAdminShortCode7TransTypeUnkownRates = Convert.ToString("520"); string AutoUWCompAdminShortCode7TransType = Convert.ToString("530"); string TableRatingShortCode1AutoUWTransTypeLife1 = Convert.ToString("161"); string TableRatingShortCode1AutoUWTransTypeLife2 = Convert.ToString("162"); string TableRatingShortCode1AutoUWTransTypeLife3 = Convert.ToString("163"); string TableRatingShortCode1AutoUWTransTypeLife4 = Convert.ToString("164"); string TableRatingShortCode1AutoUWTransTypeLife1618ContigLives = Convert.ToString("1618"); string RPBTableShortCode6TransTypeJointCombined = Convert.ToString("06"); string RPBTableShortCode7TransTypeJointCombined = Convert.ToString("07"); string RPBTableShortCode8TransTypeJointCombined = Convert.ToString("08"); string RPBTableShortCode9TransTypeJointCombined = Convert.ToString("09"); 
            // Sets the length of the rate array; a value of zero or less leaves the array empty,
            // so the loops below do no work.
            int YearsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")));

                            // Segment values are stored as flat entries keyed
                            // "EffGender_<SegmentGUID>", so the GUID must match the one used when
                            // the collection was filled.
                            string EffGenderPropName = "EffGender_" + SegmentGUID; string EffGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, EffGenderPropName));
                            // Attained age in the loop below is counted from this issue age, not
                            // from the issue age sent to the rate lookup.
                            string EffIssueAgePropName = "EffIssueAge_" + SegmentGUID; int EffIssueAge = AsHelper.ToInt((AsHelper.ItemAtIndex(SegmentsDataCollection, EffIssueAgePropName)));

                            // Only the first role GUID in SegmentRolesGUIDArray supplies the table
                            // rating. The rate request takes IllustrationEffectiveDate.Value for
                            // both of its dates, so a null date throws InvalidOperationException
                            // before any rate is fetched. The using block disposes the request
                            // after GetRate returns.
                            string RoleGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentRolesGUIDArray, AlwaysZeroInt)); string RoleRtngstring = "RolePermTableRating_" + RoleGUID; double RoleRtng = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, RoleRtngstring)); string segshortname = "SegmentShortName_" + SegmentGUID; string segshortnamevalue = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, segshortname)); Dictionary<string, object> rules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, segshortnamevalue); string RateDescriptionkeyValue = Convert.ToString(AsHelper.ItemAtIndex(rules, "RateDescriptionFromMap")); int TIssueAge = EffIssueAge; double TDBCOI = 0; using (var rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateDescriptionkeyValue, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                // Gender and issue age are the only criteria set, so the result is one flat rate
                // for the issue age, with no dependence on policy year.
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffGender);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", TIssueAge);

                // The kernel is asked for IRateCache again here instead of reusing one instance.
                TDBCOI = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            } var plistTDBCOI = new List<double?>(AsHelper.ToInt(YearsToIllustrate)); plistTDBCOI.AddRange(Enumerable.Repeat((double?)AlwaysZeroVal, AsHelper.ToInt(YearsToIllustrate))); for (int idx = 0; idx < YearsToIllustrate; idx++)
            {
                // Example: issue age 55 with 10 years gives attained ages 55 through 64 for idx 0
                // through 9.
                int AttAge = EffIssueAge + idx;
                // Each year starts from the same looked-up rate; only the age test below changes
                // it.
                int Duration = idx + AnnualVal; double TDBCOIRate = TDBCOI;
                // Keeps the rate only for attained ages 18 to 59 inclusive. In the age-55, 10-year
                // example, years for ages 55 to 59 keep the rate and years for ages 60 to 64
                // become zero.
                if (((AttAge < AgeEnd_IssAge87_To90_InclPublishingSequence) || (AttAge >= AgeEnd_IssAge40To49_TDBCOIInclPublishingSequence)))
                {
                    TDBCOIRate = AlwaysZeroVal;
                }
                // Years that were zeroed by the age test stay zero after the scaling below.
                plistTDBCOI[idx] = TDBCOIRate;
            } AsHelper.Resize(ref plistTDBCOI, AsHelper.GetMinLength(new IList[]{plistTDBCOI}));
            for (int idx1 = 0; idx1 < plistTDBCOI.Count; idx1++)
            {
                // Multiplies each year by the role's table rating and passes the product to
                // TruncateNumber with 6 as the digit count. For example, a rate of 0.0125 with a
                // rating of 1.5 gives 0.01875. A rating of zero turns the whole array into zeros.
                plistTDBCOI[idx1] = AsHelper.TruncateNumber(((Double)plistTDBCOI[idx1] * RoleRtng), 6);
            }             var plistClientGUIDArr = new List<string>(AsHelper.ToInt(AlwaysZeroInt)); plistClientGUIDArr.AddRange(Enumerable.Repeat((string)null, AsHelper.ToInt(AlwaysZeroInt))); plistClientGUIDArr = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey"); var plistSegmentOwnersGUIDArr = new List<string>(AsHelper.ToInt(AlwaysZeroInt)); plistSegmentOwnersGUIDArr.AddRange(Enumerable.Repeat((string)null, AsHelper.ToInt(AlwaysZeroInt))); string segmenttyp = "SegmentOwnersGUIDArray_" + SegmentGUID; plistSegmentOwnersGUIDArr = (List<string>)AsHelper.ItemAtIndex(SegmentsDataCollection, segmenttyp); string PropOwnersGUIDArray = Convert.ToString(AsHelper.ItemAtIndex(plistSegmentOwnersGUIDArr, AlwaysZeroInt)); int SegmentRoleSequence = AsHelper.ToInt(AsHelper.IndexOf(plistClientGUIDArr, PropOwnersGUIDArray)); if ((SegmentRoleSequence == AlwaysZeroInt))
            {
                // The sequence comes from finding the first segment owner's GUID in the
                // "ClientsGUIDArrayKey" list. Index 0 stores the array as the primary rate array.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey", plistTDBCOI);
            }             if ((SegmentRoleSequence == MonthlyVal))
            {
                // Index 1 stores the same list object under the secondary key. For any other
                // index, neither key is written and the collection keeps whatever it held before.
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey", plistTDBCOI);
            }

            // Returns the same dictionary object the caller passed in, not a new one.
            return PremiumsDataCollection;
        }
    }
}
