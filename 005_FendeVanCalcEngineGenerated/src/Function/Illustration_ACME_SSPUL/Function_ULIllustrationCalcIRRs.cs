/*
 * Builds a yearly death benefit IRR array for an illustration from projection arrays that earlier
 * steps have already stored in a shared output dictionary. Execute reads a last-illustrated-year
 * key and five yearly arrays from OutputArraysCollection. Any array holding more entries than that
 * key is replaced by the result of AsHelper.DeepClone and then passed through AsHelper.RemoveItems
 * with the key as the single index. Fund value deposits minus pre-tax withdrawals minus requested
 * pre-tax loans give a kept-fund series, which goes to Function_ULIllustrationCalcIRR.Execute
 * together with the death benefit series. The array filled by that call is written back under
 * YearlyDeathBenefitIRRArrayKey, so every key this method reads must be populated before it runs.
 */
using FendeVan.CalcEngine.Generated;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    /// <summary>
    /// Keeps no per-call state of its own; the only member besides Execute is the shared helper
    /// below, and all inputs and outputs travel through the dictionary argument.
    /// </summary>
    public static class Function_ULIllustrationCalcIRRs
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call to Execute. A failure to resolve IAsHelper therefore shows up as a
        /// TypeInitializationException on first access to this class, not as an exception thrown
        /// from inside Execute.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Mutates OutputArraysCollection in place and returns that same instance. It needs entries
        /// under LastIllustratedYearKey, YearlyPlannedDepositsArrayKey,
        /// YearlyPreTaxWithdrawalsArrayKey, YearlyRequestedPreTaxLoansArrayKey,
        /// YearlyFundValueDepositsArrayKey and YearlyPolicyDeathBenefitArrayKey. The list entries
        /// must be List&lt;double?&gt;, because any other runtime type makes the casts below throw
        /// InvalidCastException. illusCtx is not read here; it is only forwarded to the IRR
        /// function.
        /// </summary>
        public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> OutputArraysCollection)
        {
            // Product and option codes are held as string locals and receive their literal values
            // further down.
            string DepositType_SinglePremium = string.Empty;
            string DepositType_Planned = string.Empty;
            string DepositMode_LumpSum = string.Empty;
            string DepositMode_Initial = string.Empty;
            string DepositMode_Annual = string.Empty;
            string DepositMode_Modal = string.Empty;
            string InitialPremiumPayer_Owner = string.Empty;
            string InitialPremiumPayer_RemitterCompany = string.Empty;
            string GOption_T10 = string.Empty;
            string GOption_T10RPB = string.Empty;
            string GOption_T15 = string.Empty;
            string GOption_T20 = string.Empty;
            string GOption_T30 = string.Empty;
            string FundType_Long = string.Empty;
            string FundType_Short = string.Empty;
            string FundType_Cash = string.Empty;
            string ILP_VUL = string.Empty;
            string ILP_ULIP = string.Empty;
            string UnitOfIssue_Policy = string.Empty;
            string UnitOfIssue_Insured_Individual = string.Empty;
            string UnitOfIssue_Insured_NonLife = string.Empty;
            string UnitOfIssue_Coverage = string.Empty;
            string Gender_Unisex = string.Empty;
            string Gender_Male = string.Empty;
            string Gender_Female = string.Empty;
            string UWClass_PreferredPlus = string.Empty;
            string UWClass_Preferred = string.Empty;
            string UWClass_Select = string.Empty;
            string UWClass_NonSmoker = string.Empty;
            string UWClass_RiskMoneyReplacement = string.Empty;
            string UWClass_Smoker = string.Empty;
            string UWClass_Satellite = string.Empty;
            string UWClass_SatelliteII = string.Empty;
            string TobaccoUse_None = string.Empty;
            string TobaccoUse_NonSmoker = string.Empty;
            string TobaccoUse_Smoker = string.Empty;
            string ConsiderationModes_Single = string.Empty;
            string ConsiderationModes_Monthly = string.Empty;
            string InsuredType_Regular = string.Empty;
            string CoverageType_All = string.Empty;
            string IllustrationReg_Normal = string.Empty;
            string IllustrationReg_HypotheticalGross = string.Empty;
            string CoiDeathBenefit_Enhanced = string.Empty;
            string CoiDeathBenefit_E = string.Empty;
            string CoiDeathBenefit_S = string.Empty;
            string CoiDeathBenefit_B = string.Empty;
            string CoiDeathBenefit_N = string.Empty;
            string Supplementary_DefaultGrossPremiumForGaranteedCost = string.Empty;
            string Supplementary_DefaultGrossPremiumForNonGaranteedCost = string.Empty;
            string RiderCode_LivingBenefit_TermInsuranceOnTheSpouse = string.Empty;
            string RiderCode_LivingBenefit_AccidentBenefitDouble = string.Empty;
            string RiderCode_OtherBenefit_WaiverOfSpecifiedPremiumForMajorMedicalBenefit = string.Empty;
            string RiderCode_OtherBenefit_TotalOrPermanentDisability = string.Empty;
            string RiderCode_OtherBenefit_DeferredAnnuityOfTheAnnuitant = string.Empty;
            string RiderCode_OtherBenefit_IncreasingLifeInsurance = string.Empty;
            string RiderCode_OtherBenefit_EarlyBonus = string.Empty;
            string RiderCode_OtherBenefit_WellLivingBenefit = string.Empty;
            string RiderCode_OtherBenefit_ContractPortfolioCompression = string.Empty;
            string RiderCode_OtherBenefit_FlexibleAccumulationRider = string.Empty;
            string RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForRiders = string.Empty;
            string RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForHealthCare = string.Empty;
            string RiderCode_OtherBenefit_HealthcareBenefits = string.Empty;
            string RiderCode_OtherBenefit_AcceleratedOutpatientBenefit = string.Empty;
            string RiderCode_OtherBenefit_MultiPayAccident = string.Empty;
            string RiderCode_OtherBenefit_MultiPayCritical = string.Empty;
            string RiderCode_OtherBenefit_AccidentBenefit = string.Empty;
            string RiderCode_OtherBenefit_WaiverOfMonthlyPremium = string.Empty;
            string RiderCode_OtherBenefit_VitalCriticalIllnessBenefit = string.Empty;
            string RiderCode_OtherBenefit_VitalCriticalIllnessBenefitII = string.Empty;
            string RiderCode_OtherBenefit_AcceleratedDeathBenefitForTerminalIllness = string.Empty;
            string RiderCode_OtherBenefit_VitalCancerBenefit = string.Empty;
            string RiderCode_OtherBenefit_VitalCancerBenefitII = string.Empty;
            string RiderCode_OtherBenefit_VitalHeartAttackBenefit = string.Empty;
            string RiderCode_OtherBenefit_VitalHeartAttackBenefitII = string.Empty;
            string RiderCode_OtherBenefit_VitalStrokeBenefit = string.Empty;
            string RiderCode_OtherBenefit_VitalStrokeBenefitII = string.Empty;
            string RiderCode_OtherBenefit_HospitalCaregiverBenefit = string.Empty;
            string RiderCode_OtherBenefit_DeminishingTermInsurance = string.Empty;
            string RiderCode_OtherBenefit_Acceleration35 = string.Empty;
            string RiderCode_OtherBenefit_ImmediateCashAndSPWP = string.Empty;
            string RiderCode_OtherBenefit_LifeCashPlus = string.Empty;
            string RiderCode_OtherBenefit_DeferredAnnuityCharacteristicsOfTheInsured = string.Empty;
            string CoverageProductCode_NonLifeProduct = string.Empty;
            string CoverageProductCode_AmountNonTaxableAccidentalDeathBenefit = string.Empty;
            string InsuredStatus_Alive = string.Empty;
            string InsuredStatus_Deceased = string.Empty;
            // Start-up values for the yearly arrays. Each of these references is replaced later,
            // either by a list fetched from the dictionary or by AsHelper.Resize or the IRR call
            // through ref.
            List<double?> YearlyPlannedDepositsArray = new List<double?>();
            List<double?> YearlyPreTaxWithdrawalsArray = new List<double?>();
            List<double?> YearlyRequestedPreTaxLoansArray = new List<double?>();
            List<double?> YearlyFundValueDepositsArray = new List<double?>();
            List<double?> YearlyKeptFundArray = new List<double?>();
            List<double?> YearlyPolicyDeathBenefitArray = new List<double?>();
            int ProjectionPeriod = 0;
            List<double?> YearlyDeathBenefitIRRArray = new List<double?>();
            double DeathBenefitIRR = 0;
            // System.Convert.ToString on a string returns the same text, so each code keeps its
            // literal form, leading zeros included. For example, "01" stays "01", so these codes
            // compare as text and not as numbers.
            DepositType_SinglePremium = System.Convert.ToString("01");
            DepositType_Planned = System.Convert.ToString("02");
            DepositMode_LumpSum = System.Convert.ToString("01");
            DepositMode_Initial = System.Convert.ToString("02");
            DepositMode_Annual = System.Convert.ToString("01");
            DepositMode_Modal = System.Convert.ToString("03");
            InitialPremiumPayer_Owner = System.Convert.ToString("01");
            InitialPremiumPayer_RemitterCompany = System.Convert.ToString("12");
            GOption_T10 = System.Convert.ToString("T10");
            GOption_T10RPB = System.Convert.ToString("T10RPB");
            GOption_T15 = System.Convert.ToString("T15");
            GOption_T20 = System.Convert.ToString("T20");
            GOption_T30 = System.Convert.ToString("T30");
            FundType_Long = System.Convert.ToString("01");
            FundType_Short = System.Convert.ToString("02");
            FundType_Cash = System.Convert.ToString("03");
            ILP_VUL = System.Convert.ToString("01");
            ILP_ULIP = System.Convert.ToString("03");
            UnitOfIssue_Policy = System.Convert.ToString("02");
            UnitOfIssue_Insured_Individual = System.Convert.ToString("04");
            UnitOfIssue_Insured_NonLife = System.Convert.ToString("37");
            UnitOfIssue_Coverage = System.Convert.ToString("01");
            Gender_Unisex = System.Convert.ToString("35");
            Gender_Male = System.Convert.ToString("20");
            Gender_Female = System.Convert.ToString("07");
            UWClass_PreferredPlus = System.Convert.ToString("00");
            UWClass_Preferred = System.Convert.ToString("01");
            UWClass_Select = System.Convert.ToString("02");
            UWClass_NonSmoker = System.Convert.ToString("01");
            UWClass_RiskMoneyReplacement = System.Convert.ToString("02");
            UWClass_Smoker = System.Convert.ToString("00");
            UWClass_Satellite = System.Convert.ToString("11");
            UWClass_SatelliteII = System.Convert.ToString("10");
            TobaccoUse_None = System.Convert.ToString("79");
            TobaccoUse_NonSmoker = System.Convert.ToString("01");
            TobaccoUse_Smoker = System.Convert.ToString("04");
            ConsiderationModes_Single = System.Convert.ToString("71");
            ConsiderationModes_Monthly = System.Convert.ToString("34");
            InsuredType_Regular = System.Convert.ToString("01");
            CoverageType_All = System.Convert.ToString("02");
            IllustrationReg_Normal = System.Convert.ToString("03");
            IllustrationReg_HypotheticalGross = System.Convert.ToString("04");
            CoiDeathBenefit_Enhanced = System.Convert.ToString("01");
            CoiDeathBenefit_E = System.Convert.ToString("02");
            CoiDeathBenefit_S = System.Convert.ToString("34");
            CoiDeathBenefit_B = System.Convert.ToString("300");
            CoiDeathBenefit_N = System.Convert.ToString("341");
            Supplementary_DefaultGrossPremiumForGaranteedCost = System.Convert.ToString("301");
            Supplementary_DefaultGrossPremiumForNonGaranteedCost = System.Convert.ToString("340");
            RiderCode_LivingBenefit_TermInsuranceOnTheSpouse = System.Convert.ToString("701");
            RiderCode_LivingBenefit_AccidentBenefitDouble = System.Convert.ToString("700");
            RiderCode_OtherBenefit_WaiverOfSpecifiedPremiumForMajorMedicalBenefit = System.Convert.ToString("3401");
            RiderCode_OtherBenefit_TotalOrPermanentDisability = System.Convert.ToString("3402");
            RiderCode_OtherBenefit_DeferredAnnuityOfTheAnnuitant = System.Convert.ToString("3403");
            RiderCode_OtherBenefit_IncreasingLifeInsurance = System.Convert.ToString("131");
            RiderCode_OtherBenefit_EarlyBonus = System.Convert.ToString("137");
            RiderCode_OtherBenefit_WellLivingBenefit = System.Convert.ToString("520");
            RiderCode_OtherBenefit_ContractPortfolioCompression = System.Convert.ToString("530");
            RiderCode_OtherBenefit_FlexibleAccumulationRider = System.Convert.ToString("700");
            RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForRiders = System.Convert.ToString("701");
            RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForHealthCare = System.Convert.ToString("01");
            RiderCode_OtherBenefit_HealthcareBenefits = System.Convert.ToString("02");
            RiderCode_OtherBenefit_AcceleratedOutpatientBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_MultiPayAccident = System.Convert.ToString("02");
            RiderCode_OtherBenefit_MultiPayCritical = System.Convert.ToString("03");
            RiderCode_OtherBenefit_AccidentBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_WaiverOfMonthlyPremium = System.Convert.ToString("02");
            RiderCode_OtherBenefit_VitalCriticalIllnessBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_VitalCriticalIllnessBenefitII = System.Convert.ToString("02");
            RiderCode_OtherBenefit_AcceleratedDeathBenefitForTerminalIllness = System.Convert.ToString("03");
            RiderCode_OtherBenefit_VitalCancerBenefit = System.Convert.ToString("04");
            RiderCode_OtherBenefit_VitalCancerBenefitII = System.Convert.ToString("05");
            RiderCode_OtherBenefit_VitalHeartAttackBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_VitalHeartAttackBenefitII = System.Convert.ToString("02");
            RiderCode_OtherBenefit_VitalStrokeBenefit = System.Convert.ToString("03");
            RiderCode_OtherBenefit_VitalStrokeBenefitII = System.Convert.ToString("04");
            RiderCode_OtherBenefit_HospitalCaregiverBenefit = System.Convert.ToString("22");
            RiderCode_OtherBenefit_DeminishingTermInsurance = System.Convert.ToString("34");
            RiderCode_OtherBenefit_Acceleration35 = System.Convert.ToString("75");
            RiderCode_OtherBenefit_ImmediateCashAndSPWP = System.Convert.ToString("76");
            RiderCode_OtherBenefit_LifeCashPlus = System.Convert.ToString("77");
            RiderCode_OtherBenefit_DeferredAnnuityCharacteristicsOfTheInsured = System.Convert.ToString("78");
            CoverageProductCode_NonLifeProduct = System.Convert.ToString("08");
            CoverageProductCode_AmountNonTaxableAccidentalDeathBenefit = System.Convert.ToString("80");
            InsuredStatus_Alive = System.Convert.ToString("01");
            InsuredStatus_Deceased = System.Convert.ToString("02");
            // The period values are produced by AsHelper.ToInt over literal numbers. The two
            // period locals declared on the next lines belong to this method only.
            ProjectionPeriod = AsHelper.ToInt(3);
            int ProjectionDiscountPeriod = AsHelper.ToInt(1);
            int ProjectionPremiumRatePeriod = AsHelper.ToInt(2);
            // The dictionary stores values as object, so the key is converted with AsHelper.ToInt.
            // This single integer is the cap checked against every fetched array and is also the
            // Month value passed to the IRR function.
            int LastIllustratedYearKey = AsHelper.ToInt(AsHelper.ItemAtIndex(OutputArraysCollection, "LastIllustratedYearKey"));
            DepositType_SinglePremium = System.Convert.ToString("01");
            DepositType_Planned = System.Convert.ToString("02");
            DepositMode_LumpSum = System.Convert.ToString("01");
            DepositMode_Initial = System.Convert.ToString("02");
            DepositMode_Annual = System.Convert.ToString("01");
            DepositMode_Modal = System.Convert.ToString("03");
            InitialPremiumPayer_Owner = System.Convert.ToString("01");
            InitialPremiumPayer_RemitterCompany = System.Convert.ToString("12");
            GOption_T10 = System.Convert.ToString("T10");
            GOption_T10RPB = System.Convert.ToString("T10RPB");
            GOption_T15 = System.Convert.ToString("T15");
            GOption_T20 = System.Convert.ToString("T20");
            GOption_T30 = System.Convert.ToString("T30");
            FundType_Long = System.Convert.ToString("01");
            FundType_Short = System.Convert.ToString("02");
            FundType_Cash = System.Convert.ToString("03");
            ILP_VUL = System.Convert.ToString("01");
            ILP_ULIP = System.Convert.ToString("03");
            UnitOfIssue_Policy = System.Convert.ToString("02");
            UnitOfIssue_Insured_Individual = System.Convert.ToString("04");
            UnitOfIssue_Insured_NonLife = System.Convert.ToString("37");
            UnitOfIssue_Coverage = System.Convert.ToString("01");
            Gender_Unisex = System.Convert.ToString("35");
            Gender_Male = System.Convert.ToString("20");
            Gender_Female = System.Convert.ToString("07");
            UWClass_PreferredPlus = System.Convert.ToString("00");
            UWClass_Preferred = System.Convert.ToString("01");
            UWClass_Select = System.Convert.ToString("02");
            UWClass_NonSmoker = System.Convert.ToString("01");
            UWClass_RiskMoneyReplacement = System.Convert.ToString("02");
            UWClass_Smoker = System.Convert.ToString("00");
            UWClass_Satellite = System.Convert.ToString("11");
            UWClass_SatelliteII = System.Convert.ToString("10");
            TobaccoUse_None = System.Convert.ToString("79");
            TobaccoUse_NonSmoker = System.Convert.ToString("01");
            TobaccoUse_Smoker = System.Convert.ToString("04");
            ConsiderationModes_Single = System.Convert.ToString("71");
            ConsiderationModes_Monthly = System.Convert.ToString("34");
            InsuredType_Regular = System.Convert.ToString("01");
            CoverageType_All = System.Convert.ToString("02");
            IllustrationReg_Normal = System.Convert.ToString("03");
            IllustrationReg_HypotheticalGross = System.Convert.ToString("04");
            CoiDeathBenefit_Enhanced = System.Convert.ToString("01");
            CoiDeathBenefit_E = System.Convert.ToString("02");
            CoiDeathBenefit_S = System.Convert.ToString("34");
            CoiDeathBenefit_B = System.Convert.ToString("300");
            CoiDeathBenefit_N = System.Convert.ToString("341");
            Supplementary_DefaultGrossPremiumForGaranteedCost = System.Convert.ToString("301");
            Supplementary_DefaultGrossPremiumForNonGaranteedCost = System.Convert.ToString("340");
            RiderCode_LivingBenefit_TermInsuranceOnTheSpouse = System.Convert.ToString("701");
            RiderCode_LivingBenefit_AccidentBenefitDouble = System.Convert.ToString("700");
            RiderCode_OtherBenefit_WaiverOfSpecifiedPremiumForMajorMedicalBenefit = System.Convert.ToString("3401");
            RiderCode_OtherBenefit_TotalOrPermanentDisability = System.Convert.ToString("3402");
            RiderCode_OtherBenefit_DeferredAnnuityOfTheAnnuitant = System.Convert.ToString("3403");
            RiderCode_OtherBenefit_IncreasingLifeInsurance = System.Convert.ToString("131");
            RiderCode_OtherBenefit_EarlyBonus = System.Convert.ToString("137");
            RiderCode_OtherBenefit_WellLivingBenefit = System.Convert.ToString("520");
            RiderCode_OtherBenefit_ContractPortfolioCompression = System.Convert.ToString("530");
            RiderCode_OtherBenefit_FlexibleAccumulationRider = System.Convert.ToString("700");
            RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForRiders = System.Convert.ToString("701");
            RiderCode_OtherBenefit_WaiverOfTheAdjustedMonthlyPremiumForHealthCare = System.Convert.ToString("01");
            RiderCode_OtherBenefit_HealthcareBenefits = System.Convert.ToString("02");
            RiderCode_OtherBenefit_AcceleratedOutpatientBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_MultiPayAccident = System.Convert.ToString("02");
            RiderCode_OtherBenefit_MultiPayCritical = System.Convert.ToString("03");
            RiderCode_OtherBenefit_AccidentBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_WaiverOfMonthlyPremium = System.Convert.ToString("02");
            RiderCode_OtherBenefit_VitalCriticalIllnessBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_VitalCriticalIllnessBenefitII = System.Convert.ToString("02");
            RiderCode_OtherBenefit_AcceleratedDeathBenefitForTerminalIllness = System.Convert.ToString("03");
            RiderCode_OtherBenefit_VitalCancerBenefit = System.Convert.ToString("04");
            RiderCode_OtherBenefit_VitalCancerBenefitII = System.Convert.ToString("05");
            RiderCode_OtherBenefit_VitalHeartAttackBenefit = System.Convert.ToString("01");
            RiderCode_OtherBenefit_VitalHeartAttackBenefitII = System.Convert.ToString("02");
            RiderCode_OtherBenefit_VitalStrokeBenefit = System.Convert.ToString("03");
            RiderCode_OtherBenefit_VitalStrokeBenefitII = System.Convert.ToString("04");
            RiderCode_OtherBenefit_HospitalCaregiverBenefit = System.Convert.ToString("22");
            RiderCode_OtherBenefit_DeminishingTermInsurance = System.Convert.ToString("34");
            RiderCode_OtherBenefit_Acceleration35 = System.Convert.ToString("75");
            RiderCode_OtherBenefit_ImmediateCashAndSPWP = System.Convert.ToString("76");
            RiderCode_OtherBenefit_LifeCashPlus = System.Convert.ToString("77");
            RiderCode_OtherBenefit_DeferredAnnuityCharacteristicsOfTheInsured = System.Convert.ToString("78");
            CoverageProductCode_NonLifeProduct = System.Convert.ToString("08");
            CoverageProductCode_AmountNonTaxableAccidentalDeathBenefit = System.Convert.ToString("80");
            InsuredStatus_Alive = System.Convert.ToString("01");
            InsuredStatus_Deceased = System.Convert.ToString("02");
            ProjectionPeriod = AsHelper.ToInt(3);
            ProjectionDiscountPeriod = AsHelper.ToInt(1);
            ProjectionPremiumRatePeriod = AsHelper.ToInt(2);
            // The newly built list is replaced two statements later by the list stored under
            // YearlyPlannedDepositsArrayKey, so later code sees the stored list. A null entry
            // would pass the cast and then fail at .Count with a NullReferenceException.
            YearlyPlannedDepositsArray = new List<double?>(AsHelper.ToInt(0));
            YearlyPlannedDepositsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            YearlyPlannedDepositsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPlannedDepositsArrayKey");
            int YearlyPlannedDepositsArrayCountUncapped = 0;
            // The count is taken from the list exactly as it was stored, before any removal is
            // applied.
            YearlyPlannedDepositsArrayCountUncapped = YearlyPlannedDepositsArray.Count;
            // The branch runs only when Count is strictly greater than the key, which is the case
            // where index LastIllustratedYearKey exists in the list. For example, with Count 12
            // and key 10 the branch runs; with Count 10 and key 10, or Count 8, the list is used
            // as fetched.
            if (YearlyPlannedDepositsArrayCountUncapped > LastIllustratedYearKey)
            {
                // The local is repointed to whatever DeepClone returns before RemoveItems runs, so
                // the removal acts on that returned list and later lines use it. The index list
                // passed to RemoveItems holds the single value LastIllustratedYearKey.
                YearlyPlannedDepositsArray = AsHelper.DeepClone(YearlyPlannedDepositsArray);
                AsHelper.RemoveItems(YearlyPlannedDepositsArray, new List<int> { LastIllustratedYearKey });
            }
            // Pre-tax withdrawals are fetched the same way. They are the first amount subtracted
            // from deposits in the kept-fund loop, so every entry up to the kept-fund length must
            // be non-null.
            YearlyPreTaxWithdrawalsArray = new List<double?>(AsHelper.ToInt(0));
            YearlyPreTaxWithdrawalsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            YearlyPreTaxWithdrawalsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPreTaxWithdrawalsArrayKey");
            int YearlyPreTaxWithdrawalsArrayCountUncapped = 0;
            YearlyPreTaxWithdrawalsArrayCountUncapped = YearlyPreTaxWithdrawalsArray.Count;
            // Withdrawals are capped independently with the same key, so arrays of different
            // stored lengths can come out of their caps with different lengths.
            if (YearlyPreTaxWithdrawalsArrayCountUncapped > LastIllustratedYearKey)
            {
                YearlyPreTaxWithdrawalsArray = AsHelper.DeepClone(YearlyPreTaxWithdrawalsArray);
                AsHelper.RemoveItems(YearlyPreTaxWithdrawalsArray, new List<int> { LastIllustratedYearKey });
            }
            // Requested pre-tax loans are fetched the same way and form the second amount
            // subtracted in the kept-fund loop.
            YearlyRequestedPreTaxLoansArray = new List<double?>(AsHelper.ToInt(0));
            YearlyRequestedPreTaxLoansArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            YearlyRequestedPreTaxLoansArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyRequestedPreTaxLoansArrayKey");
            int YearlyRequestedPreTaxLoansArrayCountUncapped = 0;
            YearlyRequestedPreTaxLoansArrayCountUncapped = YearlyRequestedPreTaxLoansArray.Count;
            // Loans are capped by the same strict Count-greater-than-key test used for the other
            // arrays.
            if (YearlyRequestedPreTaxLoansArrayCountUncapped > LastIllustratedYearKey)
            {
                YearlyRequestedPreTaxLoansArray = AsHelper.DeepClone(YearlyRequestedPreTaxLoansArray);
                AsHelper.RemoveItems(YearlyRequestedPreTaxLoansArray, new List<int> { LastIllustratedYearKey });
            }
            // Fund value deposits are the starting amount in the kept-fund subtraction and are
            // fetched and capped like the arrays above.
            YearlyFundValueDepositsArray = new List<double?>(AsHelper.ToInt(0));
            YearlyFundValueDepositsArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            YearlyFundValueDepositsArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyFundValueDepositsArrayKey");
            int YearlyFundValueDepositsArrayCountUncapped = 0;
            YearlyFundValueDepositsArrayCountUncapped = YearlyFundValueDepositsArray.Count;
            // The deposits array is capped under the same rule, so a deposits list already no
            // longer than the key is used unchanged.
            if (YearlyFundValueDepositsArrayCountUncapped > LastIllustratedYearKey)
            {
                YearlyFundValueDepositsArray = AsHelper.DeepClone(YearlyFundValueDepositsArray);
                AsHelper.RemoveItems(YearlyFundValueDepositsArray, new List<int> { LastIllustratedYearKey });
            }
            // YearlyKeptFundArray is passed by ref to Resize and sized to the length that
            // GetMinLength reports for the three arrays the loop reads. This keeps every loop
            // index inside all of them even when their capped lengths differ. The death benefit
            // array plays no part in this length.
            AsHelper.Resize(ref YearlyKeptFundArray, AsHelper.GetMinLength(YearlyFundValueDepositsArray, YearlyPreTaxWithdrawalsArray, YearlyRequestedPreTaxLoansArray));
            int YearlyKeptFundArrayLength = YearlyKeptFundArray.Count;
            // The loop bound is read after Resize, so each TimeIndex below it addresses the
            // resized kept-fund list and the same position in each of the three source arrays.
            for (int TimeIndex = 0; TimeIndex < YearlyKeptFundArrayLength; TimeIndex++)
            {
                // Each entry is deposits minus withdrawals minus loans at the same index. For
                // example, 1000 - 200 - 50 gives 750, and 500 - 0 - 600 gives -100, because no
                // floor is applied. A null in any of the three inputs at that index makes .Value
                // throw an InvalidOperationException.
                YearlyKeptFundArray[TimeIndex] = new double?(YearlyFundValueDepositsArray[TimeIndex].Value - YearlyPreTaxWithdrawalsArray[TimeIndex].Value - YearlyRequestedPreTaxLoansArray[TimeIndex].Value);
            }
            // The death benefit array is fetched like the others but kept out of the kept-fund
            // arithmetic. It goes straight to the IRR call, so its length after capping can differ
            // from the kept-fund array's length.
            YearlyPolicyDeathBenefitArray = new List<double?>(AsHelper.ToInt(0));
            YearlyPolicyDeathBenefitArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            YearlyPolicyDeathBenefitArray = (List<double?>)AsHelper.ItemAtIndex(OutputArraysCollection, "YearlyPolicyDeathBenefitArrayKey");
            int YearlyPolicyDeathBenefitArrayCountUncapped = 0;
            YearlyPolicyDeathBenefitArrayCountUncapped = YearlyPolicyDeathBenefitArray.Count;
            // The death benefit array is capped with the same LastIllustratedYearKey test as the
            // other fetched arrays.
            if (YearlyPolicyDeathBenefitArrayCountUncapped > LastIllustratedYearKey)
            {
                YearlyPolicyDeathBenefitArray = AsHelper.DeepClone(YearlyPolicyDeathBenefitArray);
                AsHelper.RemoveItems(YearlyPolicyDeathBenefitArray, new List<int> { LastIllustratedYearKey });
            }
            // The year cap read from the dictionary is reused unchanged as the Month argument of
            // the IRR function.
            int Month = LastIllustratedYearKey;
            // An empty list is handed over by ref, so the IRR function can fill it or replace the
            // reference. Whatever the local holds after the call is what gets stored.
            YearlyDeathBenefitIRRArray = new List<double?>(AsHelper.ToInt(0));
            YearlyDeathBenefitIRRArray.AddRange(System.Linq.Enumerable.Repeat<double?>(new double?(0), AsHelper.ToInt(0)));
            // The death benefit series and the kept-fund series go in as separate arrays, with
            // illusCtx forwarded unchanged. The double returned by the call is kept in
            // DeathBenefitIRR.
            DeathBenefitIRR = Function_ULIllustrationCalcIRR.Execute(illusCtx, (Month), YearlyPolicyDeathBenefitArray, YearlyKeptFundArray, ref YearlyDeathBenefitIRRArray);
            // The result is written under YearlyDeathBenefitIRRArrayKey into the same dictionary
            // that supplied the inputs, so later steps that read that key see this array.
            AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyDeathBenefitIRRArrayKey", YearlyDeathBenefitIRRArray);
            // Returns the argument instance itself, now carrying the new entry alongside
            // everything it held on entry.
            return OutputArraysCollection;
        }
    }
}
