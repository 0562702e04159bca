/*
 * Computes the largest death-benefit enhancement that TotalCoverageAmount can carry by splitting
 * it into base units plus an enhancement amount. Segment rules looked up by SegmentShortName
 * decide where the ratio comes from: either a fixed ratio from the rules map, or a per-thousand
 * rate read from the SLF_PAR_MEA rate table. When either life's mortality rating equals 100, the
 * code uses a band search instead of a single rate lookup. It tries amount bands from the highest
 * down, rebuilding the mortality criterion for each band, and accepts the first band whose
 * remaining principal still falls in that band or above. The result is 0 when no band qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.CalcEngine.Generated;
using FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR {
    /// <summary>
    /// Function_WLIllustrationSolveMaxEnhancement
    /// </summary>
    public static class Function_WLIllustrationSolveMaxEnhancement {

        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call. All conversions, rounding, minimums and dictionary reads in Execute go through it.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
        // Execute function
        public static double Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, double Life1_MortalityRating, double Life2_MortalityRating, double TotalCoverageAmount, int SegmentEffIssueAge, string SegmentAddMortality_Text, double JointMortFactor, List<double?> JointRatingFactorArray)
        {
            // declare return variable
            double MaxEnhancementAmount = default(double);
        
            // local declarations
            double ERROR_MAX_VALUE = default(double);
            // Each local below starts at its type default and receives a fixed value at the start
            // of the try block, before the body reads any of them.
            int ZeroIndex = default(int);
            double Minuend = default(double);
            double ValueIsNegativeTest = default(double);
            int ValueIsZeroTest = default(int);
            int OneIndex = default(int);
            double NegativeOne = default(double);
            string RadioButtonCheckedValue = default(string);
            string RadioButtonUncheckedValue = default(string);
            bool TrueValue = default(bool);
            bool FalseValue = default(bool);
            string UpdateRatesYear01Result = default(string);
            string DisplayCurrencyTypeValue = default(string);
            int ZeroYear = default(int);
            int FirstPolicyYear = default(int);
            string BlankStringValue = default(string);
            double LookupIndex = default(double);
            int SecondIndex = default(int);
            string MaleProductCode = default(string);
            string FemaleProductCode = default(string);
            string UnisexProductCode = default(string);
            string SmokerProductCode = default(string);
            string NonSmokerProductCode = default(string);
            string PlanSingleUlim = default(string);
            string PlanSingleImpairUlim = default(string);
            string PlanJuvenileUlim = default(string);
            string PlanSingleVul = default(string);
            string PlanSingleImpairVul = default(string);
            string PlanJointFirstVul = default(string);
            string PlanJointSecondVul = default(string);
            string PlanSingleImpairedVulTable = default(string);
            string PlanJointClassVul = default(string);
            string PlanJuvenileVul = default(string);
            string PlanJuvenileEvul = default(string);
            string RiderAccountValueRiderLTC = default(string);
            string RiderAccidentalDeathBenefit = default(string);
            string RiderEmbeddedTermInsurance = default(string);
            string RiderTermInsurance = default(string);
            int MortalityTableIndex100 = default(int);
            int MortalityTableIndex85 = default(int);
            int MortalityTableIndex70 = default(int);
            int MortalityTableIndex70S = default(int);
            int MortalityTableIndex20 = default(int);
            int MortalityTableIndex0 = default(int);
            int MortalityTableIndex55 = default(int);
            int MortalityTableIndex10 = default(int);
            int MortalityTableIndex60 = default(int);
            int MortalityTableIndex60S = default(int);
            int MortalityTableIndex70JC = default(int);
            int MortalityTableIndex70JCS = default(int);
            int MortalityTableIndex25 = default(int);
            int MortalityTableIndex17 = default(int);
            int MortalityTableIndex18 = default(int);
            int MortalityTableIndex16 = default(int);
            double MortalityTableMaleNonSmokerIndex = default(double);
            int MortalityTableFemaleNonSmokerIndex = default(int);
            double MortalityTableJuvenileNoEulmt = default(double);
            string CurrentValuationYear37 = default(string);
            string CurrentValuationYear01 = default(string);
            string CurrentValuationYear35 = default(string);
            string CurrentValuationYear20 = default(string);
            string CurrentValuationYear07 = default(string);
            string CurrentValuationYear00 = default(string);
            string CurrentValuationMale01 = default(string);
            string CurrentValuationFemale02 = default(string);
            string CurrentValuationUnisex00 = default(string);
            string CurrentValuationSmoker01 = default(string);
            string CurrentValuationNonSmoker02 = default(string);
            string CurrentValuationClassSmokerNone00 = default(string);
            string CurrentValuationClassSmokerDefault04 = default(string);
            string CurrentValuationModel71 = default(string);
            string CurrentValuationModel34 = default(string);
            string InterestTypeUniversal01 = default(string);
            string InterestTypeVariable02 = default(string);
            string InterestTypeCurrent03 = default(string);
            string PlanTypeImpairedVariable04 = default(string);
            string PlanTypeTerm04 = default(string);
            string PlanTypeAdditionalInsurance22 = default(string);
            string PlanTypeImpairedCurrentAssumption34 = default(string);
            string ProductGenderJointFirstLife75 = default(string);
            string ProductGenderJointSecondLife76 = default(string);
            string ProductGenderJointCompositeLife77 = default(string);
            string ProductGenderImpairedClassFemale78 = default(string);
            string ProductGenderJuvenile08 = default(string);
            string ProductGenderImpairedClassMale80 = default(string);
            string ProductParticipationElect71 = default(string);
            double CompanyRatePercentDividend = default(double);
            string StatutoryAnnualValuationLiability01 = default(string);
            string StatutoryAnnualValuationLiability02 = default(string);
            string StatutoryAnnualValuationLiability03 = default(string);
            string SchemaSourceProductAttribute01 = default(string);
            string SchemaSourceProductAttribute02 = default(string);
            string SchemaSourceProductAttribute03 = default(string);
            string SchemaSourceProductAttribute04 = default(string);
            string SchemaSourceProductAttribute05 = default(string);
            string GenderJoint52 = default(string);
            string GenderPrimary53 = default(string);
            string RatingClassWomenTable520 = default(string);
            string RatingClassWomenNonSmoker530 = default(string);
            string DividendOptionPUA161 = default(string);
            string DividendOptionEnhanceDeathBenefit162 = default(string);
            string DividendOptionDeposit163 = default(string);
            string DividendOptionPremiumReduction164 = default(string);
            string DividendOptionCombination1618 = default(string);
            string DistributionTypeCashAccrual06 = default(string);
            string DistributionTypeCashToNewLife07 = default(string);
            string DistributionTypeUPAToIllustrated08 = default(string);
            string DistributionTypeUPAToNewLife09 = default(string);
            // try, finally will run in any event.
            try {
                // start of main execution logic
        		// Declarations
        		ERROR_MAX_VALUE = AsHelper.ToDouble(999999999999L);
        		ZeroIndex = AsHelper.ToInt(1);
        		// Minuend is 1. It is added to the enhancement ratio to form the divisor 1 +
        		// ratio, which splits the total coverage into base units and enhancement.
        		Minuend = AsHelper.ToDouble(1);
        		// ValueIsNegativeTest holds 0. It is the starting result, and it is also the value
        		// returned when the band search finds no qualifying band.
        		ValueIsNegativeTest = AsHelper.ToDouble(0);
        		ValueIsZeroTest = AsHelper.ToInt(0);
        		OneIndex = AsHelper.ToInt(-1);
        		NegativeOne = AsHelper.ToDouble(-1);
        		RadioButtonCheckedValue = Convert.ToString("CHECKED");
        		RadioButtonUncheckedValue = Convert.ToString("UNCHECKED");
        		// TrueValue and FalseValue are plain true and false. The body compares its flags
        		// against them and uses them to set flags.
        		TrueValue = AsHelper.ToBool(true);
        		FalseValue = AsHelper.ToBool(false);
        		UpdateRatesYear01Result = Convert.ToString("01");
        		DisplayCurrencyTypeValue = Convert.ToString("00");
        		ZeroYear = AsHelper.ToInt(1);
        		FirstPolicyYear = AsHelper.ToInt(0);
        		BlankStringValue = Convert.ToString("NA");
        		LookupIndex = AsHelper.ToDouble(3.141592);
        		SecondIndex = AsHelper.ToInt(2);
        		// MaleProductCode "01" becomes the Gender rate criterion whenever SegmentLivesType
        		// differs from PlanJuvenileEvul. In that case the first life's gender is not used.
        		MaleProductCode = Convert.ToString("01");
        		FemaleProductCode = Convert.ToString("02");
        		UnisexProductCode = Convert.ToString("01");
        		SmokerProductCode = Convert.ToString("03");
        		NonSmokerProductCode = Convert.ToString("01");
        		PlanSingleUlim = Convert.ToString("12");
        		PlanSingleImpairUlim = Convert.ToString("99");
        		PlanJuvenileUlim = Convert.ToString("T10");
        		PlanSingleVul = Convert.ToString("T10RPB");
        		PlanSingleImpairVul = Convert.ToString("T15");
        		PlanJointFirstVul = Convert.ToString("T20");
        		PlanJointSecondVul = Convert.ToString("T30");
        		PlanSingleImpairedVulTable = Convert.ToString("01");
        		PlanJointClassVul = Convert.ToString("02");
        		PlanJuvenileVul = Convert.ToString("03");
        		// PlanJuvenileEvul "01" is compared with SegmentLivesType. On a match, the first
        		// life's own gender and tobacco basis feed the rate lookup instead of the fixed
        		// codes.
        		PlanJuvenileEvul = Convert.ToString("01");
        		RiderAccountValueRiderLTC = Convert.ToString("03");
        		RiderAccidentalDeathBenefit = Convert.ToString("02");
        		RiderEmbeddedTermInsurance = Convert.ToString("04");
        		RiderTermInsurance = Convert.ToString("00");
        		MortalityTableIndex100 = AsHelper.ToInt(100);
        		MortalityTableIndex85 = AsHelper.ToInt(85);
        		MortalityTableIndex70 = AsHelper.ToInt(70);
        		MortalityTableIndex70S = AsHelper.ToInt(70);
        		MortalityTableIndex20 = AsHelper.ToInt(20);
        		MortalityTableIndex0 = AsHelper.ToInt(55);
        		MortalityTableIndex55 = AsHelper.ToInt(10);
        		MortalityTableIndex10 = AsHelper.ToInt(60);
        		MortalityTableIndex60 = AsHelper.ToInt(60);
        		MortalityTableIndex60S = AsHelper.ToInt(70);
        		MortalityTableIndex70JC = AsHelper.ToInt(70);
        		MortalityTableIndex70JCS = AsHelper.ToInt(25);
        		MortalityTableIndex25 = AsHelper.ToInt(17);
        		MortalityTableIndex17 = AsHelper.ToInt(18);
        		MortalityTableIndex18 = AsHelper.ToInt(16);
        		MortalityTableIndex16 = AsHelper.ToInt(0);
        		MortalityTableMaleNonSmokerIndex = AsHelper.ToDouble(1.035);
        		MortalityTableFemaleNonSmokerIndex = AsHelper.ToInt(8);
        		MortalityTableJuvenileNoEulmt = AsHelper.ToDouble(0.09);
        		CurrentValuationYear37 = Convert.ToString("37");
        		CurrentValuationYear01 = Convert.ToString("01");
        		CurrentValuationYear35 = Convert.ToString("35");
        		CurrentValuationYear20 = Convert.ToString("20");
        		CurrentValuationYear07 = Convert.ToString("07");
        		CurrentValuationYear00 = Convert.ToString("00");
        		CurrentValuationMale01 = Convert.ToString("01");
        		CurrentValuationFemale02 = Convert.ToString("02");
        		CurrentValuationUnisex00 = Convert.ToString("00");
        		CurrentValuationSmoker01 = Convert.ToString("01");
        		// CurrentValuationNonSmoker02 "02" is the Tobacco criterion paired with
        		// MaleProductCode when the first life's values are not used.
        		CurrentValuationNonSmoker02 = Convert.ToString("02");
        		CurrentValuationClassSmokerNone00 = Convert.ToString("00");
        		CurrentValuationClassSmokerDefault04 = Convert.ToString("04");
        		CurrentValuationModel71 = Convert.ToString("71");
        		CurrentValuationModel34 = Convert.ToString("34");
        		InterestTypeUniversal01 = Convert.ToString("01");
        		InterestTypeVariable02 = Convert.ToString("02");
        		InterestTypeCurrent03 = Convert.ToString("03");
        		PlanTypeImpairedVariable04 = Convert.ToString("04");
        		// PlanTypeTerm04 "04" is the plan type passed to every band lookup and band-rule
        		// lookup. This covers both the full coverage amount and each trial principal in
        		// the band search.
        		PlanTypeTerm04 = Convert.ToString("04");
        		PlanTypeAdditionalInsurance22 = Convert.ToString("22");
        		PlanTypeImpairedCurrentAssumption34 = Convert.ToString("34");
        		ProductGenderJointFirstLife75 = Convert.ToString("75");
        		ProductGenderJointSecondLife76 = Convert.ToString("76");
        		ProductGenderJointCompositeLife77 = Convert.ToString("77");
        		ProductGenderImpairedClassFemale78 = Convert.ToString("78");
        		ProductGenderJuvenile08 = Convert.ToString("08");
        		ProductGenderImpairedClassMale80 = Convert.ToString("80");
        		ProductParticipationElect71 = Convert.ToString("71");
        		// The value 100 serves twice. A mortality rating exactly equal to it switches on
        		// the band search. It also scales the effective mortality rating into the
        		// whole-number text used as the Mortality rate criterion.
        		CompanyRatePercentDividend = AsHelper.ToDouble(100);
        		StatutoryAnnualValuationLiability01 = Convert.ToString("01");
        		StatutoryAnnualValuationLiability02 = Convert.ToString("02");
        		StatutoryAnnualValuationLiability03 = Convert.ToString("03");
        		SchemaSourceProductAttribute01 = Convert.ToString("01");
        		SchemaSourceProductAttribute02 = Convert.ToString("02");
        		SchemaSourceProductAttribute03 = Convert.ToString("03");
        		SchemaSourceProductAttribute04 = Convert.ToString("04");
        		SchemaSourceProductAttribute05 = Convert.ToString("05");
        		GenderJoint52 = Convert.ToString("52");
        		GenderPrimary53 = Convert.ToString("53");
        		RatingClassWomenTable520 = Convert.ToString("520");
        		RatingClassWomenNonSmoker530 = Convert.ToString("530");
        		DividendOptionPUA161 = Convert.ToString("161");
        		DividendOptionEnhanceDeathBenefit162 = Convert.ToString("162");
        		DividendOptionDeposit163 = Convert.ToString("163");
        		DividendOptionPremiumReduction164 = Convert.ToString("164");
        		DividendOptionCombination1618 = Convert.ToString("1618");
        		DistributionTypeCashAccrual06 = Convert.ToString("06");
        		DistributionTypeCashToNewLife07 = Convert.ToString("07");
        		DistributionTypeUPAToIllustrated08 = Convert.ToString("08");
        		DistributionTypeUPAToNewLife09 = Convert.ToString("09");
        		// Body
        		MaxEnhancementAmount = ValueIsNegativeTest;
        		// Stays false unless one of the lives carries a rating of exactly 100. It only
        		// matters in the rate-table branch.
        		var EnhanceDeathBenefit = FalseValue;
        		// This is an exact double comparison, so 100.0 on either life matches but 99.99
        		// does not. Either life alone is enough to turn on the band search.
        		if (Life1_MortalityRating == CompanyRatePercentDividend || Life2_MortalityRating == CompanyRatePercentDividend)
        		{
        			EnhanceDeathBenefit = TrueValue;
        		}
        		// The segment rules dictionary supplies ApplyMaximumEnhancementRatioFromMap,
        		// MaximumEnhancementRatioFromMap and COITypeFromMap, all of which are read below.
        		Dictionary<String, Object> SegmentsRulesDataCollection = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
        		bool ApplyMaximumEnhancementRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(SegmentsRulesDataCollection, "ApplyMaximumEnhancementRatioFromMap"));
        		// When the rules map supplies the ratio, the mortality-rating test above has no
        		// effect and no rate table is consulted.
        		if ((ApplyMaximumEnhancementRatioFromMap == TrueValue))
        		{
        			// The enhancement ratio comes from the segment rules
        			double MaximumEnhancementRatio = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsRulesDataCollection, "MaximumEnhancementRatioFromMap"));
        			// The base units are the total divided by 1 + ratio, rounded to whole units.
        			// For example, total 100000 with ratio 0.25 gives 100000 / 1.25 = 80000 units.
        			// Total 100001 gives 80000.8, which rounds to 80001.
        			double EnhanceDeathBenefitUnits = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (Minuend + MaximumEnhancementRatio)), 0));
        			//  Round to nearest dollar
        			MaxEnhancementAmount = AsHelper.ToDouble(AsHelper.Round((EnhanceDeathBenefitUnits * MaximumEnhancementRatio), 0));
        			// The cap keeps units plus enhancement at or below the total. For example,
        			// total 100 with ratio 0.5 gives 67 units and 67 * 0.5 = 33.5. If that rounds
        			// to 34, the cap lowers it to 100 - 67 = 33.
        			MaxEnhancementAmount = AsHelper.MinOf(MaxEnhancementAmount, (TotalCoverageAmount - EnhanceDeathBenefitUnits));
        		}
        		else
        		{	
        			//  The enhancement ratio comes from the rate table
        			string COVCOIType = Convert.ToString(AsHelper.ItemAtIndex(SegmentsRulesDataCollection, "COITypeFromMap"));
        			// This is the band of the full coverage amount, returned as text. Only the
        			// band search uses it, converting it to an integer as the highest band to try.
        			string COVMaximumEnhancementBand = Function_WLIllustrationGetBand.Execute(illusCtx, PlanTypeTerm04, TotalCoverageAmount);
        			double MaximumEnhancementRatio = default(double);
        			double EnhanceDeathBenefitUnits = default(double);
        			string LifeGender = default(string);
        			string LifeTobaccoPremiumBasis = default(string);
        			string RateCodeName = default(string);
        			// Selects the gender and tobacco basis for the rate criteria. Only a
        			// SegmentLivesType of "01" uses the first life's values; any other lives type
        			// uses male non-smoker codes.
        			if ((SegmentLivesType == PlanJuvenileEvul))
        			{
        				LifeGender = Life1_Gender;
        				LifeTobaccoPremiumBasis = Life1_TobaccoPremiumBasis;
        			}
        			else 
        			{
        				LifeGender = MaleProductCode;
        				LifeTobaccoPremiumBasis = CurrentValuationNonSmoker02;
        			}
        			// Without the band search, a single rate lookup uses SegmentAddMortality_Text
        			// exactly as passed in.
        			if ((EnhanceDeathBenefit == FalseValue))
        			{
        				RateCodeName = Convert.ToString("SLF_PAR_MEA");
        				IRateCache rateCacheManager = NinjectKernelHelper.GetKernel().Get<IRateCache>();
        				// IllustrationEffectiveDate.Value throws InvalidOperationException when
        				// the date is null. The same date is given as both dates of the request,
        				// and the using block disposes the request once the rate is read.
        				using (RateRequest rateInputs = rateCacheManager.CreateRequest(RateCodeName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
        				{
        					// Six criteria select the rate row: gender, tobacco basis, lives type,
        					// COI type from the segment rules, mortality text and effective issue
        					// age.
        					rateInputs.RateCriteria.SetCriteriaFromMapping("Gender", LifeGender);
        					rateInputs.RateCriteria.SetCriteriaFromMapping("Tobacco", LifeTobaccoPremiumBasis);
        					rateInputs.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
        					rateInputs.RateCriteria.SetCriteriaFromMapping("COIType", COVCOIType);
        					rateInputs.RateCriteria.SetCriteriaFromMapping("Mortality", SegmentAddMortality_Text);
        					rateInputs.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
        					MaximumEnhancementRatio = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateInputs));
        				}
        				// The table rate is per thousand, so it is scaled by 0.001. For example, a
        				// rate of 250 becomes a ratio of 0.25, and total 100000 splits into 80000
        				// units and a 20000 enhancement.
        				EnhanceDeathBenefitUnits = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (Minuend + 0.001 * MaximumEnhancementRatio)), 0));
        				//  Round to nearest dollar
        				MaxEnhancementAmount = AsHelper.ToDouble(AsHelper.Round((EnhanceDeathBenefitUnits * 0.001 * MaximumEnhancementRatio), 0));
        				// Applies the same cap as the map path, so rounding cannot push units plus
        				// enhancement past the total.
        				MaxEnhancementAmount = AsHelper.MinOf(MaxEnhancementAmount, (TotalCoverageAmount - EnhanceDeathBenefitUnits));
        			}
        			// EnhanceDeathBenefit is not changed between the two tests, so exactly one of
        			// the two rate-table blocks runs.
        			if ((EnhanceDeathBenefit == TrueValue))
        			{
        				// Records whether any band passed. It stays false if every band fails, or
        				// if the loop runs no iterations.
        				bool EnhanceDeathBenefitLoop = FalseValue;
        				int MaximumEnhancementBand = AsHelper.ToInteger(COVMaximumEnhancementBand);
        				// The loop runs once per band, from the top band down to 1. A top band of
        				// 0 or below runs no iterations and leaves the result at 0.
        				int ProductMortalityRatingLoop = MaximumEnhancementBand;
        				for (int i1 = 0; i1 < ProductMortalityRatingLoop; i1++)
        				{
        					int MortalityRatingLoopCounter = i1;
        					// ValidBand1 counts down from the top band. With a top band of 3, the
        					// bands tried are 3, 2 and 1.
        					int ValidBand1 = MaximumEnhancementBand - MortalityRatingLoopCounter;
        					//  Test the bands from the highest down
        					string BandTestFormatted = "0" + AsHelper.ToText(ValidBand1);
        					// The effective mortality rating is recomputed for each band tried,
        					// using both lives' data, the joint factor and the rating array.
        					double TempMortalityRating = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, BandTestFormatted, SegmentEffIssueAge, JointMortFactor, JointRatingFactorArray);
        					// Overwrites the local copy of SegmentAddMortality_Text for this band,
        					// so each rate lookup sees the band's own rating. For example, an
        					// effective rating of 1.5 times 100 gives the criterion "150".
        					SegmentAddMortality_Text = AsHelper.ToText(AsHelper.ToInteger((TempMortalityRating * CompanyRatePercentDividend)));
        					RateCodeName = Convert.ToString("SLF_PAR_MEA");
        					IRateCache rateCacheManager2 = NinjectKernelHelper.GetKernel().Get<IRateCache>();
        					// This lookup uses the same rate code, dates and criteria as the
        					// single lookup above. Only the mortality text differs from band to
        					// band.
        					using (RateRequest rateInputs = rateCacheManager2.CreateRequest(RateCodeName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
        					{
        						rateInputs.RateCriteria.SetCriteriaFromMapping("Gender", LifeGender);
        						rateInputs.RateCriteria.SetCriteriaFromMapping("Tobacco", LifeTobaccoPremiumBasis);
        						rateInputs.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
        						rateInputs.RateCriteria.SetCriteriaFromMapping("COIType", COVCOIType);
        						rateInputs.RateCriteria.SetCriteriaFromMapping("Mortality", SegmentAddMortality_Text);
        						rateInputs.RateCriteria.SetCriteriaFromMapping("IssueAge", SegmentEffIssueAge);
        						MaximumEnhancementRatio = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateInputs));
        					}
        					// Splits the total the same way as the single-lookup path, using this
        					// band's per-thousand rate.
        					EnhanceDeathBenefitUnits = AsHelper.ToDouble(AsHelper.Round((TotalCoverageAmount / (Minuend + 0.001 * MaximumEnhancementRatio)), 0));
        					//  Round to nearest dollar
        					MaxEnhancementAmount = AsHelper.ToDouble(AsHelper.Round((EnhanceDeathBenefitUnits * 0.001 * MaximumEnhancementRatio), 0));
        					MaxEnhancementAmount = AsHelper.MinOf(MaxEnhancementAmount, (TotalCoverageAmount - EnhanceDeathBenefitUnits));
        					// The principal left after the enhancement is banded again to see
        					// whether it still reaches the band being tried.
        					double BOEPrincipal = (TotalCoverageAmount - MaxEnhancementAmount);
        					string TestResultBand = Function_WLIllustrationGetBand.Execute(illusCtx, PlanTypeTerm04, BOEPrincipal);
        					int TestResultBand1 = AsHelper.ToInteger(TestResultBand);
        					// A principal band below the band tried fails this test, and the loop
        					// moves on to the next lower band.
        					if (TestResultBand1 >= ValidBand1)
        					{
        						// When the principal lands above the band tried, the principal is
        						// lowered to that band's minimum amount from the band rules. The
        						// enhancement becomes the total minus that minimum. For example,
        						// total 500000 with a minimum of 250000 gives an enhancement of
        						// 250000.
        						if (TestResultBand1 > ValidBand1)
        						{
        							Dictionary<String, Object> BandsRulesDataCollection = Function_WLIllustrationGetBandsRules.Execute(illusCtx, PlanTypeTerm04);
        							// The key is built from the band text exactly as it was
        							// returned. A band of "02" gives the key
        							// "BandMinimumAmount_02_FromMap".
        							string BandMaxAmountName = "BandMinimumAmount_" + TestResultBand + "_FromMap";
        							BOEPrincipal = AsHelper.ToDouble(AsHelper.ItemAtIndex(BandsRulesDataCollection, BandMaxAmountName));
        							MaxEnhancementAmount = (TotalCoverageAmount - BOEPrincipal);
        						}
        						//  The band is reached: exit the loop
        						EnhanceDeathBenefitLoop = TrueValue;
        						// TrueValue is always true, so the loop ends at the first band
        						// that passes. Lower bands are never tried once a band is
        						// accepted.
        						if (TrueValue)
        						{
        							break;
        						}
        					}
        				}
        				// If no band passed, the result is reset to 0. This replaces whatever
        				// amount the last band tried had produced.
        				if ((EnhanceDeathBenefitLoop == FalseValue))
        				{
        					MaxEnhancementAmount = ValueIsNegativeTest;
        				}
        			}
        		}
            }
            finally
            {
                // finally logic here
            }
            // return value
            return MaxEnhancementAmount;
    
        }
    
    }
}
