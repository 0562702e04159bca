/*
 * Finds a coverage amount for a whole-life illustration by trying candidate amounts until a result
 * step signals that the search can stop. Solve-for data comes first from the get-solve-for-data
 * step. When either life's table rating is exactly 100, lives data and joint-rating factors are
 * added to it. A reduced maximum coverage may follow when the dividend option matches the MEA
 * code. Up to 50 trials then pass the segment, premium and solve-for collections through the
 * trial-amount, premium and trial-result steps. The last trial amount is written as the solved and
 * total coverage, validated, and returned with the segments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Tools;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_WLIllustrationSolveCoverage
    {
        // !"TAM" should be considered as TotalDeathBenefit.
        /// <summary>
        /// Original Name: WLIllustrationSolveCoverage
        /// 
        ///  Delegates calculation execution to its internal components to find the correct coverage amount.
        ///  Component argument receives the original DataCollection but alters it.
        /// </summary>

        public static Dictionary<string,object> Execute(IllustrationContext illusCtx, string PolicyGUID, DateTime? IllustrationEffectiveDate, string DividendOption, Dictionary<string,object> SegmentsDataCollection, Dictionary<string,object> RolesDataCollection, Dictionary<string,object> PremiumsDataCollection)
        {
            /// <summary>
            /// Original Name: TRIAL_LIMIT
            /// Only 50 trials are allowed
            /// </summary>
            int TRIAL_LIMIT = AsHelper.ToInt(50);

            /// <summary>
            /// Original Name: YEARS_TO_ILLUSTRATE
            /// </summary>
            int YEARS_TO_ILLUSTRATE = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")));

            /// <summary>
            /// Original Name: MINIMUM_SUM_ASSURED
            /// </summary>
            int MINIMUM_SUM_ASSURED = AsHelper.ToInt(1);

            /// <summary>
            /// Original Name: TRIAL_STEP_1
            /// </summary>
            double TRIAL_STEP_1 = AsHelper.ToDouble(1);

            /// <summary>
            /// Original Name: TRIAL_RANGE_START
            /// </summary>
            int TRIAL_RANGE_START = AsHelper.ToInt(0);

            /// <summary>
            /// Original Name: SOLVE_EXIT_TRUE
            /// </summary>
            bool SOLVE_EXIT_TRUE = AsHelper.ToBool((true));

            /// <summary>
            /// Original Name: SOLVE_EXIT_FALSE
            /// </summary>
            bool SOLVE_EXIT_FALSE = AsHelper.ToBool((false));

            /// <summary>
            /// Original Name: LINK_TYPE_ULSG
            /// </summary>
            string LINK_TYPE_ULSG = System.Convert.ToString(("01"));

            /// <summary>
            /// Original Name: GENDER_MALE
            /// </summary>
            string GENDER_MALE = System.Convert.ToString(("01"));

            /// <summary>
            /// Original Name: TOBACCO_NON_SMOKER
            /// </summary>
            string TOBACCO_NON_SMOKER = System.Convert.ToString(("02"));

            /// <summary>
            /// Original Name: DIVIDEND_OPTION_MEA
            /// </summary>
            string DIVIDEND_OPTION_MEA = System.Convert.ToString(("1618"));

            // Only the effective date and the solve type go in; the returned dictionary carries
            // replacement segment and solve-for collections. Reassigning the
            // SegmentsDataCollection parameter does not change the caller's variable, so the
            // caller sees the new segments only through the returned dictionary.
            Dictionary<string,object> solveForDataCollection = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(solveForDataCollection, "IllustrationEffectiveDateKey", (object)(IllustrationEffectiveDate));
            string solveType = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "SolveTypeKey")));
            AsHelper.CollectionSetValue(solveForDataCollection, "SolveTypeKey", (object)(solveType));
            Dictionary<string,object> returnDataCollection = Function_WLIllustrationGetSolveForData.Execute(illusCtx, PolicyGUID, solveForDataCollection, SegmentsDataCollection);
            SegmentsDataCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(returnDataCollection, "SegmentsDataCollectionKey"));
            solveForDataCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(returnDataCollection, "SolveForDataCollectionKey"));
            Dictionary<string,object> LivesData = new Dictionary<string,object>();
            // Each of these per-life lists uses index 0 for life 1 and index 1 for life 2.
            List<int?> lifeAgeData = (List<int?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "Age_ArrayKey"));
            List<string> lifeGenderData = (List<string>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "Gender_ArrayKey"));
            List<string> lifeTobaccoPremiumBasisData = (List<string>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "TobaccoPremium_ArrayKey"));
            List<double?> lifeRolePermTableRatingData = (List<double?>)(AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey"));
            string predBaseLivesType = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey")));
            // Life 2's rating stays 0 unless the base lives type differs from the link-type code,
            // so a single-life case can only trigger the rating check below through life 1.
            double life1PermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(lifeRolePermTableRatingData, 0)));
            double life2PermTableRating = AsHelper.ToDouble((0));
            if ((predBaseLivesType != (LINK_TYPE_ULSG)))
            {
                life2PermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(lifeRolePermTableRatingData, 1)));
            }
            string predWLBaseShortName = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseShortNameKey")));
            // The segment rules depend only on the base short name. Later steps read the COI type
            // and the apply-maximum-enhancement-ratio flag from them.
            Dictionary<string,object> segmentRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, predWLBaseShortName);
            bool predFlagLifeUninsurable = (SOLVE_EXIT_FALSE);
            // Exact double comparison: a rating of 100.0 on either life takes this branch and sets
            // the flag; 99.99 does not.
            if (((life1PermTableRating == 100) || 
            (life2PermTableRating == 100)))
            {
                predFlagLifeUninsurable = (SOLVE_EXIT_TRUE);
                int life1Age = 0;
                string life1Gender = "";
                string life1TobaccoPremiumBasis = "";
                int life2Age = 0;
                string life2Gender = "";
                string life2TobaccoPremiumBasis = "";
                // The two ifs test opposite conditions, so exactly one runs. For the link type,
                // life 2 gets age 0, the "00" gender and tobacco codes, and rating 0 instead of
                // list values.
                if ((predBaseLivesType == (LINK_TYPE_ULSG)))
                {
                    life1Age = AsHelper.ToInt((AsHelper.ItemAtIndex(lifeAgeData, 0)));
                    life1Gender = System.Convert.ToString((AsHelper.ItemAtIndex(lifeGenderData, 0)));
                    life1TobaccoPremiumBasis = System.Convert.ToString((AsHelper.ItemAtIndex(lifeTobaccoPremiumBasisData, 0)));
                    life1PermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(lifeRolePermTableRatingData, 0)));
                    life2Age = AsHelper.ToInt((0));
                    life2Gender = System.Convert.ToString(("00"));
                    life2TobaccoPremiumBasis = System.Convert.ToString(("00"));
                    life2PermTableRating = AsHelper.ToDouble((0));
                }
                if ((predBaseLivesType != (LINK_TYPE_ULSG)))
                {
                    life1Age = AsHelper.ToInt((AsHelper.ItemAtIndex(lifeAgeData, 0)));
                    life1Gender = System.Convert.ToString((AsHelper.ItemAtIndex(lifeGenderData, 0)));
                    life1TobaccoPremiumBasis = System.Convert.ToString((AsHelper.ItemAtIndex(lifeTobaccoPremiumBasisData, 0)));
                    life1PermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(lifeRolePermTableRatingData, 0)));
                    life2Age = AsHelper.ToInt((AsHelper.ItemAtIndex(lifeAgeData, 1)));
                    life2Gender = System.Convert.ToString((AsHelper.ItemAtIndex(lifeGenderData, 1)));
                    life2TobaccoPremiumBasis = System.Convert.ToString((AsHelper.ItemAtIndex(lifeTobaccoPremiumBasisData, 1)));
                    life2PermTableRating = AsHelper.ToDouble((AsHelper.ItemAtIndex(lifeRolePermTableRatingData, 1)));
                }
                int predBaseEffIssueAge = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")));
                // The joint mortality factor is computed from both lives' attributes plus the base
                // issue age. It is stored unchanged under JointMortFactorKey.
                double predJointMortFactor = Function_WLIllustrationMinicalcJointMortFactor.Execute(illusCtx, IllustrationEffectiveDate, life1Age, life2Age, life1Gender, life2Gender, life1TobaccoPremiumBasis, life2TobaccoPremiumBasis, predBaseLivesType, predWLBaseShortName, life1PermTableRating, life2PermTableRating, predBaseEffIssueAge);
                double solvedJointMortFactor = predJointMortFactor;
                string jointRatingRateTableName = System.Convert.ToString(("SELDEVEX_PAR_JOINT_RATING"));
                // The joint-rating lookup always uses the fixed male and non-smoker criteria,
                // whatever the lives' own gender and tobacco. Only lives type, COI type and base
                // issue age vary.
                string genderValue = (GENDER_MALE);
                string tobaccoValue = (TOBACCO_NON_SMOKER);
                string COIType = System.Convert.ToString((AsHelper.ItemAtIndex(segmentRules, "COITypeFromMap")));
                List<double?> retArray;
                // IllustrationEffectiveDate.Value throws InvalidOperationException when the date
                // is null, so this branch needs a date. The using block disposes the request once
                // the rate array has been read.
                using (RateRequest rq_833_8 = (NinjectKernelHelper.GetKernel().Get<IRateCache>()).CreateRequest(jointRatingRateTableName,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
                {
                    rq_833_8.RateCriteria.SetCriteriaFromMapping("Gender", genderValue);
                    rq_833_8.RateCriteria.SetCriteriaFromMapping("Tobacco", tobaccoValue);
                    rq_833_8.RateCriteria.SetCriteriaFromMapping("LivesType", predBaseLivesType);
                    rq_833_8.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                    rq_833_8.RateCriteria.SetCriteriaFromMapping("Age", predBaseEffIssueAge);
                    retArray = (List<double?>)(NinjectKernelHelper.GetKernel().Get<IRateCache>()).GetRateArray(rq_833_8, MINIMUM_SUM_ASSURED, 16);
                }
                // The lives dictionary gets these keys only in the rated branch. Otherwise it
                // holds just the flag set below.
                AsHelper.CollectionSetValue(LivesData, "Life1_AgeKey", (object)(life1Age));
                AsHelper.CollectionSetValue(LivesData, "Life1_GenderKey", (object)(life1Gender));
                AsHelper.CollectionSetValue(LivesData, "Life1_TobaccoPremiumBasisKey", (object)(life1TobaccoPremiumBasis));
                AsHelper.CollectionSetValue(LivesData, "Life1_MortalityRatingKey", (object)(life1PermTableRating));
                AsHelper.CollectionSetValue(LivesData, "Life2_AgeKey", (object)(life2Age));
                AsHelper.CollectionSetValue(LivesData, "Life2_GenderKey", (object)(life2Gender));
                AsHelper.CollectionSetValue(LivesData, "Life2_TobaccoPremiumBasisKey", (object)(life2TobaccoPremiumBasis));
                AsHelper.CollectionSetValue(LivesData, "Life2_MortalityRatingKey", (object)(life2PermTableRating));
                AsHelper.CollectionSetValue(LivesData, "JointRatingFactorArrayKey", (object)(retArray));
                AsHelper.CollectionSetValue(LivesData, "JointMortFactorKey", (object)(solvedJointMortFactor));
            }
            // The flag is written on every path, so later steps can read it even when no lives
            // details were stored.
            AsHelper.CollectionSetValue(LivesData, "FlagLifeUninsurableKey", (object)(predFlagLifeUninsurable));
            AsHelper.CollectionSetValue(solveForDataCollection, "LivesDataCollectionKey", (object)(LivesData));
            AsHelper.CollectionSetValue(solveForDataCollection, "IllustrationEffectiveDateKey", (object)(IllustrationEffectiveDate));
            if ((DividendOption == (DIVIDEND_OPTION_MEA)))
            {
                bool ApplyMaximumEnhancementRatio = AsHelper.ToBool((AsHelper.ItemAtIndex(segmentRules, "ApplyMaximumEnhancementRatioFromMap")));
                // The maximum-coverage adjustment runs only when the rules say not to apply the
                // maximum enhancement ratio.
                if (ApplyMaximumEnhancementRatio == (SOLVE_EXIT_FALSE))
                {
                    string predBaseGender = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey")));
                    string predBaseTobaccoPremiumBasis = System.Convert.ToString((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey")));
                    string predBaseLives = predBaseLivesType;
                    string COIType = System.Convert.ToString((AsHelper.ItemAtIndex(segmentRules, "COITypeFromMap")));
                    int predBaseEffIssueAge = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")));
                    double predJointRatingPercent = (life1PermTableRating - (TRIAL_STEP_1));
                    if ((predBaseLives != (LINK_TYPE_ULSG)))
                    {
                        predJointRatingPercent = AsHelper.ToDouble((AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey")));
                    }
                    string predCalcMortalityRateRounded = AsHelper.ToText(AsHelper.ToInteger((predJointRatingPercent * 100)));
                    string rate1Name = System.Convert.ToString(("SELDEVEX_PAR_MEA"));
                    double meaRate;
                    using (RateRequest rq_895_8 = (NinjectKernelHelper.GetKernel().Get<IRateCache>()).CreateRequest(rate1Name,IllustrationEffectiveDate.Value,IllustrationEffectiveDate.Value))
                    {
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("Gender", predBaseGender);
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("Tobacco", predBaseTobaccoPremiumBasis);
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("LivesType", predBaseLives);
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("Mortality", predCalcMortalityRateRounded);
                        rq_895_8.RateCriteria.SetCriteriaFromMapping("IssueAge", predBaseEffIssueAge);
                        meaRate = (NinjectKernelHelper.GetKernel().Get<IRateCache>()).GetRate(rq_895_8);
                    }
                    double maxCovAmt = AsHelper.ToDouble((AsHelper.ItemAtIndex(solveForDataCollection, "MaxCovAmtKey")));
                    // The maximum is split into a base part and its MEA add-on at meaRate per
                    // thousand. Example: maxCovAmt 202000 and meaRate 10 give a divisor of 1.01.
                    // The base is 200000, and the add-on is round(200000 × 0.01) = 2000.
                    double predDividedAmount = AsHelper.ToDouble((AsHelper.Round((maxCovAmt / (TRIAL_STEP_1 + (0.001 * meaRate))), 0)));
                    double predUpperMaxCovAmt = AsHelper.ToDouble((AsHelper.Round((predDividedAmount * 0.001 * meaRate), 0)));
                    // Capping by maxCovAmt minus the base keeps the add-on within the maximum,
                    // because rounding could push base plus add-on past it. In the example,
                    // min(2000, 2000) = 2000.
                    predUpperMaxCovAmt = AsHelper.MinOf(predUpperMaxCovAmt, (maxCovAmt - predDividedAmount));
                    string productName = System.Convert.ToString((NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName")));
                    double maxCovReduction = 0D;
                    if ((productName == "SELDEVEX_PAR"))
                    {
                        maxCovReduction = AsHelper.ToDouble((1000));
                    }
                    // Strictly greater: with maxCovAmt 101000 and meaRate 10 the add-on is exactly
                    // 1000, so nothing changes. In the 202000 example the maximum becomes
                    // max(minimum, 201000).
                    if ((predUpperMaxCovAmt > maxCovReduction))
                    {
                        double predMinCovAmt = AsHelper.ToDouble((AsHelper.ItemAtIndex(solveForDataCollection, "MinCovAmtKey")));
                        maxCovAmt = AsHelper.MaxOf(predMinCovAmt, (maxCovAmt - maxCovReduction));
                        AsHelper.CollectionSetValue(solveForDataCollection, "MaxCovAmtKey", (object)(maxCovAmt));
                    }
                }
            }
            // Trial indexes run 0 to 49. If no trial sets the exit flag, the loop ends and the
            // amount left by the 50th trial is used.
            for (int pt = TRIAL_RANGE_START; pt < TRIAL_LIMIT; pt++)
            {
                int trial_pt = (pt);
                // Each trial replaces the death-benefit array with a new zero-filled list of
                // YEARS_TO_ILLUSTRATE entries, so no values from the previous trial remain under
                // that key. A count of 0 gives an empty list; a negative count throws.
                List<double?> temp_TAM_Array = new List<double?>(AsHelper.ToInt((YEARS_TO_ILLUSTRATE)));
                temp_TAM_Array.AddRange(Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt((YEARS_TO_ILLUSTRATE))));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", (object)(temp_TAM_Array));
                // The trial-amount step gets the trial index and current solve-for state, and
                // returns updated segments, solve-for data and two adjustment flags. The flags are
                // copied into the premium data before premiums are recalculated.
                returnDataCollection = Function_WLIllustrationGetTrialAmount.Execute(illusCtx, SegmentsDataCollection, PremiumsDataCollection, trial_pt, solveForDataCollection, DividendOption);
                SegmentsDataCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(returnDataCollection, "SegmentsDataCollectionKey"));
                solveForDataCollection = (Dictionary<string,object>)(AsHelper.ItemAtIndex(returnDataCollection, "SolveForDataCollectionKey"));
                bool isADBSegmentAmountAdjusted = AsHelper.ToBool((AsHelper.ItemAtIndex(returnDataCollection, "ADBSegmentAmountAdjustedKey")));
                bool isGIBSegmentAmountAdjusted = AsHelper.ToBool((AsHelper.ItemAtIndex(returnDataCollection, "GIBSegmentAmountAdjustedKey")));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "ADBSegmentAmountAdjustedKey", (object)(isADBSegmentAmountAdjusted));
                AsHelper.CollectionSetValue(PremiumsDataCollection, "GIBSegmentAmountAdjustedKey", (object)(isGIBSegmentAmountAdjusted));
                // Premiums are recalculated from the segments just updated. The result replaces
                // PremiumsDataCollection, so the trial-result step and later trials work on the
                // new premiums.
                PremiumsDataCollection = (Dictionary<string,object>)(Function_WLIllustrationCalcPremiums.Execute(illusCtx, PolicyGUID, IllustrationEffectiveDate, SegmentsDataCollection, RolesDataCollection, PremiumsDataCollection));
                solveForDataCollection = (Dictionary<string,object>)(Function_WLIllustrationGetTrialResult.Execute(illusCtx, PremiumsDataCollection, trial_pt, solveForDataCollection));
                // The trial-result step decides whether to stop. It also leaves the chosen amount
                // under TrialAmountKey, which is read after the loop.
                bool isExitTrue = AsHelper.ToBool((AsHelper.ItemAtIndex(solveForDataCollection, "ExitSolveForLoopKey")));
                if (isExitTrue == (SOLVE_EXIT_TRUE))
                {
                    break;
                }
            }
            // The same trial amount is written as both solved and total coverage before
            // validation, so the validation step sees both values.
            double trialAmount = AsHelper.ToDouble((AsHelper.ItemAtIndex(solveForDataCollection, "TrialAmountKey")));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "SolvedCoverageAmountKey", (object)(trialAmount));
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCoverageAmountKey", (object)(trialAmount));
            // The validated premium collection replaces the local one and is the version returned.
            PremiumsDataCollection = (Dictionary<string,object>)(Function_WLIllustrationValidateSolve.Execute(illusCtx, solveForDataCollection, SegmentsDataCollection, PremiumsDataCollection));
            // The caller gets a new dictionary holding only the final segments and premiums.
            // Solve-for and lives data are not returned.
            Dictionary<string,object> finalDataCollection = new Dictionary<string,object>();
            AsHelper.CollectionSetValue(finalDataCollection, "SegmentsDataCollectionKey", (object)(SegmentsDataCollection));
            AsHelper.CollectionSetValue(finalDataCollection, "PremiumsDataCollectionKey", (object)(PremiumsDataCollection));
            return finalDataCollection;
        }
        
        /// <summary>
        /// Resolved from the dependency-injection kernel once, when the class's static fields
        /// initialize. Every call to Execute shares this instance for conversions, lookups and
        /// rounding.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    }
}
