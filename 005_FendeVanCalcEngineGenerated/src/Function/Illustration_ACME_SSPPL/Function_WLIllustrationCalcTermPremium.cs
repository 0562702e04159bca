/*
 * Builds the year-by-year term premium figures for one coverage segment of an illustration and
 * stores them back into the shared premiums dictionary. It reads the segment's product code, face
 * amount, expiry date, gender, tobacco basis and issue age from the segments dictionary, and the
 * first role's table rating and flat extras from the roles dictionary. It then fetches initial and
 * renewal COI rate tables from the rate cache and walks 100 rate years to choose one rate per
 * year. From those rates it derives death benefit, unrated, rated, flat extra, total and monthly
 * premium arrays, and calls the NPR, NAAR and NCPI functions to build the net-amount-at-risk
 * charges. The arrays are saved under primary or secondary keys chosen by the owner's position and
 * the segment type. This segment's death benefit is also added into a running total that is shared
 * across calls.
 */
#region Using statements
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL;
#endregion



namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    /// <summary>
    /// Stateless apart from the helper field, so concurrent calls share only the dictionaries
    /// passed in. Callers must not run two calls on the same PremiumsDataCollection at once,
    /// because each call reads and rewrites TotalDeathBenefitArrayKey.
    /// </summary>
    public static class Function_WLIllustrationCalcTermPremium
    {
        
        /// <summary>
        /// Resolved once from the Ninject kernel when the type is first used. Every later call
        /// reuses this instance for conversions, lookups, rounding and date arithmetic.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>();
        
        /// <summary>
        /// Mutates PremiumsDataCollection in place and returns that same instance. The collection
        /// must already contain YearsToIllustrateKey and TotalDeathBenefitArrayKey, and it must
        /// contain NPRRateTriggerArrayKey by the time the NPR call returns.
        /// IllustrationEffectiveDate must have a value, because every rate request reads .Value and
        /// would throw on null.
        /// </summary>
        public static Dictionary<string, object> Execute (IllustrationContext illusCtx, string SegmentGUID, List<string> SegmentRolesGUIDArray, DateTime? IllustrationEffectiveDate, Dictionary<string, object> RolesDataCollection, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection)
        {
            // Every local is declared up front with a neutral default. The const_ values are
            // assigned just below, and the working arrays are resized or replaced before they are
            // read.
            int const_one_INT = 0;
            double const_zero_DOUBLE = 0;
            int const_zero_INT = 0;
            int const_RateYearUpperLimit_INT = 0;
            int const_InitialIssueAge_INT = 0;
            int const_JuvenileAgeLimit_INT = 0;
            int const_AdultAge_INT = 0;
            double const_MonthlyPremiumFactor = 0;
            string const_Tobacco3 = string.Empty;
            string const_SL_ElementBaseType = string.Empty;
            string const_AdditionalInsuredBaseRiderType = string.Empty;
            int InsuranceYears = 0;
            string EffectiveSegmentType = string.Empty;
            double EffectiveSegmentFaceAmount = 0;
            DateTime? ExpiryDate = new DateTime(1, 1, 1);
            string EffectiveGender = string.Empty;
            string EffectiveTobacoo = string.Empty;
            int InitialIssueAge = 0;
            string SegmentShortName = string.Empty;
            List<double?> InitialCOIRate = new List<double?>();
            List<double?> RenewalCOIRate = new List<double?>();
            List<double?> JuvenileInitialCOIRate = new List<double?>();
            List<double?> JuvenileRenewalCOIRate = new List<double?>();
            List<double?> NoLoadInitialCOIRate = new List<double?>();
            List<double?> NoLoadRenewalCOIRate = new List<double?>();
            double PermanentTableRating = 0;
            double PermanentFlatExtraAmount = 0;
            double TemporaryFlatExtraAmount = 0;
            int temporaryExtraPremiumYears = 0;
            int EarlyExpiryIndicator = 0;
            double COIRate = 0;
            double JuvenileCOIRate = 0;
            double NoLoadCOIRate = 0;
            int COITrigger = 0;
            int earlyExpiryTrigger = 0;
            int coiDurationCounter = 0;
            int insuranceYear = 0;
            double temporaryExtraPremiumAmount = 0;
            List<double?> COIRateArray = new List<double?>();
            List<double?> TempExtraPremiumArray = new List<double?>();
            List<int?> COITriggerArray = new List<int?>();
            List<int?> EarlyExpiryCOITriggerArray = new List<int?>();
            List<double?> BaseScenarioCOIRate = new List<double?>();
            List<double?> JuvenileScenarioCOIRate = new List<double?>();
            List<double?> NoLoadScenarioCOIRate = new List<double?>();
            List<double?> DeathBenefitArray = new List<double?>();
            List<double?> UnratedPremium = new List<double?>();
            List<double?> RatedPremium = new List<double?>();
            List<double?> PermFlatExtraPremium = new List<double?>();
            List<double?> TotalTermPremiumArray = new List<double?>();
            List<double?> MonthlyTotalTermPremiumArray = new List<double?>();
            List<double?> NetPremiumRateArray = new List<double?>();
            List<double?> NAARArray = new List<double?>();
            List<double?> NCPIRateArray = new List<double?>();
            List<double?> RoundedTempExtraPremiumArray = new List<double?>();
            List<double?> NCPIAmountArray = new List<double?>();
            // Fixed parameters used by the calculation. Rate tables are read for indexes 0 to 100.
            // COI stops at attained age 85. Ages up to 17 count as juvenile, age 18 triggers a
            // mid-period rate reload, and monthly premium is annual premium times 0.09. The three
            // string codes are compared against tobacco and segment-type values exactly as
            // written.
            const_one_INT = AsHelper.ToInt(1);
            const_zero_DOUBLE = AsHelper.ToDouble(0);
            const_zero_INT = AsHelper.ToInt(0);
            const_RateYearUpperLimit_INT = AsHelper.ToInt(100);
            const_InitialIssueAge_INT = AsHelper.ToInt(85);
            const_JuvenileAgeLimit_INT = AsHelper.ToInt(17);
            const_AdultAge_INT = AsHelper.ToInt(18);
            const_MonthlyPremiumFactor = AsHelper.ToDouble(0.09);
            const_Tobacco3 = Convert.ToString("01");
            const_SL_ElementBaseType = Convert.ToString("08");
            const_AdditionalInsuredBaseRiderType = Convert.ToString("80");
            {
                // InsuranceYears sets the length of every per-year output array. The rate loop
                // still runs the fixed 100 years, and it only writes to these arrays for years up
                // to this count.
                InsuranceYears = AsHelper.ToInt((object)AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
                // Segment attributes are stored under keys formed from an attribute prefix, an
                // underscore and the segment GUID. Any mismatch in the prefix text means the
                // lookup will not find the value.
                string SegmentProductCodeKT = "SegmentProductCode_" + SegmentGUID;
                EffectiveSegmentType = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeKT));
                string SegmentAmountKT = "SegmentAmount_" + SegmentGUID;
                EffectiveSegmentFaceAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAmountKT));
                string SegmentExpiryDateKT = "SegmentExpiryDate_" + SegmentGUID;
                ExpiryDate = AsHelper.ConvertToDateTime((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentExpiryDateKT));
                string EffectiveGenderKT = "EffGender_" + SegmentGUID;
                EffectiveGender = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffectiveGenderKT));
                string EffectiveTobacooKT = "EffTobaccoPremiumBasis_" + SegmentGUID;
                EffectiveTobacoo = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, EffectiveTobacooKT));
                string InitialIssueAgeKT = "EffIssueAge_" + SegmentGUID;
                InitialIssueAge = AsHelper.ToInt((object)AsHelper.ItemAtIndex(SegmentsDataCollection, InitialIssueAgeKT));
                // The band is picked from the segment type and face amount. It then serves as one
                // of the four criteria on every rate request below.
                string EffectiveBand = Function_WLIllustrationGetBand.Execute(illusCtx, EffectiveSegmentType, EffectiveSegmentFaceAmount);
                string SegmentShortNameKT = "SegmentShortName_" + SegmentGUID;
                SegmentShortName = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameKT));
                // The rules map supplies the COI type criterion and the COI duration, which is the
                // length of each rate period in years. It also supplies the rate description used
                // as the rate-key prefix and the tobacco code that marks juvenile rates.
                Dictionary<string, object> segmentsRuleMap = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
                string COIType = Convert.ToString((object)AsHelper.ItemAtIndex(segmentsRuleMap, "COITypeFromMap"));
                int COIDuration = AsHelper.ToInt((object)AsHelper.ItemAtIndex(segmentsRuleMap, "COIDurationFromMap"));
                string rateDescription = Convert.ToString((object)AsHelper.ItemAtIndex(segmentsRuleMap, "RateDescriptionFromMap"));
                int juvenileTobaccoLimit = AsHelper.ToInt((object)AsHelper.ItemAtIndex(segmentsRuleMap, "JuvenileAttainedAgeLimitFromMap"));
                string juvenileTobacco = Convert.ToString((object)AsHelper.ItemAtIndex(segmentsRuleMap, "JuvenileTobaccoFromMap"));
                // The standard initial-period table is fetched with the key "<description>_INIT".
                // The loop later indexes these tables by attained age (coiDurationCounter), not by
                // policy year.
                string RateKey = rateDescription + "_INIT";
                int YearUpperLimit = const_RateYearUpperLimit_INT;
                // This empty list is only a placeholder. The rate cache result replaces it inside
                // the using block.
                InitialCOIRate = new List<double?>(AsHelper.ToInt(0)); InitialCOIRate.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                // The request is disposed when the block exits. Both date arguments are the
                // illustration effective date, so the rates are those in force on that single
                // date.
                using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffectiveTobacoo);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                    InitialCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                }
                // The renewal table uses the same four criteria as the initial table, with the
                // "_RENEW" suffix. These rates apply once a policy is at least one full COI
                // duration old.
                RateKey = rateDescription + "_RENEW";
                YearUpperLimit = const_RateYearUpperLimit_INT;
                RenewalCOIRate = new List<double?>(AsHelper.ToInt(0)); RenewalCOIRate.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                {
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", EffectiveTobacoo);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                    rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                    RenewalCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                }
                // The juvenile tables start as independent copies of the standard tables. They are
                // replaced only for issue ages under 17 whose tobacco basis differs from the
                // juvenile tobacco code, and in that case the juvenile tobacco code is sent as the
                // criterion.
                JuvenileInitialCOIRate = AsHelper.DeepClone(InitialCOIRate);
                JuvenileRenewalCOIRate = AsHelper.DeepClone(RenewalCOIRate);
                if (InitialIssueAge < const_JuvenileAgeLimit_INT && EffectiveTobacoo != juvenileTobacco)
                {
                    RateKey = rateDescription + "_INIT";
                    using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", juvenileTobacco);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        JuvenileInitialCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                    }
                    RateKey = rateDescription + "_RENEW";
                    using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", juvenileTobacco);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        JuvenileRenewalCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                    }
                }
                // The no-load tables also start as copies of the standard tables. They are
                // replaced only when the issue age is under 17 and the tobacco basis already
                // equals the juvenile code. The two conditions exclude each other, so a juvenile
                // issue fetches at most one alternate pair of tables.
                NoLoadInitialCOIRate = AsHelper.DeepClone(InitialCOIRate);
                NoLoadRenewalCOIRate = AsHelper.DeepClone(RenewalCOIRate);
                if (InitialIssueAge < const_JuvenileAgeLimit_INT && EffectiveTobacoo == juvenileTobacco)
                {
                    RateKey = rateDescription + "_INIT";
                    using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", const_Tobacco3);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        NoLoadInitialCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                    }
                    RateKey = rateDescription + "_RENEW";
                    using (RateRequest rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateKey, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", EffectiveGender);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", const_Tobacco3);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("Band", EffectiveBand);
                        rateRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
                        NoLoadRenewalCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest, const_zero_INT, YearUpperLimit);
                    }
                }
                // Only the first role GUID of the segment is used. Its table rating and flat
                // extras apply to the whole segment.
                string SegementRoleGUID = Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentRolesGUIDArray, const_zero_INT));
                string RolePermTableRatingKey = "RolePermTableRating_" + SegementRoleGUID;
                PermanentTableRating = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, RolePermTableRatingKey));
                string RolePermFlatExtraAmtKey = "RolePermFlatExtraAmt_" + SegementRoleGUID;
                PermanentFlatExtraAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, RolePermFlatExtraAmtKey));
                string RoleTempFlatExtraAmtKey = "RoleTempFlatExtraAmt_" + SegementRoleGUID;
                TemporaryFlatExtraAmount = AsHelper.ToDouble((object)AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraAmtKey));
                // Zero-filled to InsuranceYears entries so the loop can assign by index. Years
                // after the temporary extra period stay at zero.
                TempExtraPremiumArray = new List<double?>(AsHelper.ToInt(InsuranceYears)); TempExtraPremiumArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(InsuranceYears)));
                temporaryExtraPremiumYears = const_zero_INT;
                // A temporary extra applies only when its amount is positive. Otherwise
                // temporaryExtraPremiumYears stays 0, and no year receives a temporary charge.
                if (TemporaryFlatExtraAmount > const_zero_DOUBLE)
                {
                    string RoleTempFlatExtraStartDateKey = "RoleTempFlatExtraStartDate_" + SegementRoleGUID;
                    DateTime? TemporaryExtraStartDate = AsHelper.ConvertToDateTime((object)AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraStartDateKey));
                    string RoleTempFlatExtraEndDateKey = "RoleTempFlatExtraEndDate_" + SegementRoleGUID;
                    DateTime? TemporaryExtraEndDate = AsHelper.ConvertToDateTime((object)AsHelper.ItemAtIndex(RolesDataCollection, RoleTempFlatExtraEndDateKey));
                    // The period is the month difference plus one, divided by 12 and capped at
                    // InsuranceYears. For example, a difference of 23 months gives 24 / 12 = 2
                    // years.
                    int TemporaryExtraMonths = AsHelper.MonthsDiffOf(TemporaryExtraStartDate, TemporaryExtraEndDate);
                    temporaryExtraPremiumYears = AsHelper.ToInteger(AsHelper.ToDecimal(TemporaryExtraMonths + 1) / 12);
                    temporaryExtraPremiumYears = AsHelper.MinOf(InsuranceYears, temporaryExtraPremiumYears);
                }
                EarlyExpiryIndicator = const_zero_INT;
                // Early expiry means the segment's expiry date comes before the year the insured
                // reaches age 85. For example, issue age 40 allows 45 years; an expiry 20 years
                // after the effective date gives 20 < 45, so the indicator becomes 1.
                int years_Between = AsHelper.YearsDiffOf(IllustrationEffectiveDate, ExpiryDate);

                int policyDurationAtExpiry = const_InitialIssueAge_INT - InitialIssueAge;
                if (years_Between < policyDurationAtExpiry)
                {
                    EarlyExpiryIndicator = const_one_INT;
                }

                // The per-year output arrays hold InsuranceYears entries. The scenario arrays hold
                // YearUpperLimit (100) entries, because they cover the full rate horizon for the
                // NPR calculation.
                EarlyExpiryCOITriggerArray = new List<int?>(AsHelper.ToInt(InsuranceYears)); EarlyExpiryCOITriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(InsuranceYears)));
                COITriggerArray = new List<int?>(AsHelper.ToInt(InsuranceYears)); COITriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(InsuranceYears)));
                COIRateArray = new List<double?>(AsHelper.ToInt(InsuranceYears)); COIRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(InsuranceYears)));
                BaseScenarioCOIRate = new List<double?>(AsHelper.ToInt(YearUpperLimit)); BaseScenarioCOIRate.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearUpperLimit)));
                JuvenileScenarioCOIRate = new List<double?>(AsHelper.ToInt(YearUpperLimit)); JuvenileScenarioCOIRate.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearUpperLimit)));
                NoLoadScenarioCOIRate = new List<double?>(AsHelper.ToInt(YearUpperLimit)); NoLoadScenarioCOIRate.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(YearUpperLimit)));
                UnratedPremium = new List<double?>(AsHelper.ToInt(InsuranceYears)); UnratedPremium.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(InsuranceYears)));
                // These values carry over from one iteration to the next. The loop sets new rates
                // only at the start of a COI period or at age 18, so the years in between reuse
                // the last rates found.
                COIRate = const_zero_DOUBLE;
                JuvenileCOIRate = const_zero_DOUBLE;
                NoLoadCOIRate = const_zero_DOUBLE;
                COITrigger = const_one_INT;
                earlyExpiryTrigger = const_one_INT;
                // This starting value is overwritten on the first pass, because 0 % COIDuration is
                // 0. COIDuration must be positive, or the modulo below throws.
                coiDurationCounter = InitialIssueAge - const_one_INT;
                // Walks rate years 0 to 99. With issue age 30 and a COI duration of 10, year index
                // 0 reads the initial table at age 30, and indexes 1 to 9 keep that rate. Index 10
                // reads the renewal table at age 40, and the same pattern repeats every 10 years.
                for (int i = 0; i < YearUpperLimit; i++)
                {
                    int yearMinus1 = i;
                    int yearMinus1Rem = yearMinus1 % COIDuration;
                    int issueAge = InitialIssueAge + yearMinus1;
                    insuranceYear = yearMinus1 + const_one_INT;
                    // At each period boundary the lookup age resets to the current attained age.
                    // Within a period, the rate stays fixed at the age where the period began.
                    if (yearMinus1Rem == const_zero_INT)
                    {
                        coiDurationCounter = issueAge;
                    }
                    int monthlyFlatExtraRuleFollow = const_zero_INT;
                    // A juvenile issue that reaches age 18 reloads its rates in the middle of a
                    // period, using the age from the period start. For example, with issue age 12
                    // and duration 10, index 6 (age 18) reads the standard initial table at index
                    // 12 instead of the juvenile table.
                    if (InitialIssueAge < const_JuvenileAgeLimit_INT && issueAge == const_AdultAge_INT)
                    {
                        monthlyFlatExtraRuleFollow = const_one_INT;
                    }
                    // No rate is looked up at or beyond age 85. The block further down zeroes the
                    // rates for those years.
                    if((yearMinus1Rem == const_zero_INT || monthlyFlatExtraRuleFollow == const_one_INT) && issueAge < const_InitialIssueAge_INT )
                    {
                        // Only the first COI period, where the year index is below COIDuration,
                        // reads the initial tables. Every later period reads the renewal tables.
                        if(yearMinus1 < COIDuration)
                        {
                            // For attained ages up to 17, the charged rate comes from the juvenile
                            // table. Above 17 it comes from the standard table. In both cases the
                            // juvenile and no-load scenario rates come from their own tables.
                            if(issueAge <= const_JuvenileAgeLimit_INT)
                            {
                                COIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileInitialCOIRate, coiDurationCounter));
                                JuvenileCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileInitialCOIRate, coiDurationCounter));
                                NoLoadCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)NoLoadInitialCOIRate, coiDurationCounter));
                            }
                            if (issueAge > const_JuvenileAgeLimit_INT)
                            {
                                COIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)InitialCOIRate, coiDurationCounter));
                                JuvenileCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileInitialCOIRate, coiDurationCounter));
                                NoLoadCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)NoLoadInitialCOIRate, coiDurationCounter));
                            }
                        }
                        if(yearMinus1 >= COIDuration)
                        {
                            if(issueAge <= const_JuvenileAgeLimit_INT)
                            {
                                COIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileRenewalCOIRate, coiDurationCounter));
                                JuvenileCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileRenewalCOIRate, coiDurationCounter));
                                NoLoadCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)NoLoadRenewalCOIRate, coiDurationCounter));
                            }
                            if(issueAge > const_JuvenileAgeLimit_INT)
                            {
                                COIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)RenewalCOIRate, coiDurationCounter));
                                JuvenileCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)JuvenileRenewalCOIRate, coiDurationCounter));
                                NoLoadCOIRate = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)NoLoadRenewalCOIRate, coiDurationCounter));
                            }
                        }
                    }
                    // Once the insurance year passes the years left to expiry, the early expiry
                    // trigger drops to 0 and never comes back. For example, with 20 years to
                    // expiry, years 21 onward carry 0 and are removed from every triggered amount
                    // below.
                    if(EarlyExpiryIndicator == const_one_INT && years_Between < insuranceYear)
                    {
                        earlyExpiryTrigger = const_zero_INT;
                    }
                    // From age 85 onward, all three rates and COITrigger stay at zero for every
                    // later year, because nothing in the loop sets them back.
                    if(issueAge >= const_InitialIssueAge_INT)
                    {
                        COIRate = const_zero_DOUBLE;
                        JuvenileCOIRate = const_zero_DOUBLE;
                        NoLoadCOIRate = const_zero_DOUBLE;
                        COITrigger = const_zero_INT;
                    }
                    temporaryExtraPremiumAmount = const_zero_DOUBLE;
                    // The temporary extra is charged per thousand of face amount and rounded to
                    // cents. For example, 2.5 × 100000 × 0.001 = 250.00 in each year up to
                    // temporaryExtraPremiumYears.
                    if(insuranceYear <= temporaryExtraPremiumYears)
                    {
                        temporaryExtraPremiumAmount = AsHelper.ToDouble((object)AsHelper.Round(TemporaryFlatExtraAmount * EffectiveSegmentFaceAmount * 0.001, 2));
                    }
                    // This guard keeps the write index below InsuranceYears. If InsuranceYears is
                    // more than 100, the entries past index 99 keep their zero fill.
                    if(insuranceYear <= InsuranceYears)
                    {
                        COIRateArray[i] = COIRate;
                        TempExtraPremiumArray[i] = temporaryExtraPremiumAmount;
                        COITriggerArray[i] = COITrigger;
                        EarlyExpiryCOITriggerArray[i] = earlyExpiryTrigger;
                    }
                    // The scenario arrays record all 100 years regardless of InsuranceYears. This
                    // lets the NPR calculation see the complete rate pattern.
                    BaseScenarioCOIRate[i] = COIRate;
                    JuvenileScenarioCOIRate[i] = JuvenileCOIRate;
                    NoLoadScenarioCOIRate[i] = NoLoadCOIRate;

                }
                // DeathBenefitArray is sized to the shorter of the two trigger arrays. Each year's
                // value is then either the face amount or 0, because both triggers are 0 or 1.
                DeathBenefitArray = new List<double?>(AsHelper.ToInt(0)); DeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                AsHelper.Resize<double?>(ref DeathBenefitArray, AsHelper.GetMinLength(COITriggerArray, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < DeathBenefitArray.Count; i++)
                {
                    DeathBenefitArray[i] = (double?)(EffectiveSegmentFaceAmount * COITriggerArray[i].Value * EarlyExpiryCOITriggerArray[i].Value);
                }
                // Unrated premium is the rate per thousand times the face amount, rounded to
                // cents, and zeroed after early expiry. For example, 1.25 × 250000 × 0.001 =
                // 312.50. After age 85 it is already 0, because the rate itself is 0.
                AsHelper.Resize<double?>(ref UnratedPremium, AsHelper.GetMinLength(COIRateArray, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < UnratedPremium.Count; i++)
                {
                    UnratedPremium[i] = (double?)(AsHelper.Round(COIRateArray[i].Value * EffectiveSegmentFaceAmount * 0.001 * EarlyExpiryCOITriggerArray[i].Value, 2));
                }
                // Rated premium is built in two passes. The first stores the rate times (table
                // rating − 1). The second multiplies that by COITrigger, face per thousand and the
                // early expiry trigger. For example, rating 1.5 with rate 2.00 gives 1.00, and
                // face 100000 then gives 100.00. A rating of exactly 1 gives zero.
                AsHelper.Resize<double?>(ref RatedPremium, AsHelper.GetMinLength(COIRateArray));
                for (int i = 0; i < RatedPremium.Count; i++)
                {
                    RatedPremium[i] = (double?)(AsHelper.Round(COIRateArray[i].Value * (PermanentTableRating - 1d), 2));
                }
                AsHelper.Resize<double?>(ref RatedPremium, AsHelper.GetMinLength(COITriggerArray, RatedPremium, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < RatedPremium.Count; i++)
                {
                    RatedPremium[i] = (double?)(AsHelper.Round(COITriggerArray[i].Value * RatedPremium[i].Value * EffectiveSegmentFaceAmount * 0.001 * EarlyExpiryCOITriggerArray[i].Value, 2));
                }
                // The permanent flat extra is an amount per thousand of face. It is charged each
                // year while both triggers are 1, and rounded to cents.
                AsHelper.Resize<double?>(ref PermFlatExtraPremium, AsHelper.GetMinLength(COITriggerArray, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < PermFlatExtraPremium.Count; i++)
                {
                    PermFlatExtraPremium[i] = (double?)(AsHelper.Round(COITriggerArray[i].Value * PermanentFlatExtraAmount * EffectiveSegmentFaceAmount * 0.001 * EarlyExpiryCOITriggerArray[i].Value, 2));
                }
                // The annual total is the sum of the four components and is not rounded again. Its
                // length is the shortest of the four inputs, which normally all have
                // InsuranceYears entries.
                AsHelper.Resize<double?>(ref TotalTermPremiumArray, AsHelper.GetMinLength(UnratedPremium, RatedPremium, PermFlatExtraPremium, TempExtraPremiumArray));
                for (int i = 0; i < TotalTermPremiumArray.Count; i++)
                {
                    TotalTermPremiumArray[i] = (double?)(UnratedPremium[i].Value + RatedPremium[i].Value + PermFlatExtraPremium[i].Value + TempExtraPremiumArray[i].Value);
                }
                // Each monthly figure is the annual total times 0.09, rounded to cents. For
                // example, an annual total of 1200.00 gives 108.00.
                AsHelper.Resize<double?>(ref MonthlyTotalTermPremiumArray, AsHelper.GetMinLength(TotalTermPremiumArray));
                for (int i = 0; i < MonthlyTotalTermPremiumArray.Count; i++)
                {
                    MonthlyTotalTermPremiumArray[i] = (double?)(AsHelper.Round(TotalTermPremiumArray[i].Value * const_MonthlyPremiumFactor, 2));
                }
                // The segment's lives-type value is passed as BMGSegment to both the NPR and the
                // NCPI calculations.
                string BMGSegmentKey = "SegmentLivesType_" + SegmentGUID;
                string BMGSegment = Convert.ToString((object)AsHelper.ItemAtIndex(SegmentsDataCollection, BMGSegmentKey));
                NetPremiumRateArray = new List<double?>(AsHelper.ToInt(0)); NetPremiumRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                // The net premium rate array comes back through the ref argument. This uses all
                // three 100-year scenario rate arrays together with the segment and role
                // attributes.
                string calcResutl = Function_WLIllustrationCalcNPRRateArray.Execute(illusCtx, IllustrationEffectiveDate, SegmentRolesGUIDArray, EffectiveSegmentType, BMGSegment, InitialIssueAge, COIDuration, EffectiveGender, EffectiveTobacoo, PremiumsDataCollection, RolesDataCollection, BaseScenarioCOIRate, JuvenileScenarioCOIRate, NoLoadScenarioCOIRate, ref NetPremiumRateArray);
                List<int?> NPRRateTriggerArray = new List<int?>(AsHelper.ToInt(0)); NPRRateTriggerArray.AddRange(Enumerable.Repeat<int?>(0, AsHelper.ToInt(0)));

                // The stored value must be a List<int?>, because the hard cast throws for any
                // other type. It is read from the premiums collection after the NPR call and
                // passed to the NAAR calculation.
                NPRRateTriggerArray = (List<int?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "NPRRateTriggerArrayKey");
                NAARArray = new List<double?>(AsHelper.ToInt(0)); NAARArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                // NAAR comes back through ref from the face amount, the net premium rates and
                // their triggers. It is then zeroed in years after age 85 or after early expiry,
                // and trimmed to the shortest of the three arrays.
                calcResutl = Function_WLIllustrationCalcNAAR.Execute(illusCtx, EffectiveSegmentFaceAmount, InsuranceYears, EffectiveSegmentType, NetPremiumRateArray, NPRRateTriggerArray, ref NAARArray);
                AsHelper.Resize<double?>(ref NAARArray, AsHelper.GetMinLength(NAARArray, COITriggerArray, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < NAARArray.Count; i++)
                {
                    NAARArray[i] = (double?)(NAARArray[i].Value * COITriggerArray[i].Value * EarlyExpiryCOITriggerArray[i].Value);
                }
                NCPIRateArray = new List<double?>(AsHelper.ToInt(0)); NCPIRateArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                // The NCPI rates come back through ref, from the same role and segment inputs plus
                // the COI type.
                calcResutl = Function_WLIllustrationCalcNCPIRateArray.Execute(illusCtx, SegmentRolesGUIDArray, EffectiveSegmentType, BMGSegment, COIType, RolesDataCollection, PremiumsDataCollection, ref NCPIRateArray);
                // This is a separate list of temporary extra amounts rounded to cents. It feeds
                // the NCPI amount so that the stored TempExtraPremiumArray is left untouched.
                AsHelper.Resize<double?>(ref RoundedTempExtraPremiumArray, AsHelper.GetMinLength(TempExtraPremiumArray));
                for (int i = 0; i < RoundedTempExtraPremiumArray.Count; i++)
                {
                    RoundedTempExtraPremiumArray[i] = (double?)(AsHelper.Round(TempExtraPremiumArray[i].Value, 2));
                }
                AsHelper.Resize<double?>(ref NCPIAmountArray, AsHelper.GetMinLength(NCPIRateArray, NAARArray, PermFlatExtraPremium, RoundedTempExtraPremiumArray, COITriggerArray, EarlyExpiryCOITriggerArray));
                for (int i = 0; i < NCPIAmountArray.Count; i++)
                {
                    // The NCPI amount is the NCPI rate, capped at 1, times NAAR, plus both flat
                    // extras, all multiplied by the two triggers. For example, 0.004 × 50000 + 30
                    // + 0 = 230 while both triggers are 1.
                    NCPIAmountArray[i] = (double?)((AsHelper.MinOf(const_one_INT, NCPIRateArray[i].Value) * NAARArray[i].Value + PermFlatExtraPremium[i].Value + RoundedTempExtraPremiumArray[i].Value) * COITriggerArray[i].Value * EarlyExpiryCOITriggerArray[i].Value);
                }
                // The segment's first owner GUID is located in the client list stored under
                // ClientsGUIDArrayKey. Position 0 selects the primary key family and position 1
                // the secondary key family. Any other position stores none of the per-segment
                // arrays, but the death benefit is still added to the total below.
                string SegmentAgentsGUIDArrayKT = "ClientsGUIDArrayKey";
                List<string> AgentsGUIDs = new List<string>(AsHelper.ToInt(0)); AgentsGUIDs.AddRange(Enumerable.Repeat<string>(default (string),AsHelper.ToInt(0)));

                AgentsGUIDs = (List<string>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentAgentsGUIDArrayKT);
                List<string> SegmentOwnersGUIDArray = new List<string>(AsHelper.ToInt(0)); SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat<string>(default (string),AsHelper.ToInt(0)));
                string ownerSegmentGUIDKT = "SegmentOwnersGUIDArray_" + SegmentGUID;

                SegmentOwnersGUIDArray = (List<string>)(object)AsHelper.ItemAtIndex(SegmentsDataCollection, ownerSegmentGUIDKT);
                string ownerSegmentGUID = Convert.ToString((object)AsHelper.ItemAtIndex((System.Collections.IList)SegmentOwnersGUIDArray, 0));
                int ownerIndex = AsHelper.ToInt(AsHelper.IndexOf((System.Collections.IList)AgentsGUIDs, (object)ownerSegmentGUID));
                if(ownerIndex == 0)
                {
                    // The segment type code selects the key family. A segment whose type matches
                    // neither code stores none of the per-segment arrays, even when the owner
                    // index is 0 or 1.
                    if(EffectiveSegmentType == const_SL_ElementBaseType)
                    {
                        // Values are written by reference, not copied. The key strings must match
                        // what later steps look up, character for character, so they must stay
                        // exactly as spelled.
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermDeathBenefitArrayKey", (object)DeathBenefitArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermEarlyExpiryCOITriggerArrayKey", (object)EarlyExpiryCOITriggerArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIAmountArrayKey", (object)NCPIAmountArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNCPIRateArrayKey", (object)NCPIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNAARArrayKey", (object)NAARArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermNPRRateArrayKey", (object)NetPremiumRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermCOIRateArrayKey", (object)COIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey", (object)UnratedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey", (object)RatedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey", (object)PermFlatExtraPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey", (object)TempExtraPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryTotalTermPremiumArrayKey", (object)TotalTermPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryTotalTermPremiumArrayKey", (object)MonthlyTotalTermPremiumArray);
                    }
                    if(EffectiveSegmentType == const_AdditionalInsuredBaseRiderType)
                    {
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermDeathBenefitArrayKey", (object)DeathBenefitArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermEarlyExpiryCOITriggerArrayKey", (object)EarlyExpiryCOITriggerArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIAmountArrayKey", (object)NCPIAmountArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNCPIRateArrayKey", (object)NCPIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNAARArrayKey", (object)NAARArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermNPRRateArrayKey", (object)NetPremiumRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermCOIRateArrayKey", (object)COIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey", (object)UnratedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey", (object)RatedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey", (object)PermFlatExtraPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey", (object)TempExtraPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "PrimaryAdditionalTotalTermPremiumArrayKey", (object)TotalTermPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlyPrimaryAdditionalTotalTermPremiumArrayKey", (object)MonthlyTotalTermPremiumArray);
                    }
                }
                // The secondary key family mirrors the primary one. Later steps read these keys
                // separately from the primary set.
                if(ownerIndex == 1)
                {
                    if(EffectiveSegmentType == const_SL_ElementBaseType)
                    {
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayTermDeathBenefitArrayKey", (object)DeathBenefitArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermEarlyExpiryCOITriggerArrayKey", (object)EarlyExpiryCOITriggerArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIAmountArrayKey", (object)NCPIAmountArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNCPIRateArrayKey", (object)NCPIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNAARArrayKey", (object)NAARArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermNPRRateArrayKey", (object)NetPremiumRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermCOIRateArrayKey", (object)COIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey", (object)UnratedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey", (object)RatedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey", (object)PermFlatExtraPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey", (object)TempExtraPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryTotalTermPremiumArrayKey", (object)TotalTermPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryTotalTermPremiumArrayKey", (object)MonthlyTotalTermPremiumArray);
                    }
                    if(EffectiveSegmentType == const_AdditionalInsuredBaseRiderType)
                    {
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondayAdditionalTermDeathBenefitArrayKey", (object)DeathBenefitArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermEarlyExpiryCOITriggerArrayKey", (object)EarlyExpiryCOITriggerArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIAmountArrayKey", (object)NCPIAmountArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNCPIRateArrayKey", (object)NCPIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNAARArrayKey", (object)NAARArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermNPRRateArrayKey", (object)NetPremiumRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermCOIRateArrayKey", (object)COIRateArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey", (object)UnratedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey", (object)RatedPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey", (object)PermFlatExtraPremium);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey", (object)TempExtraPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "SecondaryAdditionalTotalTermPremiumArrayKey", (object)TotalTermPremiumArray);
                        AsHelper.CollectionSetValue(PremiumsDataCollection, "MonthlySecondaryAdditionalTotalTermPremiumArrayKey", (object)MonthlyTotalTermPremiumArray);
                    }
                }
                // The running total starts from whatever earlier segments have stored. This
                // precondition requires TotalDeathBenefitArrayKey to hold a List<double?> before
                // the first segment is processed.
                List<double?> TotalDeathBenefitArray = new List<double?>(AsHelper.ToInt(0)); TotalDeathBenefitArray.AddRange(Enumerable.Repeat<double?>(0d, AsHelper.ToInt(0)));

                TotalDeathBenefitArray = (List<double?>)(object)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalDeathBenefitArrayKey");
                // This segment's death benefit is added year by year, and the result is trimmed to
                // the shorter list. For example, a total of [100000, 100000] plus [50000, 0]
                // becomes [150000, 100000]. The order in which segments are processed does not
                // change the sum.
                AsHelper.Resize<double?>(ref TotalDeathBenefitArray, AsHelper.GetMinLength(TotalDeathBenefitArray, DeathBenefitArray));
                for (int i = 0; i < TotalDeathBenefitArray.Count; i++)
                {
                    TotalDeathBenefitArray[i] = (double?)(TotalDeathBenefitArray[i].Value + DeathBenefitArray[i].Value);
                }
                AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalDeathBenefitArrayKey", (object)TotalDeathBenefitArray);
            }
            // The same dictionary passed in is returned. Every result written above is visible to
            // the caller through either reference.
            return PremiumsDataCollection;
        }
    }
}
