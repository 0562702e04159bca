/*
 * Derives a segment's effective additional COI factor from the data of its roles. The segment's
 * rules map supplies the COI calculation type and structure, and the additional COI table for that
 * type is loaded when absent and cached in SegmentsDataCollection. Roles then get mortality rate
 * lists stored in RolesDataCollection. After that, a one-role segment takes its factor from a
 * single-multiplier lookup. A segment with more roles instead weighs a ratio of two joint NLP
 * results against a minimum adjusted single COI divided by a joint COI rate. The smaller value,
 * rounded to two places and raised to at least 1, is returned.
 */
using FendeVan.Engine.Library.Helpers.Interface;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FendeVan.Engine.Library.Helpers;
    
    public static class Function_ULIllustrationCalcEffAdditionalCOI
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used; every conversion and
        /// collection lookup below goes through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = global::Ninject.ResolutionExtensions.Get<IAsHelper>((global::Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

        /// <summary>
        /// Besides returning the factor, it writes into RolesDataCollection (RoleMortalityRate_
        /// entries) and SegmentsDataCollection (the cached additional COI table), so callers see
        /// those entries afterwards.
        /// </summary>
        public static Double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, List<String> SegmentRolesGUIDArray, Dictionary<String,Object> RolesDataCollection, Dictionary<String,Object> IllustrationInputDataCollection, Dictionary<String,Object> SegmentsDataCollection, String SegmentGUID)
        {
            int singleRole = AsHelper.ToInt(1);
            double one = AsHelper.ToDouble((object)1);
            double zero = AsHelper.ToDouble((object)0);
            string CHECKED = System.Convert.ToString("CHECKED");
            string UNCHECKED = System.Convert.ToString("UNCHECKED");
            bool _true = AsHelper.ToBool(true);
            bool _false = AsHelper.ToBool(false);
            string NA = System.Convert.ToString("NA");
            string jointLivesTypeKey = System.Convert.ToString("02");
            string singleCOICalculationType = System.Convert.ToString("01");
            string juvenileTobaccoBasis = System.Convert.ToString("02");

            // Read only by the joint COI rate lookup, where .Value throws
            // InvalidOperationException if this is null.
            System.Nullable<DateTime> illustrationEffectiveDate = AsHelper.ConvertToDateTime((object)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "IllustrationEffectiveDateKey"));
            double interestRate = AsHelper.ToDouble((object)0.0625);
            // The 1000 cap stays in force for a one-role segment or when a high rating is found;
            // the 1000 for minimumSingleCOI is the starting value that the minimum search can only
            // lower.
            double maximumCOIFactor = AsHelper.ToDouble((object)1000);
            double minimumSingleCOI = AsHelper.ToDouble((object)1000);
            // Stays 1 unless the joint rate lookup runs, so the final division then leaves
            // minimumSingleCOI unchanged.
            double jointCOIRate = one;
            string highRatedRoleGUID = NA;

            string segmentCalculationRulesMapKey = "ULSegmentCalculationRulesMap_" + SegmentGUID;
            // The cast expects a dictionary stored under this segment-specific key.
            Dictionary<String,Object> segmentCalculationRulesMap = (Dictionary<String,Object>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection, segmentCalculationRulesMapKey);
            string coiCalculationType = System.Convert.ToString((object)AsHelper.ItemAtIndex(segmentCalculationRulesMap, "COICalculationTypeFromMap"));
            string coiStructure = System.Convert.ToString((object)AsHelper.ItemAtIndex(segmentCalculationRulesMap, "COIStructureFromMap"));
            string baseLivesTypeKey = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseLivesTypeKey"));
            string effIssueAgeKey = "EffIssueAge_" + SegmentGUID;
            int effectiveIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, effIssueAgeKey));
            // Starting at int.MaxValue lets the first role's age replace it; with no roles it
            // stays at that value.
            int minimumIssueAge = int.MaxValue;
            // Local to one call, so tables are shared only among roles of this segment that have
            // the same gender and tobacco basis.
            Dictionary<String,Object> mortalityTableCache = new Dictionary<String,Object>();

            string additionalCOICollectionKey = "AdditionalCOICollection_" + coiCalculationType;
            Dictionary<String,Object> additionalCOICollection = (Dictionary<String,Object>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection, additionalCOICollectionKey);
            // When missing or empty, the table for this calculation type is fetched and written
            // back, so later calls with the same type reuse it.
            if (AsHelper.IsEmpty((System.Collections.IDictionary)additionalCOICollection))
            {
                additionalCOICollection = Function_ULIllustrationGetAdditionalCOITable.Execute(illusCtx, coiCalculationType);
                AsHelper.CollectionSetValue(SegmentsDataCollection, additionalCOICollectionKey, (object)additionalCOICollection);
            }

            bool singleCOIBasis = _false;
            // Single COI basis holds only for a joint base lives type "02" combined with
            // calculation type "01"; it gates both the high-rating check and the joint rate
            // lookup.
            if (baseLivesTypeKey == jointLivesTypeKey && coiCalculationType == singleCOICalculationType)
            {
                singleCOIBasis = _true;
            }
            bool highRatingFound = _false;

            int roleCount = SegmentRolesGUIDArray.Count;
            string roleGUID = string.Empty;
            int roleIssueAge = 0;
            string roleGender = string.Empty;
            string roleTobaccoPremiumBasis = string.Empty;
            double rolePermTableRating = 0d;
            int projectionYears = 0;
            string mortalityTableName = string.Empty;

            // The minimum issue age must be known before the second pass, because every role's
            // list length derives from it.
            for (int roleIndex = 0; roleIndex < roleCount; roleIndex++)
            {
                roleGUID = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray, roleIndex));
                roleIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleIssueAge_" + roleGUID));
                minimumIssueAge = AsHelper.MinOf(roleIssueAge, minimumIssueAge);
            }

            for (int roleIndex = 0; roleIndex < roleCount; roleIndex++)
            {
                roleGUID = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray, roleIndex));
                roleIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleIssueAge_" + roleGUID));
                roleGender = System.Convert.ToString((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleGender_" + roleGUID));
                roleTobaccoPremiumBasis = System.Convert.ToString((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleTobaccoPremiumBasis_" + roleGUID));
                rolePermTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, "RolePermTableRating_" + roleGUID));
                // Every role gets the same length, for example 60 years when the youngest role is
                // 40.
                projectionYears = 100 - minimumIssueAge;
                // Once set, highRatingFound never resets, so the high-rated role and every later
                // role get no mortality list, while earlier roles keep the lists already stored.
                if (rolePermTableRating > 5d && singleCOIBasis == _true)
                {
                    highRatedRoleGUID = roleGUID;
                    highRatingFound = _true;
                }
                if (highRatingFound == _false)
                {
                    string mortalityTableKey = "MortalityTableCollection_" + roleGender + "_" + roleTobaccoPremiumBasis;
                    Dictionary<String,Object> mortalityTable = (Dictionary<String,Object>)(object)AsHelper.ItemAtIndex(mortalityTableCache, mortalityTableKey);
                    if (AsHelper.IsEmpty((System.Collections.IDictionary)mortalityTable))
                    {
                        mortalityTableName = System.Convert.ToString("JOINT_TOOL_MORT_TBL");
                        mortalityTable = Function_ULIllustrationGetMortalityTable.Execute(illusCtx, mortalityTableName, roleGender, roleTobaccoPremiumBasis);
                        AsHelper.CollectionSetValue(mortalityTableCache, mortalityTableKey, (object)mortalityTable);
                    }
                    // Pre-filled with zeros to the projection length, because the rate routine
                    // receives the list by ref.
                    List<System.Nullable<double>> mortalityRates = new List<System.Nullable<double>>(AsHelper.ToInt(projectionYears));
                    mortalityRates.AddRange(Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(zero), AsHelper.ToInt(projectionYears)));
                    int maximumAge = AsHelper.ToInt(99);
                    int attainedAge = roleIssueAge + projectionYears;
                    if (!(attainedAge > maximumAge))
                    {
                        Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableName, projectionYears, roleIssueAge, mortalityTable, ref mortalityRates);
                    }
                    // Example: youngest age 40 and this role 45 gives 60 years, attained age 105,
                    // and limitedYears 60 - 6 = 54; years 0 to 53 take the 54 computed rates and
                    // years 54 to 59 are set to 1000.
                    if (attainedAge > maximumAge)
                    {
                        int limitedYears = projectionYears - (attainedAge - maximumAge);
                        List<System.Nullable<double>> limitedMortalityRates = new List<System.Nullable<double>>(AsHelper.ToInt(limitedYears));
                        limitedMortalityRates.AddRange(Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(zero), AsHelper.ToInt(limitedYears)));
                        Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableName, limitedYears, roleIssueAge, mortalityTable, ref limitedMortalityRates);
                        double mortalityRate = 0d;
                        for (int yearIndex = 0; yearIndex < projectionYears; yearIndex++)
                        {
                            if (yearIndex < limitedYears)
                            {
                                mortalityRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)limitedMortalityRates, yearIndex));
                            }
                            if (!(yearIndex < limitedYears))
                            {
                                mortalityRate = AsHelper.ToDouble((object)1000d);
                            }
                            mortalityRates[yearIndex] = new System.Nullable<double>(mortalityRate);
                        }
                    }
                    string roleMortalityRateKey = "RoleMortalityRate_" + roleGUID;
                    // Stored before CalcJointNLP runs further down, and that call is passed
                    // RolesDataCollection.
                    AsHelper.CollectionSetValue(RolesDataCollection, roleMortalityRateKey, (object)mortalityRates);
                }
            }

            double coiFactor = 0d;
            string singleMultTableName;
            int roundedAge;
            double ratingDecimal;
            int ratingPercent;
            string ratingText;
            string singleMultKey;
            double singleMult;

            // With one role, the loop variables still hold that role's age, gender, tobacco basis
            // and rating, and maximumCOIFactor stays 1000.
            if (roleCount == singleRole)
            {
                singleMultTableName = System.Convert.ToString("SLF_UL_Joint_SingleMult");
                roundedAge = Function_ULIllustrationJointAgeRounding.Execute(illusCtx, coiCalculationType, roleIssueAge);
                ratingDecimal = AsHelper.ToDecimal(rolePermTableRating);
                // The rating enters the key as a percent, so a rating of 1.5 appears as 150.
                ratingPercent = AsHelper.ToInteger(ratingDecimal * 100d);
                ratingText = AsHelper.ToText(ratingPercent);
                // The juvenile basis replaces the tobacco basis only for this key; the mortality
                // list above was already built with the role's own basis.
                if (roleIssueAge < 17)
                {
                    roleTobaccoPremiumBasis = juvenileTobaccoBasis;
                }
                singleMultKey = singleMultTableName + "_" + roleGender + "_" + roleTobaccoPremiumBasis + "_" + ratingText + "_" + AsHelper.ToText(roundedAge);
                singleMult = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(additionalCOICollection, singleMultKey));
                coiFactor = singleMult;
            }

            if (roleCount > singleRole)
            {
                // The cap becomes the ratio of the CHECKED to the UNCHECKED joint NLP; after a
                // high rating it stays 1000.
                if (highRatingFound == _false)
                {
                    string nlpFlag = UNCHECKED;
                    double jointNLPUnchecked = Function_ULIllustrationCalcJointNLP.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection, SegmentsDataCollection, interestRate, SegmentGUID, projectionYears, nlpFlag);
                    nlpFlag = CHECKED;
                    double jointNLPChecked = Function_ULIllustrationCalcJointNLP.Execute(illusCtx, SegmentRolesGUIDArray, RolesDataCollection, SegmentsDataCollection, interestRate, SegmentGUID, projectionYears, nlpFlag);
                    maximumCOIFactor = jointNLPChecked / jointNLPUnchecked;
                }
                // Without single COI basis, minimumSingleCOI 1000 and jointCOIRate 1 make
                // coiFactor 999.99, so the NLP ratio decides the result.
                if (singleCOIBasis == _true)
                {
                    string bandCode = System.Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentBandCode_" + SegmentGUID));
                    Dictionary<String,Object> singleCOITable = Function_ULIllustrationGetSingleCOITable.Execute(illusCtx, bandCode, coiStructure);
                    string jointCOIRateTable = System.Convert.ToString("SLF_UL_JointCOI");
                    // The effective date serves as both dates of the request, which is disposed
                    // after GetRate returns.
                    using (FendeVan.Engine.Library.Rate.RateRequest rateRequest = global::Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>((global::Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).CreateRequest(jointCOIRateTable, illustrationEffectiveDate.Value, illustrationEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", bandCode);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIStructure", coiStructure);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", effectiveIssueAge);
                        jointCOIRate = global::Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Rate.Interface.IRateCache>((global::Ninject.Syntax.IResolutionRoot)FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel()).GetRate(rateRequest);
                    }
                    for (int roleIndex = 0; roleIndex < roleCount; roleIndex++)
                    {
                        roleGUID = System.Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray, roleIndex));
                        // Highly rated roles are left out, so the minimum comes only from the
                        // other roles.
                        if (!(AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, "RolePermTableRating_" + roleGUID)) > 5d))
                        {
                            roleIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleIssueAge_" + roleGUID));
                            roleGender = System.Convert.ToString((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleGender_" + roleGUID));
                            roleTobaccoPremiumBasis = System.Convert.ToString((object)AsHelper.ItemAtIndex(RolesDataCollection, "RoleTobaccoPremiumBasis_" + roleGUID));
                            rolePermTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, "RolePermTableRating_" + roleGUID));
                            string singleCOITableName = System.Convert.ToString("SLF_UL_Joint_SingleCOI");
                            // This key uses the raw issue age, while the multiplier key below uses
                            // the rounded age.
                            string singleCOIKey = singleCOITableName + "_" + roleGender + "_" + roleTobaccoPremiumBasis + "_" + AsHelper.ToText(roleIssueAge);
                            double singleCOI = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(singleCOITable, singleCOIKey));
                            singleMultTableName = System.Convert.ToString("SLF_UL_Joint_SingleMult");
                            roundedAge = Function_ULIllustrationJointAgeRounding.Execute(illusCtx, coiCalculationType, roleIssueAge);
                            ratingDecimal = AsHelper.ToDecimal(rolePermTableRating);
                            ratingPercent = AsHelper.ToInteger(ratingDecimal * 100d);
                            ratingText = AsHelper.ToText(ratingPercent);
                            singleMultKey = singleMultTableName + "_" + roleGender + "_" + roleTobaccoPremiumBasis + "_" + ratingText + "_" + AsHelper.ToText(roundedAge);
                            singleMult = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(additionalCOICollection, singleMultKey));
                            // Example: a single COI of 2.0 times a multiplier of 1.5 gives 3.0 as
                            // this role's candidate.
                            singleCOI *= singleMult;
                            minimumSingleCOI = AsHelper.MinOf(minimumSingleCOI, singleCOI);
                        }
                    }
                }
                // Example: a minimum of 3.0 and a joint rate of 2.5 give 3.0 / 2.5 - 0.01 = 1.19;
                // if every role is high-rated, the minimum stays 1000.
                coiFactor = minimumSingleCOI / jointCOIRate - 0.01;
            }

            // Example: 1.19 against a cap of 1.4 returns 1.19, while a factor of 0.8 is raised to
            // 1 by the next line.
            double result = AsHelper.ToDouble((object)AsHelper.Round(AsHelper.MinOf(maximumCOIFactor, coiFactor), 2));
            result = AsHelper.MaxOf(one, result);
            return result;
        }
    }
}
