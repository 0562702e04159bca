/*
 * Builds per-year commission and compensation arrays for an illustration and stores them back into
 * PremiumsDataCollection, the same dictionary that Execute returns. Every commission rate comes
 * from one rate table, picked by a CoverageType criterion, for durations 1 through
 * YearsToIllustrate. Each segment listed in SegmentsDataCollection takes one of two paths. The
 * base and term product codes pay commission on unrated, rated and flat extra premium arrays, and
 * base premiums are rebuilt from COI rates when the issue age exceeds 80; every other code pays on
 * a single benefit premium array. Segment totals are summed into a base array and a benefit array,
 * plus-payment commission is added after the loop, and a positive override rate raises only the
 * first year of the compensation array. One frequency code and the PaymentTrigger array decide, at
 * all three stages, whether annual premiums are blended with monthly amounts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    /// <summary>
    /// Holds no state except the shared AsHelper, so Execute keeps all working data in locals and
    /// reports its results only through the dictionary it is given.
    /// </summary>
    public static class Function_WLIllustrationCalcCommissions
    {
        /// <summary>
        /// Resolved once, when the class is first used. A failure in this static initializer
        /// surfaces as a TypeInitializationException and leaves the class unusable for the rest of
        /// the process. The rate cache and the policy tool, by contrast, are fetched from the
        /// kernel again at each call site.
        /// </summary>
        static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Reads YearsToIllustrateKey, PremiumFrequencyKey, PlusPaymentArrayKey, PolicyFeeArrayKey
        /// and the premium arrays named below from PremiumsDataCollection, then writes the five
        /// result arrays into that same instance. Every rate request reads
        /// IllustrationEffectiveDate.Value, so a null date throws InvalidOperationException at the
        /// first lookup. The date is passed as both dates of each request.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, Dictionary<string, object> PremiumsDataCollection, Dictionary<string, object> SegmentsDataCollection, Dictionary<string, object> DividendsInputDataCollection, Dictionary<string, object> DividendsDataCollection)
        {
            Double FunctionArgumentNaN = AsHelper.ToDouble(999999999999);
            // MinPolicyEffectiveDuration (1) is used in two ways: as the first duration requested
            // from each rate array, and as the 1 in the (1 − trigger) weight of the
            // payment-frequency blends.
            Int32 MinPolicyEffectiveDuration = AsHelper.ToInt(1);
            Double DoubleOne =AsHelper.ToDouble(1);
            Double DoubleZero =AsHelper.ToDouble(0);
            Int32 IntegerZero =AsHelper.ToInt(0);
            Int32 IntegerNegativeOne =AsHelper.ToInt(-1);
            Double ZeroMinusOne =AsHelper.ToDouble(-1d);
            String Ontario_Adverse = Convert.ToString("CHECKED");
            String Ontario_Otherwise = Convert.ToString("UNCHECKED");
            Boolean BooleanTrue =AsHelper.ToBool(true);
            Boolean BooleanFalse =AsHelper.ToBool(false);
            String BasePremiumIndicator = Convert.ToString("01");
            String AddPremiumIndicator = Convert.ToString("00");
            Int32 PrimaryInsuredIndex =AsHelper.ToInt(1);
            Int32 RPBRiderIndex =AsHelper.ToInt(0);
            String NotApplicable = Convert.ToString("NA");
            Double PiConstant =AsHelper.ToDouble(3.141592);
            Int32 StatePipeIndex =AsHelper.ToInt(2);
            String SingleIndicator = Convert.ToString("01");
            String JointIndicator = Convert.ToString("02");
            String SingleRatingClassIndicator = Convert.ToString("01");
            String FlatExtraRatingClassIndicator = Convert.ToString("03");
            String PaymentUnratedIndicator = Convert.ToString("01");
            String PaymentRatedIndicator = Convert.ToString("12");
            String PaymentFlatExtraIndicator = Convert.ToString("99");
            String SingleTenPayCoverageIndicator = Convert.ToString("T10");
            String SingleTenPayRPBCoverageIndicator = Convert.ToString("T10RPB");
            String SingleFifteenPayCoverageIndicator = Convert.ToString("T15");
            String SingleTwentyPayCoverageIndicator = Convert.ToString("T20");
            String SingleThirtyPayCoverageIndicator = Convert.ToString("T30");
            String SinglePaymentIndicator = Convert.ToString("01");
            String AnnualPaymentIndicator = Convert.ToString("02");
            String SinglePayRiderIndicator = Convert.ToString("03");
            String ShortMedicalPaymentIndicator = Convert.ToString("01");
            String QuarterlyPaymentIndicator = Convert.ToString("03");
            String MonthlyPaymentIndicator = Convert.ToString("02");
            String MonthlyECSPaymentIndicator = Convert.ToString("04");
            String BaseIndicator = Convert.ToString("00");
            Int32 Age80RestrictionRule =AsHelper.ToInt(100);
            Int32 CommissionAgeRestriction =AsHelper.ToInt(85);
            Int32 Duration70Restriction =AsHelper.ToInt(70);
            Int32 Duration70ADBRestriction =AsHelper.ToInt(70);
            Int32 Duration20ADBRestriction =AsHelper.ToInt(20);
            Int32 Duration55CTBRestriction =AsHelper.ToInt(55);
            Int32 Duration10CTBRestriction =AsHelper.ToInt(10);
            Int32 Duration60TDBRestriction =AsHelper.ToInt(60);
            Int32 Duration60GIBRestriction =AsHelper.ToInt(60);
            Int32 Duration70BVPBRestriction =AsHelper.ToInt(70);
            Int32 Duration70OWBRestriction =AsHelper.ToInt(70);
            Int32 Duration25LTCRestriction =AsHelper.ToInt(25);
            Int32 Duration17COIRestriction =AsHelper.ToInt(17);
            Int32 Duration18COIRestriction =AsHelper.ToInt(18);
            Int32 Duration16COIRestriction =AsHelper.ToInt(16);
            Int32 Duration0COIRestriction =AsHelper.ToInt(0);
            Double SevenYearTermCommissionRate =AsHelper.ToDouble(1.035);
            Int32 OverrideCommissionDuration =AsHelper.ToInt(8);
            // TrailingCommissionRate9 is the 0.09 factor applied to each annual premium to fill
            // the Monthly arrays when the frequency code matches PaymentRatedIndicator.
            Double TrailingCommissionRate9 =AsHelper.ToDouble(0.09);
            String PreferredNonSmokerBand = Convert.ToString("37");
            String PreferredTMSSBand = Convert.ToString("01");
            String StandardNonSmokerBand = Convert.ToString("35");
            String StandardTMSSBand = Convert.ToString("20");
            String SubstandardBand = Convert.ToString("07");
            String LifeCOIBand = Convert.ToString("00");
            String LivesTypeSingle = Convert.ToString("01");
            String LivesTypeJoint = Convert.ToString("02");
            String TobaccoNonSmoker = Convert.ToString("00");
            String TobaccoSmoker = Convert.ToString("01");
            String TobaccoUnismoke = Convert.ToString("02");
            String GenderAdverse = Convert.ToString("00");
            String GenderFemale = Convert.ToString("04");
            String RateClass71 = Convert.ToString("71");
            String RateClass34 = Convert.ToString("34");
            String COI_PreferredNonSmoker = Convert.ToString("01");
            String COI_PreferredTMSS = Convert.ToString("02");
            String COI_StandardNonSmoker = Convert.ToString("03");
            String COI_StandardTMSS = Convert.ToString("04");
            String COI_StandardRateClass = Convert.ToString("04");
            String COI_RateClass22 = Convert.ToString("22");
            String COI_RateClass34 = Convert.ToString("34");
            String GIB_RateClass75 = Convert.ToString("75");
            String GIB_RateClass76 = Convert.ToString("76");
            String GIB_RateClass77 = Convert.ToString("77");
            String GIB_RateClass78 = Convert.ToString("78");
            String LTC_RateClass08 = Convert.ToString("08");
            String LTC_RateClass80 = Convert.ToString("80");
            String LTC_RateClass71 = Convert.ToString("71");
            Double MoneyRatio100 =AsHelper.ToDouble(100d);
            String Income_360 = Convert.ToString("01");
            String Income_720 = Convert.ToString("02");
            String Income_years = Convert.ToString("03");
            String TInsurance_years = Convert.ToString("01");
            String TInsurance_to65 = Convert.ToString("02");
            String TInsurance_to67 = Convert.ToString("03");
            String TInsurance_to60 = Convert.ToString("04");
            String TInsurance_Option5 = Convert.ToString("05");
            String IncomeRiderShort_To67 = Convert.ToString("52");
            String IncomeRiderShort_To60 = Convert.ToString("53");
            String IncomeRider_To67 = Convert.ToString("520");
            String IncomeRider_To60 = Convert.ToString("530");
            String ChildrenPurchase_15 = Convert.ToString("161");
            String ChildrenPurchase_14 = Convert.ToString("162");
            String ChildrenPurchase_13 = Convert.ToString("163");
            String ChildrenPurchase_12 = Convert.ToString("164");
            String ChildrenPurchase_31 = Convert.ToString("1618");
            String ChildrenPurchase_5 = Convert.ToString("06");
            String ChildrenPurchase_4 = Convert.ToString("07");
            String ChildrenPurchase_3 = Convert.ToString("08");
            String ChildrenPurchase_2 = Convert.ToString("09");
            // Every commission rate lookup in this method uses this one rate table id. Lookups
            // differ only by the CoverageType criterion: BASE_EXTRA, TERM_EXTRA, BENEFIT,
            // PLUS_PREM, or the segment's own commission type.
            String rateIDCommission = Convert.ToString("SLF_PAR_COMM");
            // MaximumEntryAge (80) is the issue-age threshold above which base premiums are
            // recomputed. It is also the age criterion passed to every COI lookup on that path, in
            // place of the real issue age.
            Int32 MaximumEntryAge = AsHelper.ToInt(80);
            // YearsToIllustrate is the last duration requested from each rate array. It also sizes
            // the five output arrays, each filled with that many zeros, so that segment totals can
            // later be added into them year by year.
            Int32 YearsToIllustrate = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey")));
            List<Double?> BaseCommissionArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            BaseCommissionArray.AddRange(Enumerable.Repeat((Double?)DoubleZero, AsHelper.ToInt(YearsToIllustrate)));
            List<Double?> BenefitCommissionArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            BenefitCommissionArray.AddRange(Enumerable.Repeat((Double?)DoubleZero, AsHelper.ToInt(YearsToIllustrate)));
            List<Double?> PlusPaymentCommissionsTotalArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            PlusPaymentCommissionsTotalArray.AddRange(Enumerable.Repeat((Double?)DoubleZero, AsHelper.ToInt(YearsToIllustrate)));
            List<Double?> TotalCommissionArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            TotalCommissionArray.AddRange(Enumerable.Repeat((Double?)DoubleZero, AsHelper.ToInt(YearsToIllustrate)));
            List<Double?> TotalPolicyCompensationArray = new List<Double?>(AsHelper.ToInt(YearsToIllustrate));
            TotalPolicyCompensationArray.AddRange(Enumerable.Repeat((Double?)DoubleZero, AsHelper.ToInt(YearsToIllustrate)));
            // Read once and compared with PaymentRatedIndicator in the base/term path, the benefit
            // path and the plus-payment step, so a single frequency code controls all three
            // blends.
            String PaymentFrequencyForCommissions = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "PremiumFrequencyKey"));
            List<Int32?> PaymentTrigger = new List<Int32?>(AsHelper.ToInt(0));
            PaymentTrigger.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
            // PaymentTrigger becomes the per-duration integer array stored under
            // PremiumTriggerArrayKey. It multiplies every monthly blend and the plus-payment
            // commission. If the stored value is not a List<Int32?>, the cast throws
            // InvalidCastException. A null entry makes .Value throw InvalidOperationException when
            // its index is reached.
            PaymentTrigger = (List<Int32?>)AsHelper.ItemAtIndex(DividendsDataCollection, "PremiumTriggerArrayKey");
            String RateCoverageTypeClass = Convert.ToString("BASE_EXTRA");
            List<Double?> BaseRateArray = new List<Double?>(AsHelper.ToInt(0));
            BaseRateArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            // Each using block disposes its RateRequest once the array has been read.
            // BaseRateArray holds the BASE_EXTRA rates for durations 1 through YearsToIllustrate.
            // It is later copied into ExtraRateArray for base segments, so flat extra premium on
            // the base is paid at this rate rather than at the coverage commission rate.
            using (RateRequest rateRequest_BaseRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateIDCommission, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest_BaseRateArray.RateCriteria.SetCriteriaFromMapping("CoverageType", RateCoverageTypeClass);
                 BaseRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest_BaseRateArray, MinPolicyEffectiveDuration, YearsToIllustrate);
            }
            
            // TERM_EXTRA rates play the same role for segments whose product code is
            // LTC_RateClass08 or LTC_RateClass80, becoming their flat extra commission rates.
            RateCoverageTypeClass = Convert.ToString("TERM_EXTRA");
            List<Double?> TermRateArray = new List<Double?>(AsHelper.ToInt(0));
            TermRateArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            using (RateRequest rateRequest_TermRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateIDCommission, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest_TermRateArray.RateCriteria.SetCriteriaFromMapping("CoverageType", RateCoverageTypeClass);
                 TermRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest_TermRateArray, MinPolicyEffectiveDuration, YearsToIllustrate);
            }
            
            // BENEFIT rates apply to every segment whose code is not one of the three base/term
            // codes, and they multiply that segment's single benefit premium array.
            RateCoverageTypeClass = Convert.ToString("BENEFIT");
            List<Double?> BenefitBaseRateArray = new List<Double?>(AsHelper.ToInt(0));
            BenefitBaseRateArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            using (RateRequest rateRequest_BenefitBaseRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateIDCommission, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest_BenefitBaseRateArray.RateCriteria.SetCriteriaFromMapping("CoverageType", RateCoverageTypeClass);
                 BenefitBaseRateArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest_BenefitBaseRateArray, MinPolicyEffectiveDuration, YearsToIllustrate);
            }
            
            List<String> SegmentItemInstance = new List<String>(AsHelper.ToInt(0));
            SegmentItemInstance.AddRange(Enumerable.Repeat(String.Empty, AsHelper.ToInt(0)));
            // SegmentsGUIDArrayKey lists the segment ids that drive the loop. Each id is appended
            // to a field prefix to find that segment's own entries in SegmentsDataCollection.
            SegmentItemInstance = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "SegmentsGUIDArrayKey");
            
            List<String> ClientItemInstance = new List<String>(AsHelper.ToInt(0));
            ClientItemInstance.AddRange(Enumerable.Repeat((String)null, AsHelper.ToInt(0)));
            // ClientsGUIDArrayKey lists client ids in order. The position of a segment's first
            // owner in this list selects the primary (0) or secondary (1) premium keys.
            ClientItemInstance = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "ClientsGUIDArrayKey");
            
            // These lists are declared outside the segment loop and shared by all segments. Each
            // segment's steps resize and overwrite them, and ExtraRateArray keeps whichever rate
            // copy was assigned last.
            List<Double?> ExtraRateArray = new List<Double?>();
            List<Double?> MonthlyPremiumArray = new List<Double?>();
            List<Double?> MonthlyRatedPremiumArray = new List<Double?>();
            List<Double?> MonthlyFlatExtraPremiumArray = new List<Double?>();
            List<Double?> UnratedCommissionsArray = new List<Double?>();
            List<Double?> RatedCommissionsArray = new List<Double?>();
            List<Double?> FlatExtraCommissionsArray = new List<Double?>();
            List<Double?> CommissionsTotalArray = new List<Double?>();

            // With zero segments the loop is skipped and the base and benefit arrays keep their
            // zero fill. Total commission then equals the plus-payment commission alone.
            Int32 NumberOfSegments = SegmentItemInstance.Count;
            
            for (int SegmentCounter = 0; SegmentCounter < NumberOfSegments; SegmentCounter++)
            {
                Int32 SubscriptValue = SegmentCounter;
                String SegmentInstance = Convert.ToString(AsHelper.ItemAtIndex(SegmentItemInstance, SubscriptValue));
                // For example, segment id "abc" gives the key "SegmentProductCode_abc". The owner
                // array and short name keys are built the same way.
                String SegmentProductCodeItemName = (String.Concat("SegmentProductCode_", SegmentInstance));
                String SegmentProductCode = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentProductCodeItemName));
                List<String> SegmentOwnersGUIDArray = new List<String>(AsHelper.ToInt(IntegerZero));
                SegmentOwnersGUIDArray.AddRange(Enumerable.Repeat((String)null, AsHelper.ToInt(IntegerZero)));
                String SegmentOwnersGUIDArrayItemName = (String.Concat("SegmentOwnersGUIDArray_", SegmentInstance));
                SegmentOwnersGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentOwnersGUIDArrayItemName);
                // Only the first listed owner counts. InsuredIndex is that owner's position in
                // ClientItemInstance; a value other than 0 or 1 matches none of the
                // insured-specific branches, so the premium arrays those branches would load stay
                // as they were.
                String SegmentOwnerGUID = Convert.ToString(AsHelper.ItemAtIndex(SegmentOwnersGUIDArray, 0));
                Int32 InsuredIndex = AsHelper.ToInt(AsHelper.IndexOf(ClientItemInstance, SegmentOwnerGUID));
                // The three codes tested here are the same three negated in the benefit-path test,
                // so each segment takes exactly one of the two paths. COI_StandardRateClass reads
                // base premiums, while LTC_RateClass08 and LTC_RateClass80 read term premiums.
                if (SegmentProductCode == COI_StandardRateClass || SegmentProductCode == LTC_RateClass08 || SegmentProductCode == LTC_RateClass80)
                {
                    String SegmentShortNameItemName = (String.Concat("SegmentShortName_", SegmentInstance));
                    String SegmentShortName = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, SegmentShortNameItemName));
                    // The rules dictionary supplies the COI rate table id, COI duration and COI
                    // type for the over-age recomputation. It also supplies
                    // CommissionsTypeFromMap, which selects this segment's commission rates.
                    Dictionary<String,Object> rulesResultDictionary = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
                    // These four arrays start empty for every base or term segment and are
                    // replaced by whichever branch matches. If no branch matches, they stay empty
                    // when they reach the commission steps.
                    List<Double?> UnratedPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                    UnratedPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    List<Double?> RatedPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                    RatedPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    List<Double?> PermFlatExtraArray = new List<Double?>(AsHelper.ToInt(0));
                    PermFlatExtraArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    List<Double?> FlatExtraForCommissionArray = new List<Double?>(AsHelper.ToInt(0));
                    FlatExtraForCommissionArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    if (SegmentProductCode == COI_StandardRateClass)
                    {
                        List<Double?> TempCOI_PremiumArray = new List<Double?>(AsHelper.ToInt(0));
                        TempCOI_PremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                        // On the base path, unrated premium for commission is the base unrated
                        // premium plus the policy fee for each duration, for example 1200 + 60 =
                        // 1260.
                        TempCOI_PremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseUnratedPremiumArrayKey");
                        RatedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseRatedPremiumArrayKey");
                        PermFlatExtraArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "BasePermFlatExtraPremiumArrayKey");
                        FlatExtraForCommissionArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "EffTempFlatExtraPremiumForCommissionsArrayKey");
                        List<Double?> PolicyFeeArray = new List<Double?>(AsHelper.ToInt(0));
                        PolicyFeeArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                        PolicyFeeArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PolicyFeeArrayKey");
                        // The loop reads both inputs at every index up to the resized count, and a
                        // null entry in either throws at .Value.
                        AsHelper.Resize(ref UnratedPremiumArray, AsHelper.GetMinLength(TempCOI_PremiumArray, PolicyFeeArray));
                        for (int ind = 0; ind < UnratedPremiumArray.Count; ind++) { UnratedPremiumArray[ind] = TempCOI_PremiumArray[ind].Value + PolicyFeeArray[ind].Value; }
                        Int32 BaseEffectiveIssueAge = AsHelper.ToInt((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseEffIssueAgeKey")));
                        // Above MaximumEntryAge, both the unrated and the rated premiums are
                        // rebuilt from COI rates looked up at age 80 instead of being taken from
                        // the stored arrays. An issue age of 81 takes this path; 80 does not.
                        if (BaseEffectiveIssueAge > MaximumEntryAge)
                        {
                            Double BaseAmount = AsHelper.ToDouble((AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseAmountKey")));
                            String BaseGender = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseGenderKey"));
                            String BaseTobacco = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseTobaccoKey"));
                            String BaseLivesType = Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
                            String rulesRateId = Convert.ToString(AsHelper.ItemAtIndex(rulesResultDictionary, "RateDescriptionFromMap"));
                            Int32 COIRatesCOIDurationMap = AsHelper.ToInt((AsHelper.ItemAtIndex(rulesResultDictionary, "COIDurationFromMap")));
                            String COIRatesCOITypeMap = Convert.ToString(AsHelper.ItemAtIndex(rulesResultDictionary, "COITypeFromMap"));
                            // The band depends on the product code and the face amount, and
                            // becomes one of the criteria of the COI rate request.
                            String IssueAgeBand = Function_WLIllustrationGetBand.Execute(illusCtx, SegmentProductCode, BaseAmount);
                            List<Int32?> LifeCOITriggerArray = new List<Int32?>(AsHelper.ToInt(0));
                            LifeCOITriggerArray.AddRange(Enumerable.Repeat((Int32?)0, AsHelper.ToInt(0)));
                            // Fills LifeCOITriggerArray by reference for YearsToIllustrate years,
                            // using the COI duration from the rules. Each entry multiplies that
                            // year's COI charge in the rebuilt premiums.
                            Int32 LifeCOISelectOrdinaryTrigger = Function_WLIllustrationGetCOITriggerArray.Execute(illusCtx, YearsToIllustrate, COIRatesCOIDurationMap, ref LifeCOITriggerArray);
                            Double COI_Rate_Value = 0d;
                            // The table id comes from the segment rules, not from
                            // rateIDCommission. Gender, tobacco, lives type and band come from the
                            // base coverage.
                            using (RateRequest rateRequest_LifeCOIRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rulesRateId, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                            {
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender);
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco);
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("Band", IssueAgeBand);
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("COIType", COIRatesCOITypeMap);
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
                                rateRequest_LifeCOIRate.RateCriteria.SetCriteriaFromMapping("IssueAge", MaximumEntryAge);
                                COI_Rate_Value = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest_LifeCOIRate);
                            }
                            
                            // Charge per thousand of face, for example BaseAmount 250000 with rate
                            // 12.34 gives 250 × 12.34 = 3085.00 after rounding to cents.
                            Double DeathBenefitUnits = AsHelper.ToDouble(AsHelper.Round(BaseAmount * (0.001) * COI_Rate_Value, 2));
                            // UnratedPremiumArray is rebuilt from scratch, replacing the
                            // premium-plus-fee values set earlier. Each year becomes
                            // DeathBenefitUnits times that year's trigger plus the fee, for
                            // example 3085 × 1 + 60 = 3145, or just 60 where the trigger is 0.
                            UnratedPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                            UnratedPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                            AsHelper.Resize(ref UnratedPremiumArray, AsHelper.GetMinLength(LifeCOITriggerArray, PolicyFeeArray));
                            for (int ind = 0; ind < UnratedPremiumArray.Count; ind++) { UnratedPremiumArray[ind] = DeathBenefitUnits * LifeCOITriggerArray[ind].Value + PolicyFeeArray[ind].Value; }
                            // These locals start empty or zero and are filled per product short
                            // name. Of them, only the single or joint rating table name feeds the
                            // lookup that follows.
                            Double IdealCOI_Rate_Value = DoubleZero;
                            String ProductShortName = String.Empty;
                            String CashValueTableName = String.Empty;
                            String MortalityTableName = String.Empty;
                            String ProductPrefix = String.Empty;
                            String NCPITableName = String.Empty;
                            String WLNCPIBlendedTableName = String.Empty;
                            String NonPreferredRateTableName = String.Empty;
                            String JointRatingTableName = String.Empty;
                            String SingleRatingTableName = String.Empty;
                            String RPUTableName = String.Empty;
                            String RPUNetSinglePremiumTableName = String.Empty;
                            String RPURecoveryFactorTableName = String.Empty;
                            Double BlendingRate = 0d;
                            Int32 BlendingMonths = 0;
                            Double InterestRateA = 0d;
                            Double InterestRateB = 0d;
                            Double Min_RPB_Amount = 0d;
                            Double Max_RPB_Amount = 0d;
                            Double Min_SPG_Amount = 0d;
                            Double Max_SPG_Amount = 0d;
                            Double CalcWithinAreaFactor = 0d;
                            // This test and the next one are complements, so exactly one of the
                            // two lookups sets IdealCOI_Rate_Value. Each branch reads the product
                            // short name from the policy in the same way.
                            if (BaseLivesType == ShortMedicalPaymentIndicator)
                            {
                                ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                                if (ProductShortName == "SLF_SSPPL")
                                {
                                    CashValueTableName = Convert.ToString("SLF_SSPPL_CV");
                                    MortalityTableName = Convert.ToString("SLF_SSPPL_MORT_RATE");
                                    ProductPrefix = Convert.ToString("SSPPL");
                                    NCPITableName = Convert.ToString("SLF_SSPPL_NCPI_RATE");
                                    WLNCPIBlendedTableName = Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NonPreferredRateTableName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    JointRatingTableName = Convert.ToString("SLF_SSPPL_JOINT_RATING");
                                    SingleRatingTableName = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                                    RPUTableName = Convert.ToString("SLF_SSPPL_RPU");
                                    BlendingRate = AsHelper.ToDouble(0.065);
                                    BlendingMonths = AsHelper.ToInt(4);
                                }
                                if (ProductShortName == "SLF_PAR")
                                {
                                    CashValueTableName = Convert.ToString("SLF_PAR_GCSV");
                                    MortalityTableName = Convert.ToString("SLF_PAR_MORT");
                                    ProductPrefix = Convert.ToString("SPAR");
                                    NCPITableName = Convert.ToString("SLF_PAR_NCPI");
                                    WLNCPIBlendedTableName = Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NonPreferredRateTableName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    JointRatingTableName = Convert.ToString("SLF_PAR_JOINT_RATING");
                                    SingleRatingTableName = Convert.ToString("SLF_PAR_SINGLE_RATING");
                                    RPUNetSinglePremiumTableName = Convert.ToString("SLF_PAR_RPU_NSP");
                                    RPURecoveryFactorTableName = Convert.ToString("SLF_PAR_RPU_RF");
                                    InterestRateA = AsHelper.ToDouble(0.035);
                                    InterestRateB = AsHelper.ToDouble(0.0225);
                                    BlendingRate = AsHelper.ToDouble(0.025);
                                    Min_RPB_Amount = AsHelper.ToDouble(250);
                                    Max_RPB_Amount = AsHelper.ToDouble(250);
                                    Min_SPG_Amount = AsHelper.ToDouble(1000);
                                    Max_SPG_Amount = AsHelper.ToDouble(1000);
                                    BlendingMonths = AsHelper.ToInt(0);
                                    CalcWithinAreaFactor = AsHelper.ToDouble(0.1);
                                }
                                // The single-life lookup uses the single rating table chosen by
                                // product short name; a short name matching neither block leaves
                                // SingleRatingTableName at its initial value.
                                String SingleRoleTableName = SingleRatingTableName;
                                List<Double?> RoleFlatExtraPremiumRatioOutputArray = new List<Double?>(AsHelper.ToInt(0));
                                RoleFlatExtraPremiumRatioOutputArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                                RoleFlatExtraPremiumRatioOutputArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "RolePermTableRating_ArrayKey");
                                // Takes the first element of the role permanent table rating array
                                // as a ratio and turns its excess over 1 into percentage text, for
                                // example 1.5 → 0.5 → "50".
                                Double AlphaRoleFlatExtraPremiumRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(RoleFlatExtraPremiumRatioOutputArray, 0));
                                AlphaRoleFlatExtraPremiumRatio -= DoubleOne;
                                String Person1SingleTableRating = AsHelper.ToText(AsHelper.ToInteger(AlphaRoleFlatExtraPremiumRatio * 100));
                                // The Duration criterion is 80 + 1 = 81, one year past the capped
                                // entry age.
                                Int32 Person1SingleDuration = MaximumEntryAge + MinPolicyEffectiveDuration;
                                using (RateRequest rateRequest_IdealCOI_Rate_Value = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SingleRoleTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("COIType", COIRatesCOITypeMap);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Rating", Person1SingleTableRating);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("IssueAge", MaximumEntryAge);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Duration", Person1SingleDuration);
                                     IdealCOI_Rate_Value = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest_IdealCOI_Rate_Value);
                                }
                                
                            }
                            if (BaseLivesType != ShortMedicalPaymentIndicator)
                            {
                                ProductShortName = Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
                                if (ProductShortName == "SLF_SSPPL")
                                {
                                    CashValueTableName = Convert.ToString("SLF_SSPPL_CV");
                                    MortalityTableName = Convert.ToString("SLF_SSPPL_MORT_RATE");
                                    ProductPrefix = Convert.ToString("SSPPL");
                                    NCPITableName = Convert.ToString("SLF_SSPPL_NCPI_RATE");
                                    WLNCPIBlendedTableName = Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NonPreferredRateTableName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    JointRatingTableName = Convert.ToString("SLF_SSPPL_JOINT_RATING");
                                    SingleRatingTableName = Convert.ToString("SLF_SSPPL_SINGLE_RATING");
                                    RPUTableName = Convert.ToString("SLF_SSPPL_RPU");
                                    BlendingRate = AsHelper.ToDouble(0.065);
                                    BlendingMonths = AsHelper.ToInt(4);
                                }
                                if (ProductShortName == "SLF_PAR")
                                {
                                    CashValueTableName = Convert.ToString("SLF_PAR_GCSV");
                                    MortalityTableName = Convert.ToString("SLF_PAR_MORT");
                                    ProductPrefix = Convert.ToString("SPAR");
                                    NCPITableName = Convert.ToString("SLF_PAR_NCPI");
                                    WLNCPIBlendedTableName = Convert.ToString("SLF_WL_NCPI_BLENDED");
                                    NonPreferredRateTableName = Convert.ToString("SLF_SSPPL_NPR_RATE");
                                    JointRatingTableName = Convert.ToString("SLF_PAR_JOINT_RATING");
                                    SingleRatingTableName = Convert.ToString("SLF_PAR_SINGLE_RATING");
                                    RPUNetSinglePremiumTableName = Convert.ToString("SLF_PAR_RPU_NSP");
                                    RPURecoveryFactorTableName = Convert.ToString("SLF_PAR_RPU_RF");
                                    InterestRateA = AsHelper.ToDouble(0.035);
                                    InterestRateB = AsHelper.ToDouble(0.0225);
                                    BlendingRate = AsHelper.ToDouble(0.025);
                                    Min_RPB_Amount = AsHelper.ToDouble(250);
                                    Max_RPB_Amount = AsHelper.ToDouble(250);
                                    Min_SPG_Amount = AsHelper.ToDouble(1000);
                                    Max_SPG_Amount = AsHelper.ToDouble(1000);
                                    BlendingMonths = AsHelper.ToInt(0);
                                    CalcWithinAreaFactor = AsHelper.ToDouble(0.1);
                                }
                                // The joint-life lookup uses the joint rating table and passes
                                // lives type and Age instead of Rating and IssueAge.
                                String JointRoleTableName = JointRatingTableName;
                                Double JointLifeTableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointRatingPercentKey"));
                                // The joint rating percent is converted to quarter steps for the
                                // Duration criterion, for example 0.5 / 0.25 = 2.
                                Int32 JointPersonDuration = AsHelper.ToInteger(JointLifeTableRating / 0.25);
                                using (RateRequest rateRequest_IdealCOI_Rate_Value = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(JointRoleTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                                {
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Gender", BaseGender);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Tobacco", BaseTobacco);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("COIType", COIRatesCOITypeMap);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Age", MaximumEntryAge);
                                    rateRequest_IdealCOI_Rate_Value.RateCriteria.SetCriteriaFromMapping("Duration", JointPersonDuration);
                                    IdealCOI_Rate_Value = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest_IdealCOI_Rate_Value);
                                }
                                
                            }
                            // The ideal units are the COI rate scaled by the rating lookup and
                            // rounded to cents. The amount then applies them per thousand of face,
                            // for example 100000 × 0.001 × 3.5 = 350.00.
                            Double IdealDeathBenefitUnits = AsHelper.ToDouble(AsHelper.Round(IdealCOI_Rate_Value * COI_Rate_Value, 2));
                            Double IdealDeathBenefitAmount = AsHelper.ToDouble(AsHelper.Round(BaseAmount * (0.001) * IdealDeathBenefitUnits, 2));
                            // Each year's rated premium is that amount times the year's COI
                            // trigger. Only the trigger array sets the length, and no policy fee
                            // is added here.
                            AsHelper.Resize(ref RatedPremiumArray, AsHelper.GetMinLength(LifeCOITriggerArray));
                            for (int ind = 0; ind < RatedPremiumArray.Count; ind++) { RatedPremiumArray[ind] = IdealDeathBenefitAmount * LifeCOITriggerArray[ind].Value; }
                        }
                        ExtraRateArray = new List<Double?>(AsHelper.ToInt(0));
                        ExtraRateArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                        // Base segments take their flat extra commission at the BASE_EXTRA rates.
                        ExtraRateArray = AsHelper.DeepClone(BaseRateArray);
                    }
                    // For term segments, InsuredIndex and the product code together select one of
                    // four key families: primary or secondary, term or additional term. The loaded
                    // arrays are used as stored, with no policy fee added.
                    if (SegmentProductCode == LTC_RateClass08 || SegmentProductCode == LTC_RateClass80)
                    {
                        if (InsuredIndex == 0 && SegmentProductCode == LTC_RateClass08)
                        {
                            UnratedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermUnratedPremiumArrayKey");
                            RatedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermRatedPremiumArrayKey");
                            PermFlatExtraArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermPermFlatExtraPremiumArrayKey");
                            FlatExtraForCommissionArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTermPermTempExtraPremiumArrayKey");
                        }
                        if (InsuredIndex == 0 && SegmentProductCode == LTC_RateClass80)
                        {
                            UnratedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermUnratedPremiumArrayKey");
                            RatedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermRatedPremiumArrayKey");
                            PermFlatExtraArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermPermFlatExtraPremiumArrayKey");
                            FlatExtraForCommissionArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryAdditionalTermPermTempExtraPremiumArrayKey");
                        }
                        if (InsuredIndex == 1 && SegmentProductCode == LTC_RateClass08)
                        {
                            UnratedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermUnratedPremiumArrayKey");
                            RatedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermRatedPremiumArrayKey");
                            PermFlatExtraArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermPermFlatExtraPremiumArrayKey");
                            FlatExtraForCommissionArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTermPermTempExtraPremiumArrayKey");
                        }
                        if (InsuredIndex == 1 && SegmentProductCode == LTC_RateClass80)
                        {
                            UnratedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermUnratedPremiumArrayKey");
                            RatedPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermRatedPremiumArrayKey");
                            PermFlatExtraArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermPermFlatExtraPremiumArrayKey");
                            FlatExtraForCommissionArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryAdditionalTermPermTempExtraPremiumArrayKey");
                        }
                        ExtraRateArray = new List<Double?>(AsHelper.ToInt(0));
                        ExtraRateArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                        // Term segments take their flat extra commission at the TERM_EXTRA rates.
                        ExtraRateArray = AsHelper.DeepClone(TermRateArray);
                    }
                    List<Double?> UnratedPremiumForCommissionArray = new List<Double?>(AsHelper.ToInt(0));
                    UnratedPremiumForCommissionArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    // When no frequency blend applies, these arrays serve as the commission bases
                    // unchanged.
                    UnratedPremiumForCommissionArray = AsHelper.DeepClone(UnratedPremiumArray);
                    List<Double?> RatedPremiumForCommissionArray = new List<Double?>(AsHelper.ToInt(0));
                    RatedPremiumForCommissionArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    RatedPremiumForCommissionArray = AsHelper.DeepClone(RatedPremiumArray);
                    List<Double?> FlatExtraPremiumForCommissionArray = new List<Double?>(AsHelper.ToInt(0));
                    FlatExtraPremiumForCommissionArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    // The flat extra base adds the permanent and temporary extras for each year,
                    // for example 40 + 25 = 65.
                    AsHelper.Resize(ref FlatExtraPremiumForCommissionArray, AsHelper.GetMinLength(PermFlatExtraArray, FlatExtraForCommissionArray));
                    for (int ind = 0; ind < FlatExtraPremiumForCommissionArray.Count; ind++) { FlatExtraPremiumForCommissionArray[ind] = PermFlatExtraArray[ind].Value + FlatExtraForCommissionArray[ind].Value; }
                    // When the frequency code equals PaymentRatedIndicator, each year blends a
                    // monthly figure with the annual premium P using PaymentTrigger t: t × 12 ×
                    // round(0.09 × P, 2) + (1 − t) × P. With P = 1000, t = 1 gives 12 × 90 = 1080,
                    // and t = 0 leaves 1000. Other frequency codes keep the annual figures.
                    if (PaymentFrequencyForCommissions == PaymentRatedIndicator)
                    {
                        // The Monthly arrays are shared across segments and are resized to this
                        // segment's lengths on each pass.
                        AsHelper.Resize(ref MonthlyPremiumArray, AsHelper.GetMinLength(UnratedPremiumArray));
                        for (int ind = 0; ind < MonthlyPremiumArray.Count; ind++) { MonthlyPremiumArray[ind] = AsHelper.Round(TrailingCommissionRate9 * UnratedPremiumArray[ind].Value, 2); }
                        AsHelper.Resize(ref MonthlyRatedPremiumArray, AsHelper.GetMinLength(RatedPremiumArray));
                        for (int ind = 0; ind < MonthlyRatedPremiumArray.Count; ind++) { MonthlyRatedPremiumArray[ind] = AsHelper.Round(TrailingCommissionRate9 * RatedPremiumArray[ind].Value, 2); }
                        AsHelper.Resize(ref MonthlyFlatExtraPremiumArray, AsHelper.GetMinLength(PermFlatExtraArray, FlatExtraForCommissionArray));
                        for (int ind = 0; ind < MonthlyFlatExtraPremiumArray.Count; ind++) { MonthlyFlatExtraPremiumArray[ind] = AsHelper.Round(TrailingCommissionRate9 * (PermFlatExtraArray[ind].Value + FlatExtraForCommissionArray[ind].Value), 2); }
                        AsHelper.Resize(ref UnratedPremiumForCommissionArray, AsHelper.GetMinLength(PaymentTrigger, MonthlyPremiumArray, UnratedPremiumArray));
                        for (int ind = 0; ind < UnratedPremiumForCommissionArray.Count; ind++) { UnratedPremiumForCommissionArray[ind] = PaymentTrigger[ind].Value * 12d * MonthlyPremiumArray[ind].Value + (MinPolicyEffectiveDuration - PaymentTrigger[ind].Value) * UnratedPremiumArray[ind].Value; }
                        AsHelper.Resize(ref RatedPremiumForCommissionArray, AsHelper.GetMinLength(PaymentTrigger, MonthlyRatedPremiumArray, RatedPremiumArray));
                        for (int ind = 0; ind < RatedPremiumForCommissionArray.Count; ind++) { RatedPremiumForCommissionArray[ind] = PaymentTrigger[ind].Value * 12d * MonthlyRatedPremiumArray[ind].Value + (MinPolicyEffectiveDuration - PaymentTrigger[ind].Value) * RatedPremiumArray[ind].Value; }
                        // The second term recomputes the sum of permanent and temporary extras
                        // rather than reading FlatExtraPremiumForCommissionArray, because that
                        // array is being overwritten in the same loop.
                        AsHelper.Resize(ref FlatExtraPremiumForCommissionArray, AsHelper.GetMinLength(PaymentTrigger, MonthlyFlatExtraPremiumArray, PermFlatExtraArray, FlatExtraForCommissionArray));
                        for (int ind = 0; ind < FlatExtraPremiumForCommissionArray.Count; ind++) { FlatExtraPremiumForCommissionArray[ind] = PaymentTrigger[ind].Value * 12d * MonthlyFlatExtraPremiumArray[ind].Value + (MinPolicyEffectiveDuration - PaymentTrigger[ind].Value) * (PermFlatExtraArray[ind].Value + FlatExtraForCommissionArray[ind].Value); }
                    }
                    // Commission rates come from the same table, selected by the segment's
                    // CommissionsTypeFromMap value, for durations 1 through YearsToIllustrate.
                    String CommissionType = Convert.ToString(AsHelper.ItemAtIndex(rulesResultDictionary, "CommissionsTypeFromMap"));
                    List<Double?> CoverageCommissionRate = new List<Double?>(AsHelper.ToInt(0));
                    CoverageCommissionRate.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    using (RateRequest rateRequest_CoverageCommissionRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateIDCommission, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
                    {
                        rateRequest_CoverageCommissionRate.RateCriteria.SetCriteriaFromMapping("CoverageType", CommissionType);
                         CoverageCommissionRate = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest_CoverageCommissionRate, MinPolicyEffectiveDuration, YearsToIllustrate);
                    }
                    
                    AsHelper.Resize(ref UnratedCommissionsArray, AsHelper.GetMinLength(CoverageCommissionRate, UnratedPremiumForCommissionArray));
                    // Each part is rate × premium rounded to cents for each year, for example 0.5
                    // × 1080 = 540.00. Because each part is rounded before the parts are summed,
                    // the sum can differ by a cent from rounding the total.
                    for (int ind = 0; ind < UnratedCommissionsArray.Count; ind++) { UnratedCommissionsArray[ind] = AsHelper.Round(CoverageCommissionRate[ind].Value * UnratedPremiumForCommissionArray[ind].Value, 2); }
                    AsHelper.Resize(ref RatedCommissionsArray, AsHelper.GetMinLength(CoverageCommissionRate, RatedPremiumForCommissionArray));
                    for (int ind = 0; ind < RatedCommissionsArray.Count; ind++) { RatedCommissionsArray[ind] = AsHelper.Round(CoverageCommissionRate[ind].Value * RatedPremiumForCommissionArray[ind].Value, 2); }
                    // Flat extras use ExtraRateArray, the BASE_EXTRA or TERM_EXTRA copy, rather
                    // than the coverage commission rates.
                    AsHelper.Resize(ref FlatExtraCommissionsArray, AsHelper.GetMinLength(ExtraRateArray, FlatExtraPremiumForCommissionArray));
                    for (int ind = 0; ind < FlatExtraCommissionsArray.Count; ind++) { FlatExtraCommissionsArray[ind] = AsHelper.Round(ExtraRateArray[ind].Value * FlatExtraPremiumForCommissionArray[ind].Value, 2); }
                    // The segment total is the plain sum of the three rounded parts, for example
                    // 540 + 60 + 32.50 = 632.50. CommissionsTotalArray is shared, so this replaces
                    // the previous segment's total.
                    AsHelper.Resize(ref CommissionsTotalArray, AsHelper.GetMinLength(UnratedCommissionsArray, RatedCommissionsArray, FlatExtraCommissionsArray));
                    for (int ind = 0; ind < CommissionsTotalArray.Count; ind++) { CommissionsTotalArray[ind] = UnratedCommissionsArray[ind].Value + RatedCommissionsArray[ind].Value + FlatExtraCommissionsArray[ind].Value; }
                }
                // On the benefit path the product code selects one premium array key. For
                // COI_RateClass34, GIB_RateClass76 and COI_RateClass22 the key also depends on
                // InsuredIndex being 0 or 1, while GIB_RateClass75, GIB_RateClass78 and
                // GIB_RateClass77 each use one policy-level key. Any other code leaves the array
                // empty.
                if (SegmentProductCode != COI_StandardRateClass && SegmentProductCode != LTC_RateClass08 && SegmentProductCode != LTC_RateClass80)
                {
                    List<Double?> TempPermBenefitPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                    TempPermBenefitPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    if (SegmentProductCode == COI_RateClass34)
                    {
                        if (InsuredIndex == 0)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalADBPremiumArrayKey");
                        }
                        if (InsuredIndex == 1)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalADBPremiumArrayKey");
                        }
                    }
                    if (SegmentProductCode == GIB_RateClass76)
                    {
                        if (InsuredIndex == 0)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalTDBPremiumArrayKey");
                        }
                        if (InsuredIndex == 1)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalTDBPremiumArrayKey");
                        }
                    }
                    if (SegmentProductCode == COI_RateClass22)
                    {
                        if (InsuredIndex == 0)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PrimaryTotalCTBPremiumArrayKey");
                        }
                        if (InsuredIndex == 1)
                        {
                            TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "SecondaryTotalCTBPremiumArrayKey");
                        }
                    }
                    if (SegmentProductCode == GIB_RateClass75)
                    {
                        TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalGIBPremiumArrayKey");
                    }
                    if (SegmentProductCode == GIB_RateClass78)
                    {
                        TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalBVPBPremiumArrayKey");
                    }
                    if (SegmentProductCode == GIB_RateClass77)
                    {
                        TempPermBenefitPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "TotalOWBPremiumArrayKey");
                    }
                    List<Double?> TempCoveragePermFlatExtraPremiumArray = new List<Double?>(AsHelper.ToInt(0));
                    TempCoveragePermFlatExtraPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
                    // When no frequency blend applies, this array is the commission base
                    // unchanged.
                    TempCoveragePermFlatExtraPremiumArray = AsHelper.DeepClone(TempPermBenefitPremiumArray);
                    // Applies the same trigger blend as the base/term path, using the 0.09 factor,
                    // to the single benefit premium array.
                    if (PaymentFrequencyForCommissions == PaymentRatedIndicator)
                    {
                        AsHelper.Resize(ref MonthlyPremiumArray, AsHelper.GetMinLength(TempPermBenefitPremiumArray));
                        for (int ind = 0; ind < MonthlyPremiumArray.Count; ind++) { MonthlyPremiumArray[ind] = AsHelper.Round(TrailingCommissionRate9 * TempPermBenefitPremiumArray[ind].Value, 2); }
                        AsHelper.Resize(ref TempCoveragePermFlatExtraPremiumArray, AsHelper.GetMinLength(PaymentTrigger, MonthlyPremiumArray, TempPermBenefitPremiumArray));
                        for (int ind = 0; ind < TempCoveragePermFlatExtraPremiumArray.Count; ind++) { TempCoveragePermFlatExtraPremiumArray[ind] = PaymentTrigger[ind].Value * 12d * MonthlyPremiumArray[ind].Value + (MinPolicyEffectiveDuration - PaymentTrigger[ind].Value) * TempPermBenefitPremiumArray[ind].Value; }
                    }
                    // Benefit commission is the BENEFIT rate × premium for each year, rounded to
                    // cents, for example 0.1 × 450 = 45.00. It overwrites the shared segment
                    // total.
                    AsHelper.Resize(ref CommissionsTotalArray, AsHelper.GetMinLength(BenefitBaseRateArray, TempCoveragePermFlatExtraPremiumArray));
                    for (int ind = 0; ind < CommissionsTotalArray.Count; ind++) { CommissionsTotalArray[ind] = AsHelper.Round(BenefitBaseRateArray[ind].Value * TempCoveragePermFlatExtraPremiumArray[ind].Value, 2); }
                }
                // Base segments add into BaseCommissionArray starting from its zero fill, so
                // several base segments are summed year by year.
                if (SegmentProductCode == COI_StandardRateClass)
                {
                    AsHelper.Resize(ref BaseCommissionArray, AsHelper.GetMinLength(BaseCommissionArray, CommissionsTotalArray));
                    for (int ind = 0; ind < BaseCommissionArray.Count; ind++) { BaseCommissionArray[ind] = BaseCommissionArray[ind].Value + CommissionsTotalArray[ind].Value; }
                }
                // Every other segment, term and benefit alike, adds into BenefitCommissionArray,
                // but only when its total has entries.
                if (SegmentProductCode != COI_StandardRateClass && CommissionsTotalArray.Count > 0)
                {
                    AsHelper.Resize(ref BenefitCommissionArray, AsHelper.GetMinLength(BenefitCommissionArray, CommissionsTotalArray));
                    // Trimmed to the shortest length seen, as at 549. An empty segment total
                    // is skipped, so it leaves this array as it was.
                    for (int ind = 0; ind < BenefitCommissionArray.Count; ind++) { BenefitCommissionArray[ind] = BenefitCommissionArray[ind].Value + CommissionsTotalArray[ind].Value; }
                }
            }
            // Plus-payment commission is computed once for the whole policy after the loop, from
            // the PLUS_PREM rates in the same table.
            RateCoverageTypeClass = Convert.ToString("PLUS_PREM");
            List<Double?> PlusPaymentRatesArray = new List<Double?>(AsHelper.ToInt(0));
            PlusPaymentRatesArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            using (RateRequest rateRequest_PlusPaymentRatesArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(rateIDCommission, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
            {
                rateRequest_PlusPaymentRatesArray.RateCriteria.SetCriteriaFromMapping("CoverageType", RateCoverageTypeClass);
                 PlusPaymentRatesArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateRequest_PlusPaymentRatesArray, MinPolicyEffectiveDuration, YearsToIllustrate);
            }
            
            List<Double?> PlusPremiumArray = new List<Double?>(AsHelper.ToInt(0));
            PlusPremiumArray.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            // PlusPaymentArrayKey holds the plus payment for each year. When the frequency code
            // differs from PaymentRatedIndicator, this array is the commission base unchanged.
            PlusPremiumArray = (List<Double?>)AsHelper.ItemAtIndex(PremiumsDataCollection, "PlusPaymentArrayKey");
            List<Double?> PlusPremium = new List<Double?>(AsHelper.ToInt(0));
            PlusPremium.AddRange(Enumerable.Repeat((Double?)0d, AsHelper.ToInt(0)));
            PlusPremium = AsHelper.DeepClone(PlusPremiumArray);
            // With the matching frequency code, each plus payment is multiplied by 12, for example
            // 100 becomes 1200. This step has no 0.09 factor and no trigger blend.
            if (PaymentFrequencyForCommissions == PaymentRatedIndicator)
            {
                AsHelper.Resize(ref PlusPremium, AsHelper.GetMinLength(PlusPremiumArray));
                for (int ind = 0; ind < PlusPremium.Count; ind++) { PlusPremium[ind] = 12d * PlusPremiumArray[ind].Value; }
            }
            // Each year's plus commission is trigger × rate × payment rounded to cents, for
            // example 1 × 0.03 × 1200 = 36.00. A trigger of 0 gives zero for that year.
            AsHelper.Resize(ref PlusPaymentCommissionsTotalArray, AsHelper.GetMinLength(PaymentTrigger, PlusPaymentRatesArray, PlusPremium));
            for (int ind = 0; ind < PlusPaymentCommissionsTotalArray.Count; ind++) { PlusPaymentCommissionsTotalArray[ind] = AsHelper.Round(PaymentTrigger[ind].Value * PlusPaymentRatesArray[ind].Value * PlusPremium[ind].Value, 2); }
            // The total for each year is base plus benefit plus plus-payment commission, for
            // example 632.50 + 45 + 36 = 713.50.
            AsHelper.Resize(ref TotalCommissionArray, AsHelper.GetMinLength(BaseCommissionArray, BenefitCommissionArray, PlusPaymentCommissionsTotalArray));
            for (int ind = 0; ind < TotalCommissionArray.Count; ind++) { TotalCommissionArray[ind] = BaseCommissionArray[ind].Value + BenefitCommissionArray[ind].Value + PlusPaymentCommissionsTotalArray[ind].Value; }
            // A rate of zero or less leaves compensation equal to total commission in every year.
            // A positive rate changes only the first year.
            Double CommissionOverrideRate = AsHelper.ToDouble((AsHelper.ItemAtIndex(DividendsInputDataCollection, "CommissionOverrideRateKey")));
            TotalPolicyCompensationArray = AsHelper.DeepClone(TotalCommissionArray);
            if (CommissionOverrideRate > DoubleZero)
            {
                Double CommissionsInYear1 = AsHelper.ToDouble((AsHelper.ItemAtIndex(TotalCommissionArray, 0)));
                // For example, a first-year total of 713.50 with an override rate of 0.1 gives
                // round(713.50 × 1.1, 2) = 784.85. Assigning index 0 requires the compensation
                // list to have at least one element.
                CommissionsInYear1 = AsHelper.ToDouble(AsHelper.Round(CommissionsInYear1 * (DoubleOne + CommissionOverrideRate), 2));
                TotalPolicyCompensationArray[0] = CommissionsInYear1;
            }
            // The five result arrays are stored under these keys in PremiumsDataCollection, where
            // callers read them from the returned dictionary.
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BaseCommissionArrayKey", BaseCommissionArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "BenefitCommissionArrayKey", BenefitCommissionArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "PlusPremiumCommissionArrayKey", PlusPaymentCommissionsTotalArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalCommissionArrayKey", TotalCommissionArray);
            AsHelper.CollectionSetValue(PremiumsDataCollection, "TotalPolicyCompensationArrayKey", TotalPolicyCompensationArray);
            // Returns the same instance that was passed in, so the caller's dictionary already
            // holds the results.
            return PremiumsDataCollection;
        }
    }
}
