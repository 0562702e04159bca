/*
 * Builds RatingFactorArray, one entry per illustrated year, and returns the rate placed in it. The
 * inputs come from PremiumsDataCollection and SegmentRulesMap, and rates are looked up in rating
 * tables through IRateCache. With one insured whose table rating is above 1, the rate is a
 * single-life table lookup, and early years may take a juvenile rate instead. With more than one
 * insured and either of the first two ratings above 1, the code projects standard and rated joint
 * survival and claim sums, compares their ratio with the entries of a joint rating table, and
 * picks one entry. That path also writes the chosen percent back into PremiumsDataCollection.
 * Otherwise the array stays all zero and 0 is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcRatingFactorQC
    {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call. All conversions and collection reads in Execute go through this helper.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();


        //Inputs
        //  RatingFactorArray				OUT
        //	IllustrationEffectiveDate		IN	
        //	PremiumsDataCollection			IN	
        //	SegmentRulesMap					IN	

        //Function to determine the rating factor values
        public static double Execute(IllustrationContext illusCtx, 
         				 DateTime? IllustrationEffectiveDate, 
         				 Dictionary<string, object> SegmentRulesMap, 
         				 Dictionary<string, object> PremiumsDataCollection, 
         				 ref List<double?> RatingFactorArray)
        {
            //Dim Declarations
            int baseBranchMortalityTools = AsHelper.ToInt(1);
            // Fixed values used throughout Execute. baseBranchMortalityTools is 1 and serves both
            // as the single-insured count and as the offset from a zero-based index to a policy
            // year.
            double one = AsHelper.ToDouble(1);
            double zeroValue = AsHelper.ToDouble(0);
            int zero = AsHelper.ToInt(0);
            bool true_ = AsHelper.ToBool(true);
            bool false_ = AsHelper.ToBool(false);
            // Lives-type codes compared against baseLivesTypeFromMap. They decide which joint
            // survival and claim formulas run in the year loop.
            string livesType01 = Convert.ToString("01");
            string livesType03 = Convert.ToString("03");
            string livesType02 = Convert.ToString("02");
            string livesType04 = Convert.ToString("04");
            // Attained ages above maxAttainedAge zero out a life's survival. Issue ages below
            // juvenileAttainedAge trigger the juvenile override.
            int maxAttainedAge = AsHelper.ToInt(100);
            int juvenileAttainedAge = AsHelper.ToInt(17);
            // Fixed Gender and Tobacco criteria codes used for the joint-age lookups, in place of
            // either insured's own values.
            string jointGender = Convert.ToString("01");
            string jointTobacco = Convert.ToString("02");
            // Table ratings above this limit send the joint path into its downward search, which
            // compares adjusted base rates. Ratings at or below it use the upward search.
            double jointStandardLimits = AsHelper.ToDouble(5);
            string baseLivesTypeFromMap = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
            // Number of years to illustrate. It sets the length of RatingFactorArray and of every
            // per-year work array, and it bounds the joint year loop.
            int durationToCompute = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
            double COIRate = zeroValue;
            // Starts as all zeros, so this is the array the caller gets back when neither branch
            // below runs.
            RatingFactorArray = new List<double?>(AsHelper.ToInt(durationToCompute));
            RatingFactorArray.AddRange(Enumerable.Repeat((double?)zeroValue, AsHelper.ToInt(durationToCompute)));
            // Parallel per-insured lists: index 0 is the first life and index 1 the second. The
            // casts require these exact list types in PremiumsDataCollection.
            List<int?> issueAgesArray = (List<int?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Age_ArrayKey");
            List<string> genderArray = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Gender_ArrayKey");
            List<string> tobaccoDesignationArray = (List<string>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TobaccoPremium_ArrayKey");
            List<double?> tableRatings = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
            // The insured count comes from the issue-age list alone. The other lists are assumed
            // to have matching entries.
            var numberOfInsureds = issueAgesArray.Count;
            var tableRating1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(tableRatings, zero));
            // Single-insured path, taken only when the one insured carries a table rating above 1.
            // A rating of exactly 1 or less leaves the zero array in place.
            if ((numberOfInsureds == baseBranchMortalityTools) && (tableRating1 > one))
            {
                string COIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
                int issueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(issueAgesArray, zero));
                string gender = Convert.ToString(AsHelper.ItemAtIndex(genderArray, zero));
                string tobacco = Convert.ToString(AsHelper.ItemAtIndex(tobaccoDesignationArray, zero));
                // The table rating becomes the integer "Rating" criterion. For example, a table
                // rating of 2.0 gives 200.
                double ratingFactor = tableRating1*100;
                int ratingFactorToUse = AsHelper.ToInteger(ratingFactor);
                string mortalityTable = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                // Here the "IssueAge" criterion receives the issue age itself, through this
                // variable.
                int duration = issueAge;
                // IllustrationEffectiveDate must have a value, since .Value on a null nullable
                // throws InvalidOperationException. The same date is passed for both date
                // arguments of the request.
                using (var rate = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(mortalityTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    rate.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                    rate.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                    rate.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                    rate.RateCriteria.SetCriteriaFromMapping("Rating", ratingFactorToUse);
                    rate.RateCriteria.SetCriteriaFromMapping("IssueAge", duration);
                    COIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rate);
                }
                // Every illustrated year gets the same looked-up rate before the juvenile
                // override.
                RatingFactorArray = new List<double?>(AsHelper.ToInt(durationToCompute));
                RatingFactorArray.AddRange(Enumerable.Repeat((double?)COIRate, AsHelper.ToInt(durationToCompute)));
                // Juvenile case: issue age below 17. The juvenile lookup swaps in the tobacco code
                // from the segment map and adds a "Duration" criterion. Its result then replaces
                // the leading years as counted below.
                if (issueAge < juvenileAttainedAge)
                {
                    var juvenileAttainedAgeLimitFromMap = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
                    var juvenileTobaccoDesignationFromMap = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileTobaccoFromMap"));
                    double juvenileRate = 0;
                    using (var juvenileRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(mortalityTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", juvenileTobaccoDesignationFromMap);
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Rating", ratingFactorToUse);
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("Duration", duration);
                        juvenileRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                        juvenileRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(juvenileRateRequest);
                    }
                    // Number of leading years to overwrite with the juvenile rate. With a limit of
                    // 18 and issue age 10, 18 - (10 + 1) = 7 years. A zero or negative result
                    // leaves the array unchanged. The count is capped at durationToCompute, the
                    // length of the array.
                    int inputDurationLimit = juvenileAttainedAgeLimitFromMap - (issueAge + baseBranchMortalityTools);
                    for (int index = 0; index < inputDurationLimit && index < durationToCompute; index++)
                    {
                        RatingFactorArray[index] = juvenileRate;
                    }
                }
            }
            // Joint path, for more than one insured. Only the first two entries of each
            // per-insured list are read.
            if (numberOfInsureds > baseBranchMortalityTools)
            {
                var jointAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointAgeKey"));
                var jointTableRating1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(tableRatings, 0));
                var jointTableRating2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(tableRatings, 1));
                // If neither of the first two ratings exceeds 1, nothing below runs: the array
                // stays zero and 0 is returned.
                if ((jointTableRating1 > one) || (jointTableRating2 > one))
                {
                    var issueAge1 = AsHelper.ToInt(AsHelper.ItemAtIndex(issueAgesArray, 0));
                    var issueAge2 = AsHelper.ToInt(AsHelper.ItemAtIndex(issueAgesArray, 1));
                    var gender1 = Convert.ToString(AsHelper.ItemAtIndex(genderArray, 0));
                    var gender2 = Convert.ToString(AsHelper.ItemAtIndex(genderArray, 1));
                    var tobacco1 = Convert.ToString(AsHelper.ItemAtIndex(tobaccoDesignationArray, 0));
                    var tobacco2 = Convert.ToString(AsHelper.ItemAtIndex(tobaccoDesignationArray, 1));
                    // Per-year mortality rates per thousand for each life, standard and rated.
                    // Each is read at indexVar for every illustrated year.
                    List<double?> mortalityTable1 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Life1_MortalityRateArrayKey");
                    List<double?> mortalityTable2 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Life2_MortalityRateArrayKey");
                    List<double?> ratedMortalityTable1 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Life1_RatedMortalityRateArrayKey");
                    List<double?> ratedMortalityTable2 = (List<double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "Life2_RatedMortalityRateArrayKey");
                    // Running totals are stored here per year, but only the final entries are used
                    // after the loop.
                    List<double?> annuityFactors = new List<double?>(AsHelper.ToInt(durationToCompute));
                    annuityFactors.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(durationToCompute)));
                    List<double?> ratedAnnuityFactors = new List<double?>(AsHelper.ToInt(durationToCompute));
                    ratedAnnuityFactors.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(durationToCompute)));
                    List<double?> insuranceFactors = new List<double?>(AsHelper.ToInt(durationToCompute));
                    insuranceFactors.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(durationToCompute)));
                    List<double?> ratedInsuranceFactors = new List<double?>(AsHelper.ToInt(durationToCompute));
                    ratedInsuranceFactors.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(durationToCompute)));
                    double survivalLife1 = zeroValue;
                    double survivalLife2 = zeroValue;
                    double ratedSurvivalLife1 = zeroValue;
                    double ratedSurvivalLife2 = zeroValue;
                    double jointClaim = zeroValue;
                    double ratedJointClaim = zeroValue;
                    double jointSurvival = zeroValue;
                    double lastSurvivor = zeroValue;
                    double ratedJointSurvival = zeroValue;
                    double ratedLastSurvivor = zeroValue;
                    double annuityFactor = zeroValue;
                    double ratedAnnuityFactor = zeroValue;
                    double insuranceFactor = zeroValue;
                    double ratedInsuranceFactor = zeroValue;
                    // Raised to the power of the policy year to weight each year's survival or
                    // claim value in the sums below.
                    double interest_DecSOA = 0.9389671361502347;
                    // Policy years below this value add to the annuity sums. For example, a value
                    // of 10 means years 1 to 9 contribute. If it is 1 or less, both annuity
                    // factors stay 0.
                    int RROCAndYRTSwitch = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "COIDurationFromMap"));
                    double TQxToTQyRatio = zeroValue;
                    // Each pass handles one policy year, and the steps inside must keep this
                    // order. The claim formulas read jointSurvival and lastSurvivor before they
                    // are updated later in the same pass, so they use the previous year's values.
                    for (int indexVar = 0; indexVar < durationToCompute; indexVar++)
                    {
                        // For example, indexVar 0 is policy year 1. The attained age is issue age
                        // plus policy year, so issue age 45 gives attained age 46 in the first
                        // year.
                        int policyYear = indexVar + baseBranchMortalityTools;
                        var mortalityQx = AsHelper.ToDouble(AsHelper.ItemAtIndex(mortalityTable1, indexVar));
                        var mortalityQy = AsHelper.ToDouble(AsHelper.ItemAtIndex(mortalityTable2, indexVar));
                        var ratedMortalityQx = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedMortalityTable1, indexVar));
                        var ratedMortalityQy = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedMortalityTable2, indexVar));
                        int attainedAge1 = policyYear + issueAge1;
                        int attainedAge2 = policyYear + issueAge2;
                        // Cumulative survival of each life, for every lives type except "03".
                        // Rates are per thousand: qx 2.5 gives 0.9975 in year 1, and qx 3 in year
                        // 2 gives 0.9975 × 0.997.
                        if (baseLivesTypeFromMap != livesType03)
                        {
                            if (indexVar == zero)
                            {
                                survivalLife1 = 1 - mortalityQx * 0.001;
                                ratedSurvivalLife1 = 1 - ratedMortalityQx * 0.001;
                                survivalLife2 = 1 - mortalityQy * 0.001;
                                ratedSurvivalLife2 = 1 - ratedMortalityQy * 0.001;
                            }
                            if (indexVar > zero)
                            {
                                survivalLife1 *= 1 - mortalityQx * 0.001;
                                survivalLife2 *= 1 - mortalityQy * 0.001;
                                ratedSurvivalLife1 *= 1 - ratedMortalityQx * 0.001;
                                ratedSurvivalLife2 *= 1 - ratedMortalityQy * 0.001;
                            }
                            // Beyond attained age 100 the life's survival is set to zero. Because
                            // later years multiply onto it, it stays zero from then on.
                            if (attainedAge1 > maxAttainedAge)
                            {
                                survivalLife1 = zeroValue;
                                ratedSurvivalLife1 = zeroValue;
                            }
                            if (attainedAge2 > maxAttainedAge)
                            {
                                survivalLife2 = zeroValue;
                                ratedSurvivalLife2 = zeroValue;
                            }
                        }
                        // Type "03": the claim is last year's joint survival of both lives times
                        // the chance that at least one dies this year. Cumulative single-life
                        // survival is not computed for this type.
                        if (baseLivesTypeFromMap == livesType03)
                        {
                            if (indexVar == zero)
                            {
                                jointClaim = 1 - (1 - mortalityQx * 0.001) * (1 - mortalityQy * 0.001);
                                ratedJointClaim = 1 - (1 - ratedMortalityQx * 0.001) * (1 - ratedMortalityQy * 0.001);
                            }
                            if (indexVar > zero)
                            {
                                jointClaim = jointSurvival * (1 - (1 - mortalityQx * 0.001) * (1 - mortalityQy * 0.001));
                                ratedJointClaim = ratedJointSurvival * (1 - (1 - ratedMortalityQx * 0.001) * (1 - ratedMortalityQy * 0.001));
                            }
                        }
                        // Type "02". The first-year expression simplifies to (1 - survivalLife1) ×
                        // (1 - survivalLife2). Later years use the previous pass's jointSurvival,
                        // and the claim is set to zero once that reaches zero.
                        if (baseLivesTypeFromMap == livesType02)
                        {
                            if (indexVar == zero)
                            {
                                // Type "01" matches none of the claim branches, so for it
                                // jointClaim and ratedJointClaim stay zero and the insurance sums
                                // stay zero.
                                jointClaim = 1 - (1 - (1 - survivalLife1) * (1 - survivalLife2));
                                ratedJointClaim = 1 - (1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2));
                            }
                            if (indexVar > zero)
                            {
                                if (jointSurvival > zeroValue)
                                {
                                    jointClaim = (1 - (1 - (1 - survivalLife1) * (1 - survivalLife2)) / jointSurvival) * jointSurvival;
                                }
                                if (jointSurvival == zeroValue)
                                {
                                    jointClaim = zeroValue;
                                }
                                if (ratedJointSurvival > zeroValue)
                                {
                                    ratedJointClaim = (1 - (1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2)) / ratedJointSurvival) * ratedJointSurvival;
                                }
                                if (ratedJointSurvival == zeroValue)
                                {
                                    ratedJointClaim = zeroValue;
                                }
                            }
                        }
                        // Type "04" uses the previous pass's lastSurvivor the way type "02" uses
                        // jointSurvival. The guarded assignments below replace the two unguarded
                        // ones just before them.
                        if (baseLivesTypeFromMap == livesType04)
                        {
                            if (indexVar == zero)
                            {
                                jointClaim = 1 - (1 - (1 - survivalLife1) * (1 - survivalLife2));
                                ratedJointClaim = 1 - (1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2));
                            }
                            if (indexVar > zero)
                            {
                                jointClaim = (1 - (1 - (1 - survivalLife1) * (1 - survivalLife2)) / lastSurvivor) * lastSurvivor;
                                ratedJointClaim = (1 - (1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2)) / ratedLastSurvivor) * ratedLastSurvivor;
                                if (lastSurvivor > zeroValue)
                                {
                                    jointClaim = (1 - (1 - (1 - survivalLife1) * (1 - survivalLife2)) / lastSurvivor) * lastSurvivor;
                                }
                                if (lastSurvivor == zeroValue)
                                {
                                    jointClaim = zeroValue;
                                }
                                if (ratedLastSurvivor > zeroValue)
                                {
                                    ratedJointClaim = (1 - (1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2)) / ratedLastSurvivor) * ratedLastSurvivor;
                                }
                                if (ratedLastSurvivor == zeroValue)
                                {
                                    ratedJointClaim = zeroValue;
                                }
                            }
                        }
                        // For type "02", joint survival is the chance that at least one life
                        // survives, built from the cumulative single-life survivals. For example,
                        // 0.9 and 0.8 give 1 - 0.1 × 0.2 = 0.98.
                        if (baseLivesTypeFromMap == livesType02)
                        {
                            jointSurvival = 1 - (1 - survivalLife1) * (1 - survivalLife2);
                            ratedJointSurvival = 1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2);
                        }
                        // For every other type, joint survival is the running product of both
                        // lives' yearly survival, taken straight from the per-thousand rates.
                        if (baseLivesTypeFromMap != livesType02)
                        {
                            if (indexVar == zero)
                            {
                                jointSurvival = (1 - mortalityQx * 0.001) * (1 - mortalityQy * 0.001);
                                ratedJointSurvival = (1 - ratedMortalityQx * 0.001) * (1 - ratedMortalityQy * 0.001);
                            }
                            if (indexVar > zero)
                            {
                                jointSurvival = jointSurvival * (1 - mortalityQx * 0.001) * (1 - mortalityQy * 0.001);
                                ratedJointSurvival = ratedJointSurvival * (1 - ratedMortalityQx * 0.001) * (1 - ratedMortalityQy * 0.001);
                            }
                        }
                        // lastSurvivor is kept only for type "04". It uses the same
                        // at-least-one-alive form as type "02" joint survival.
                        if (baseLivesTypeFromMap == livesType04)
                        {
                            lastSurvivor = 1 - (1 - survivalLife1) * (1 - survivalLife2);
                            ratedLastSurvivor = 1 - (1 - ratedSurvivalLife1) * (1 - ratedSurvivalLife2);
                        }
                        // Annuity sum: the first year starts at 1 plus that year's weighted
                        // survival, and later eligible years add to it.
                        if (policyYear < RROCAndYRTSwitch)
                        {
                            if (indexVar == zero)
                            {
                                annuityFactor = 1 + jointSurvival * AsHelper.Pow(interest_DecSOA, policyYear);
                                ratedAnnuityFactor = 1 + ratedJointSurvival * AsHelper.Pow(interest_DecSOA, policyYear);
                            }
                            if (indexVar > zero)
                            {
                                annuityFactor += jointSurvival * AsHelper.Pow(interest_DecSOA, policyYear);
                                ratedAnnuityFactor += ratedJointSurvival * AsHelper.Pow(interest_DecSOA, policyYear);
                            }
                        }
                        // Insurance sum: the weighted claim value of each year accumulates over
                        // all years, with no policy-year cut-off.
                        if (indexVar == zero)
                        {
                            insuranceFactor = jointClaim * AsHelper.Pow(interest_DecSOA, policyYear);
                            ratedInsuranceFactor = ratedJointClaim * AsHelper.Pow(interest_DecSOA, policyYear);
                        }
                        if (indexVar > zero)
                        {
                            insuranceFactor += jointClaim * AsHelper.Pow(interest_DecSOA, policyYear);
                            ratedInsuranceFactor += ratedJointClaim * AsHelper.Pow(interest_DecSOA, policyYear);
                        }
                        annuityFactors[indexVar] = annuityFactor;
                        ratedAnnuityFactors[indexVar] = ratedAnnuityFactor;
                        insuranceFactors[indexVar] = insuranceFactor;
                        ratedInsuranceFactors[indexVar] = ratedInsuranceFactor;
                    }
                    // Uses the totals after the final year, at index durationToCompute - 1.
                    var insuranceA = AsHelper.ToDouble(AsHelper.ItemAtIndex(insuranceFactors, durationToCompute - 1));
                    var ratedInsuranceA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedInsuranceFactors, durationToCompute - 1));
                    var annuityA = AsHelper.ToDouble(AsHelper.ItemAtIndex(annuityFactors, durationToCompute - 1));
                    var ratedAnnuityA = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedAnnuityFactors, durationToCompute - 1));
                    // Cost per thousand, standard and rated, and their relative difference rounded
                    // with 3 decimals. For example, optionA 10 and optionB 12.5 give TQxToTQyRatio
                    // 0.25.
                    var optionA = (insuranceA*1000)/annuityA;
                    var optionB = (ratedInsuranceA*1000)/ratedAnnuityA;
                    TQxToTQyRatio = AsHelper.ToDouble(AsHelper.Round(((optionB/optionA)-1), 3));
                    // Defaults for the single-life inputs. They stay as set here unless the type
                    // "02" branch below assigns them.
                    string COIType = string.Empty;
                    double ratingFactor = 0;
                    int ratingFactorToUse = 0;
                    string mortalityTable = string.Empty;
                    int duration = 0;
                    int issueAge = 0;
                    string gender = string.Empty;
                    string tobacco = string.Empty;
                    double baseCOIRatePlusPercent = 0;
                    double baseCOIRateJoint = 0;
                    // Type "02" with at least one rating above the standard limit: the ratio may
                    // be capped by comparing base rates from the base COI rate function.
                    if (baseLivesTypeFromMap == livesType02)
                    {
                        if ((jointTableRating1 > jointStandardLimits) || (jointTableRating2 > jointStandardLimits))
                        {
                            string band = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey"));
                            var rating = one;
                            // Picks the life whose rating is within the limit. If neither is,
                            // issueAge, gender, tobacco and the rating keep their defaults.
                            if (jointTableRating1 <= jointStandardLimits)
                            {
                                issueAge = issueAge1;
                                gender = gender1;
                                tobacco = tobacco1;
                                ratingFactor = jointTableRating1*100;
                                ratingFactorToUse = AsHelper.ToInteger(ratingFactor);
                            }
                            if (jointTableRating2 <= jointStandardLimits)
                            {
                                issueAge = issueAge2;
                                gender = gender2;
                                tobacco = tobacco2;
                                ratingFactor = jointTableRating2*100;
                                ratingFactorToUse = AsHelper.ToInteger(ratingFactor);
                            }
                            
                            // The single-life rating lookup runs only when the within-limit life
                            // is itself rated above 1. Otherwise rating keeps its starting value
                            // of 1.
                            if (((jointTableRating1 > one) && (jointTableRating1 <= jointStandardLimits)) || ((jointTableRating2 > one) && (jointTableRating2 <= jointStandardLimits)))
                            {
                                // The table name depends on the policy's product short name. For
                                // any value other than the two codes checked, it stays empty.
                                var productShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                                string ratingTableName = string.Empty;
                                if (productShortName == "SLF_SSPPL")
                                {
                                    ratingTableName = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                                }
                                if (productShortName == "SLF_PAR")
                                {
                                    ratingTableName = Convert.ToString("SLF_PAR_SINGLE_RATING");
                                }
                                COIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
                                mortalityTable = ratingTableName;
                                // Unlike the single-insured path, "Duration" here is issue age
                                // plus 1.
                                duration = issueAge+baseBranchMortalityTools;
                                using (var singleRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(mortalityTable, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", gender);
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", tobacco);
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("Rating", ratingFactorToUse);
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("Duration", duration);
                                    singleRateRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", issueAge);
                                    rating = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(singleRateRequest);
                                }
                            }
                            
                            List<double?> baseCOIRateArray = new List<double?>();
                            // Fills baseCOIRateArray for the chosen life with single-lives code
                            // "01". Only its first element is used afterwards.
                            Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, durationToCompute, issueAge, IllustrationEffectiveDate, gender, tobacco, band, livesType01, SegmentRulesMap, ref baseCOIRateArray);
                            
                            // When neither rating equals 1, every base rate is scaled by (1 +
                            // rating). For example, 0.004 with a looked-up rating of 0.5 gives
                            // 0.006.
                            if ((jointTableRating1 != one) && (jointTableRating2 != one))
                            {
                                AsHelper.Resize(ref baseCOIRateArray, AsHelper.GetMinLength(new IList[]{baseCOIRateArray}));
                                for (int j = 0; j < baseCOIRateArray.Count; j++)
                                {
                                    baseCOIRateArray[j] = baseCOIRateArray[j].Value * (1 + rating);
                                }
                            }
                            
                            baseCOIRatePlusPercent = AsHelper.ToDouble(AsHelper.ItemAtIndex(baseCOIRateArray, 0));
                            // A fresh zero array for the second call, this time for the joint age
                            // with the fixed joint codes and lives type "02".
                            baseCOIRateArray = new List<double?>(AsHelper.ToInt(durationToCompute));
                            baseCOIRateArray.AddRange(Enumerable.Repeat((double?)zeroValue, AsHelper.ToInt(durationToCompute)));
                            Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, durationToCompute, jointAge, IllustrationEffectiveDate, jointGender, jointTobacco, band, livesType02, SegmentRulesMap, ref baseCOIRateArray);
                            baseCOIRateJoint = AsHelper.ToDouble(AsHelper.ItemAtIndex(baseCOIRateArray, 0));
                            // The ratio is capped by the relative excess of the single-life base
                            // rate over the joint base rate. For example, 0.0033 / 0.0030 - 1 =
                            // 0.1 against 0.25 keeps 0.1.
                            TQxToTQyRatio = AsHelper.MinOf((baseCOIRatePlusPercent/baseCOIRateJoint)-1, TQxToTQyRatio);
                        }
                    }
                    
                    // The joint rating table is read for the joint age, starting at 1, with
                    // rateArrayLength entries. These entries are the candidates compared with
                    // TQxToTQyRatio.
                    string jointRatingTableName = Convert.ToString("SLF_SSPPL_JOINT_RATING");
                    COIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
                    var rateArrayLength = AsHelper.ToInt(16);
                    List<double?> jointRatings = new List<double?>(AsHelper.ToInt(rateArrayLength));
                    jointRatings.AddRange(Enumerable.Repeat((double?)0, AsHelper.ToInt(rateArrayLength)));
                    using (var jointRateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(jointRatingTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        jointRateRequest.RateCriteria.SetCriteriaFromMapping("Gender", jointGender);
                        jointRateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", jointTobacco);
                        jointRateRequest.RateCriteria.SetCriteriaFromMapping("LivesType", baseLivesTypeFromMap);
                        jointRateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        jointRateRequest.RateCriteria.SetCriteriaFromMapping("Age", jointAge);
                        jointRatings = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(jointRateRequest, baseBranchMortalityTools, rateArrayLength);
                    }
                    // Default choice is the last entry, index 15. It stays unless a search below
                    // replaces it.
                    COIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(jointRatings, rateArrayLength-1));
                    var percIncrements = AsHelper.ToDouble(0.25);
                    double percent = 0;
                    double jointRatingPercent = 0;
                    double jointRatingFromTable = 0;
                    // Upward search when both ratings are within the limit. The percent rises by
                    // 0.25 before each check, so entry j maps to 0.25 × (j + 1). For example, with
                    // ratio 0.3 and entries 0.1, 0.2, 0.35, entry 2 is chosen at 0.75. With no
                    // match, the last entry and 4 are kept.
                    if ((jointTableRating1 <= jointStandardLimits) && (jointTableRating2 <= jointStandardLimits))
                    {
                        percent = zeroValue;
                        jointRatingPercent = 4;
                        for (int j = 0; j < rateArrayLength; j++)
                        {
                            percent = percent+percIncrements;
                            jointRatingFromTable = AsHelper.ToDouble(AsHelper.ItemAtIndex(jointRatings, j));
                            if (jointRatingFromTable >= TQxToTQyRatio)
                            {
                                COIRate = jointRatingFromTable;
                                jointRatingPercent = percent;
                                if (true_)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    
                    // Downward search from the last entry, starting at percent 4 and dropping 0.25
                    // after each miss, floored at 0. It takes the first entry whose adjusted joint
                    // base rate is below the single-life base rate and which is itself below the
                    // ratio.
                    if ((jointTableRating1 > jointStandardLimits) || (jointTableRating2 > jointStandardLimits))
                    {
                        percent = 4;
                        jointRatingPercent = zeroValue;
                        var ratingFound = false_;
                        for (int j = 0; j < rateArrayLength; j++)
                        {
                            jointRatingFromTable = AsHelper.ToDouble(AsHelper.ItemAtIndex(jointRatings, rateArrayLength-j-1));
                            var adjustedJointRate = baseCOIRateJoint*(1+jointRatingFromTable);
                            // For types other than "02", both base rates are still 0. Then 0 < 0
                            // fails, no entry matches, and the fallback below applies.
                            if ((adjustedJointRate < baseCOIRatePlusPercent) && (jointRatingFromTable < TQxToTQyRatio))
                            {
                                ratingFound = true_;
                                COIRate = jointRatingFromTable;
                                jointRatingPercent = percent;
                                if (true_)
                                {
                                    break;
                                }
                            }
                            percent = AsHelper.MaxOf(zeroValue, (percent-percIncrements));
                        }
                        // With no match, the last entry examined, index 0, is used. The percent
                        // has reached max(0, 4 - 16 × 0.25) = 0.
                        if (ratingFound == false_)
                        {
                            COIRate = jointRatingFromTable;
                            jointRatingPercent = percent;
                        }
                    }
                    
                    // Writes the chosen percent back into the shared PremiumsDataCollection. The
                    // neither-branch value is 0.
                    AsHelper.CollectionSetValue(PremiumsDataCollection, "JointRatingPercentKey", jointRatingPercent);
                    // The joint path gives every illustrated year the same chosen rate.
                    RatingFactorArray = new List<double?>(AsHelper.ToInt(durationToCompute));
                    RatingFactorArray.AddRange(Enumerable.Repeat((double?)COIRate, AsHelper.ToInt(durationToCompute)));
                }
            }
            // Returns the rate from whichever path ran: the single-life lookup, the joint table
            // choice, or 0 when neither applied. In the juvenile case this is still the
            // non-juvenile single-life rate.
            return COIRate;
        }
		
    }
    
}
