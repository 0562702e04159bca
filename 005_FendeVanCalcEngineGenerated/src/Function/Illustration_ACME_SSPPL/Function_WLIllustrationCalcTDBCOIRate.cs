/*
 * Builds a per-year cost of insurance rate array for one segment's TDB coverage and stores it in
 * the premiums collection under a primary or secondary key. The segment's effective gender, issue
 * age and short name are read from SegmentsDataCollection, under keys suffixed with SegmentGUID.
 * The permanent table rating comes from RolesDataCollection, for the first role GUID in
 * SegmentRolesGUIDArray. The segment rules supply the rate table name; one rate is fetched from it
 * by gender and issue age and repeated for every year whose attained age is at least 18 and below
 * 60. Each year's rate is then multiplied by the table rating, and the array is stored only when
 * the segment's first owner is the first or second client in the clients GUID array.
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
using FendeVan.Engine.Library.Tools.Interface;

using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcTDBCOIRate
    {
        #region fields
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call to Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion

        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, string SegmentGUID, Dictionary<string, object> PremiumsDataCollection, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            #region declarations

            #region simpleconstants
            // These start at zero and only get their working values in the constants block below,
            // so nothing may read them before that block runs.
            int nOne = 0;
            double dZero = 0.0;
            int n0 = 0;
            int n1 = 0;
            int nAgeOfMajority = 0;
            int nTDBMaxAge = 0;
            #endregion

            #region simplevariables
            int nYearsToIllustrate = 0;
            string sEffGenderKey = string.Empty;
            string sEffGender = string.Empty;
            string sEffIssueAgeKey = string.Empty;
            int nEffIssueAge = 0;
            string sCurrSegmentRoleGUIDValue = string.Empty;
            string sCurrSegmentRoleRPKey = string.Empty;
            double dCurrSegmentRoleRP = 0.0;
            string sCurrSegmentShortName = string.Empty;
            Dictionary<string, object> mapRules = new Dictionary<string, object>();
            string Map = string.Empty;
            int nLookupAge = 0;
            double dRatePer1000 = 0.0;
            int nLoopCounter = 0;
            int nAttainedAge = 0;
            double dTDBCOIRate = 0.0;
            List<double?> TDBCOIRateArray = new List<double?>(0);
            List<string> PrimaryInsuredGUIDArray = new List<string>(0);
            List<string> SegmentOwnersGUIDArray = new List<string>(0);
            string sSegmentOwnersGUIDArrayKey = string.Empty;
            string sCaseChangeClientGUIDValue = string.Empty;
            int nPrimaryInsuredGUIDArrayIndex = 0;
            #endregion
            #endregion

            #region "Set Constants Values"
            nOne = AsHelper.ToInt(1);
            dZero = AsHelper.ToDouble(0);
            n0 = AsHelper.ToInt(0);
            n1 = AsHelper.ToInt(1);
            nAgeOfMajority = AsHelper.ToInt(18);
            // Together with nAgeOfMajority, this bounds the charged ages to 18 through 59
            // inclusive; every other attained age gets a zero rate.
            nTDBMaxAge = AsHelper.ToInt(60);
            #endregion

            #region "Get Variables Values"
            nYearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")); //-- nYearsToIllustrate = Item(PremiumsDataCollection, "YearsToIllustrateKey")
            #endregion

            #region "Get Local Variables Values"
            // Segment attributes are stored per segment, under a fixed prefix joined to
            // SegmentGUID, so the same collection can hold several segments.
            sEffGenderKey = System.Convert.ToString("EffGender_" + SegmentGUID); //-- sEffGenderKey = "EffGender_" + SegmentGUID
            sEffGender = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, sEffGenderKey)); //-- sEffGender = Item(SegmentsDataCollection, sEffGenderKey)
            sEffIssueAgeKey = System.Convert.ToString("EffIssueAge_" + SegmentGUID); //-- sEffIssueAgeKey = "EffIssueAge_" + SegmentGUID
            nEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, sEffIssueAgeKey)); //-- nEffIssueAge = Item(SegmentsDataCollection, sEffIssueAgeKey)
            // Only the role at index 0 supplies the table rating used to scale every year's rate
            // below.
            sCurrSegmentRoleGUIDValue = System.Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentRolesGUIDArray, n0)); //-- sCurrSegmentRoleGUIDValue = Item(SegmentRolesGUIDArray, n0)
            sCurrSegmentRoleRPKey = System.Convert.ToString("RolePermTableRating_" + sCurrSegmentRoleGUIDValue); //-- sCurrSegmentRoleRPKey = "RolePermTableRating_" + sCurrSegmentRoleGUIDValue
            dCurrSegmentRoleRP = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, sCurrSegmentRoleRPKey)); //-- dCurrSegmentRoleRP = Item(RolesDataCollection, sCurrSegmentRoleRPKey)
            // The same variable first holds the lookup key and is then overwritten with the short
            // name found under that key.
            sCurrSegmentShortName = System.Convert.ToString("SegmentShortName_" + SegmentGUID); //-- sCurrSegmentShortName = "SegmentShortName_" + SegmentGUID
            sCurrSegmentShortName = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, sCurrSegmentShortName)); //-- sCurrSegmentShortName = Item(SegmentsDataCollection, sCurrSegmentShortName)
            #endregion

            #region "Chase Skinny Tag Rule Code"
            // The segment rules for this short name provide the name of the rate table to query.
            mapRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, sCurrSegmentShortName);
            Map = System.Convert.ToString(AsHelper.ItemAtIndex(mapRules, "RateDescriptionFromMap"));
            #endregion
            // The rate is looked up once at issue age rather than per attained age, so every
            // charged year gets the same base rate.
            nLookupAge = nEffIssueAge;
            // Both date arguments use the illustration effective date, so
            // IllustrationEffectiveDate must have a value or .Value throws
            // InvalidOperationException; the request is disposed once the rate is read.
            using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(Map, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", sEffGender);
                rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", nLookupAge);
                dRatePer1000 = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
            }
            // Pre-filled with zeros so the array has one slot per illustrated year before the loop
            // indexes into it.
            TDBCOIRateArray = new List<double?>(AsHelper.ToInt(nYearsToIllustrate));
            TDBCOIRateArray.AddRange(System.Linq.Enumerable.Repeat<double?>(0d, AsHelper.ToInt(nYearsToIllustrate)));
            for (int nLoopCounter0 = 0; nLoopCounter0 < nYearsToIllustrate; ++nLoopCounter0)
            {
                nLoopCounter = nLoopCounter0; //-- <SetValue nLoopCounter = nLoopCounter0  -->
                nAttainedAge = nEffIssueAge + nLoopCounter; //-- <SetValue nAttainedAge = nEffIssueAge + nLoopCounter  -->
                dTDBCOIRate = dRatePer1000;
                // For example, with issue age 15 over 50 years, indices 0 to 2 (ages 15 to 17) get
                // zero, indices 3 to 44 (ages 18 to 59) get the rate, and indices 45 to 49 (ages
                // 60 to 64) get zero.
                if (nAttainedAge < nAgeOfMajority || nAttainedAge >= nTDBMaxAge)
                {
                    dTDBCOIRate = dZero;
                }
                TDBCOIRateArray[nLoopCounter] = dTDBCOIRate;
            }
            AsHelper.Resize(ref TDBCOIRateArray, AsHelper.GetMinLength(new IList[] { TDBCOIRateArray }));
            for (int nIndex = 0; nIndex < TDBCOIRateArray.Count; ++nIndex)
            {
                // Scales each rate by the role's table rating and passes the result through
                // TruncateNumber with 6 digits; for example, a rate of 0.85 with a rating of 1.5
                // gives 1.275.
                TDBCOIRateArray[nIndex] = AsHelper.TruncateNumber(TDBCOIRateArray[nIndex].Value * dCurrSegmentRoleRP, 6);
            }
            PrimaryInsuredGUIDArray = new List<string>(AsHelper.ToInt(n0));
            PrimaryInsuredGUIDArray.AddRange(System.Linq.Enumerable.Repeat((string)null, AsHelper.ToInt(n0)));
            // The stored value must be a List<double?> for this cast to succeed; its order defines
            // which client counts as primary (index 0) and which as secondary (index 1).
            PrimaryInsuredGUIDArray = ((List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey")));
            SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(n0));
            SegmentOwnersGUIDArray.AddRange(System.Linq.Enumerable.Repeat((string)null, AsHelper.ToInt(n0)));
            sSegmentOwnersGUIDArrayKey = System.Convert.ToString("SegmentOwnersGUIDArray_" + SegmentGUID); //-- sSegmentOwnersGUIDArrayKey = "SegmentOwnersGUIDArray_" + SegmentGUID
            // The segment's owner list is stored per segment under a key suffixed with
            // SegmentGUID; only its first entry is used.
            SegmentOwnersGUIDArray = ((List<string>)(AsHelper.ItemAtIndex(SegmentsDataCollection, sSegmentOwnersGUIDArrayKey)));
            sCaseChangeClientGUIDValue = System.Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentOwnersGUIDArray, 0)); //-- sCaseChangeClientGUIDValue = Item(SegmentOwnersGUIDArray, 0)
            // The first owner's position among the clients picks the key: index 0 stores the
            // primary array, index 1 the secondary, and any other index stores nothing.
            nPrimaryInsuredGUIDArrayIndex = AsHelper.ToInt(AsHelper.IndexOf((IList)PrimaryInsuredGUIDArray, sCaseChangeClientGUIDValue)); //-- nPrimaryInsuredGUIDArrayIndex = IndexOf(PrimaryInsuredGUIDArray, sCaseChangeClientGUIDValue)
            //-- <Conditional_Start left="nPrimaryInsuredGUIDArrayIndex" operator="=" right="n0"  -->
            if (nPrimaryInsuredGUIDArrayIndex == n0)
            {
                AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTDBCOIRateArrayKey", TDBCOIRateArray);
            }
            //-- <Conditional_Start left="nPrimaryInsuredGUIDArrayIndex" operator="=" right="n1"  -->
            if (nPrimaryInsuredGUIDArrayIndex == n1)
            {
                AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTDBCOIRateArrayKey", TDBCOIRateArray);
            }
            // The same collection passed in is returned, now holding the rate array under
            // whichever key was chosen.
            return PremiumsDataCollection;
        }
    }
}
