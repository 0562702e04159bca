/*
 * Works out how much enhancement coverage and how much annual and monthly plus premium a segment
 * can take, and returns those figures with the age used for rating. The segment rules give the COI
 * type. The lives type then picks either one life's age, gender, tobacco basis and rating, or a
 * joint age with joint gender and tobacco codes. For joint cases with a rating above 1 and a
 * feature selected, a joint mortality factor and a rate array are fetched, and an effective rating
 * is derived from the base amount's band. That rating is computed either at once or later in the
 * plus premium step. The enhancement limit comes from a mapped ratio or a solver, and the plus
 * premium is a per-thousand rate lookup on the base amount.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers.Interface.Functions;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL {
	public class Function_WLIllustrationMinicalcDividendsLimits : IWLIllustrationMinicalcDividendsLimits {
		/// <summary>
		/// Resolved once from the Ninject kernel when the type is initialized, and shared by every
		/// call, including the static Execute.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		//IClassHeader.GetCodeForImplicitInterfaceExecute()
		System.Collections.Generic.Dictionary<string, Object> IWLIllustrationMinicalcDividendsLimits.Execute(System.Nullable<DateTime> IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, bool FlagEnhancementSelected, bool FlagPlusPremiumSelected, bool FlagUpdateBaseAmount, double Life1_MortalityRating, double Life2_MortalityRating, double BaseInsuranceAmount, double TotalCoverageAmount, double MinCovAmt, double MaxCovAmt, double MinEnhAmt) {
			// The interface entry point has no illustration context, so it forwards null as the
			// context to the static overload, which passes it on to every helper function it
			// calls.
			return Execute(null, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, FlagEnhancementSelected, FlagPlusPremiumSelected, FlagUpdateBaseAmount, Life1_MortalityRating, Life2_MortalityRating, BaseInsuranceAmount, TotalCoverageAmount, MinCovAmt, MaxCovAmt, MinEnhAmt);
		}

		//IClassHeader.GetCodeForFunctionClassHeaderImplementationExecute()
		public static System.Collections.Generic.Dictionary<string, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Nullable<DateTime> IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, bool FlagEnhancementSelected, bool FlagPlusPremiumSelected, bool FlagUpdateBaseAmount, double Life1_MortalityRating, double Life2_MortalityRating, double BaseInsuranceAmount, double TotalCoverageAmount, double MinCovAmt, double MaxCovAmt, double MinEnhAmt) {
		//Declare CalcEngine variables
		double CheckFeatureSelectionValue = AsHelper.ToDouble(999999999999L);
		// Passed to GetRateArray along with the table ID when the joint rating rate array is read.
		int CheckforModelPlanMatch = AsHelper.ToInt(Convert.ToInt32(1));
		// DVar1 is the 100 % rating baseline that mortality ratings are compared with, and the
		// divisor base in the enhancement ratio formula.
		double DVar1 = AsHelper.ToDouble(Convert.ToDecimal(1.000000));
		double DVar0 = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		int Variable1 = AsHelper.ToInt(Convert.ToInt32(0));
		int Age_Jt = AsHelper.ToInt(Convert.ToInt32(-1));
		double ACH_Enh_Flag = AsHelper.ToDouble(Convert.ToDecimal(-1.000000));
		string Myfeature_Checked = Convert.ToString("CHECKED");
		string Myfeature_Unchecked = Convert.ToString("UNCHECKED");
		bool TRUE = AsHelper.ToBool(true);
		bool FALSE = AsHelper.ToBool(false);
		string ScenarioIdentifier_IlluCase = Convert.ToString("01");
		string ScenarioIdentifier_BasicAutomate = Convert.ToString("00");
		int Int_1 = AsHelper.ToInt(Convert.ToInt32(1));
		int Int_0 = AsHelper.ToInt(Convert.ToInt32(0));
		string GC = Convert.ToString("NA");
		double Pi = AsHelper.ToDouble(Convert.ToDecimal(3.141592));
		int Basis = AsHelper.ToInt(Convert.ToInt32(2));
		string Female = Convert.ToString("01");
		string Male = Convert.ToString("02");
		string GENDER_UNISEX = Convert.ToString("01");
		string GENDER_FEMALE = Convert.ToString("03");
		string TobaccoCategory_NonTobacco = Convert.ToString("01");
		string PreferredTermNonTobBloodTest = Convert.ToString("12");
		string GENDER_AGGREGATE = Convert.ToString("99");
		string SELDEVEX_PAR_MUTUAL_T10 = Convert.ToString("T10");
		string SELDEVEX_PAR_MUTUAL_T10RPB = Convert.ToString("T10RPB");
		string SELDEVEX_PAR_MUTUAL_T15 = Convert.ToString("T15");
		string SELDEVEX_PAR_MUTUAL_T20 = Convert.ToString("T20");
		string SELDEVEX_PAR_MUTUAL_T30 = Convert.ToString("T30");
		string TobaccoCategory_Tobacco = Convert.ToString("01");
		string TobaccoCategory_NonTobacco_ = Convert.ToString("02");
		string TobaccoCategory_Preferred = Convert.ToString("03");
		string PARTOB_PREMIUM_BASIS = Convert.ToString("01");
		string PARTOB_PREMIUM_BASIS_PREF = Convert.ToString("03");
		string PARTOB_PREMIUM_BASIS_SIGN = Convert.ToString("02");
		string PARTOB_PREMIUM_BASIS_AGG = Convert.ToString("04");
		string TOBACCO_INSENSITIVE = Convert.ToString("00");
		// Scales a rating factor into the whole-number text used as the Mortality rate criterion,
		// e.g. 0.75 * 100 = 75.
		int MortalityRating1000Percent = AsHelper.ToInt(Convert.ToInt32(100));
		int MortalityRatingThreshold85 = AsHelper.ToInt(Convert.ToInt32(85));
		int MortalityRatingThreshold70 = AsHelper.ToInt(Convert.ToInt32(70));
		int MortalityRatingThreshold70_ = AsHelper.ToInt(Convert.ToInt32(70));
		int MinAge_PAR = AsHelper.ToInt(Convert.ToInt32(20));
		int MortalityRatingThreshold55 = AsHelper.ToInt(Convert.ToInt32(55));
		int MortalityRatingThreshold10 = AsHelper.ToInt(Convert.ToInt32(10));
		int MinAge_Plus = AsHelper.ToInt(Convert.ToInt32(60));
		int MinAge_Enh = AsHelper.ToInt(Convert.ToInt32(60));
		int YearsSinceIssue70 = AsHelper.ToInt(Convert.ToInt32(70));
		int YearsSinceIssue70_ = AsHelper.ToInt(Convert.ToInt32(70));
		int YearsSinceIssue25 = AsHelper.ToInt(Convert.ToInt32(25));
		int YearsSinceIssue17 = AsHelper.ToInt(Convert.ToInt32(17));
		int YearsSinceIssue18 = AsHelper.ToInt(Convert.ToInt32(18));
		int YearsSinceIssue16 = AsHelper.ToInt(Convert.ToInt32(16));
		int YearsSinceIssue9 = AsHelper.ToInt(Convert.ToInt32(9));
		double DBOlimit_yr6 = AsHelper.ToDouble(Convert.ToDecimal(1.035));
		int YearsSinceIssue8 = AsHelper.ToInt(Convert.ToInt32(8));
		// Monthly plus premium factor: an annual plus premium of 500 gives round(500 * 0.09, 2) =
		// 45.00.
		double EnhancedAccessDBOLimit = AsHelper.ToDouble(Convert.ToDecimal(0.09));
		string JtMortClass_Limits_Age_Jt14 = Convert.ToString("37");
		string JtMortClass_Limits_Age_Jt17 = Convert.ToString("01");
		string JtMortClass_Limits_Age_Jt15 = Convert.ToString("35");
		string SELDEVEX_Class_SMK_Factors_ATT = Convert.ToString("20");
		string SELDEVEX_Class_SMK_Factors = Convert.ToString("07");
		string PARTOB_PREMIUM_BASIS_BLANK = Convert.ToString("00");
		string Myfeat_JointGender = Convert.ToString("01");
		string Myfeat_NonTobacco = Convert.ToString("02");
		string Myfeat_Blank = Convert.ToString("00");
		string Myfeat_NonTobacco_v = Convert.ToString("01");
		string Myfeat_JointTobacco = Convert.ToString("02");
		string Myfeat_Blank_ = Convert.ToString("00");
		string Myfeat_NonTobaccoPrefBT = Convert.ToString("04");
		string Myfeature_Mortality = Convert.ToString("71");
		string Myfeature_TobaccoClass = Convert.ToString("34");
		string LIFE_1 = Convert.ToString("01");
		string LIFE_2 = Convert.ToString("02");
		string B_Life1 = Convert.ToString("03");
		string B_Life2 = Convert.ToString("04");
		// Passed as the first argument to Function_WLIllustrationGetBand whenever a band is
		// derived from BaseInsuranceAmount.
		string NA_ = Convert.ToString("04");
		string Myfeature_ExpAge = Convert.ToString("22");
		string Myfeature_Tobacco = Convert.ToString("34");
		string CovID_MaxENH = Convert.ToString("75");
		string CovID_BaseAmt = Convert.ToString("76");
		string CovID_Rider2 = Convert.ToString("77");
		string CovID_Rider3 = Convert.ToString("78");
		string RiderID_Anch = Convert.ToString("08");
		string REINS_TABLE_CDE3 = Convert.ToString("80");
		string Myfeature_IssAge = Convert.ToString("71");
		double MinEnh = AsHelper.ToDouble(Convert.ToDecimal(100.00));
		string LIMPAY10 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY10");
		string LIMPAY15 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY15");
		string LIMPAY20 = Convert.ToString("SELDEVEX_SSPPL_BASE_LIMPAY20");
		string YRT = Convert.ToString("SELDEVEX_SSPPL_BASE_YRT100");
		string AnchorRider = Convert.ToString("ANCHOR");
		double TotalCoverageAmount_100k = AsHelper.ToDouble(Convert.ToDecimal(100.00));
		string COIRateTable_NoBand = Convert.ToString("01");
		string COIRateTable_25k = Convert.ToString("02");
		string COIRateTable_250k = Convert.ToString("03");
		string Grd_Filter_Gray = Convert.ToString("01");
		string Grd_Filter_OG = Convert.ToString("02");
		string COIBandToIgnore = Convert.ToString("1618");

		//Declare input variables
		//	/*BEGINNING OF "GLOBAL VAR" AREA*/
		double EnhancedScalar = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		string Mortality_Rating = Convert.ToString("");//local
		bool isAboveFlag = FALSE;//local
		// Starts empty and is filled only by the joint rating lookup, so the effective rating and
		// solver functions receive an empty list in every other case.
		System.Collections.Generic.List<Double?> ArrayResult = new System.Collections.Generic.List<Double?>(AsHelper.ToInt(Convert.ToInt32(0)));//local
		string Mort_Gender = Convert.ToString("");
		string Mort_Tobacco = Convert.ToString("");
		double MaximumEnhAmt = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		//	/*ENDING OF "GLOBAL VAR" AREA*/

		//Declare and initialize local variables (vendor code)
		Dictionary<string, Object> Output = new Dictionary<string, Object>();
		string Mort_MaxAllowed = System.Convert.ToString("");
		Dictionary<string, Object> operations = new Dictionary<string, Object> { };
		double AnnualPlusPremium = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		double MonthlyPlusPremium = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		string SELDEVEX_PAR_JOINT_RATING = System.Convert.ToString("");
		string SELDEVEX_PAR_PLUS = System.Convert.ToString("");
		int JointAgeID_MortalRating = AsHelper.ToInt(Convert.ToInt32(0));
		double JointAgeMortality = AsHelper.ToDouble(Convert.ToDecimal(0.000000));
		bool ApplyMaximumEnhancementRatioFromMap = (bool)FALSE;
		double MaximumEnhancementRatioFromMap = AsHelper.ToDouble(Convert.ToDecimal(0.000000));

		//InitilizeLocalVars.cs
		AnnualPlusPremium = (double)DVar0;
		MonthlyPlusPremium = (double)DVar0;
		MaximumEnhAmt = (double)DVar0;

		// COITypeFromMap from the segment rules becomes the COIType criterion of both rate
		// requests below.
		operations = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
		Mort_MaxAllowed = Convert.ToString(AsHelper.ItemAtIndex(operations, "COITypeFromMap"));
		isAboveFlag = (bool)FALSE;
		JointAgeMortality = (double)DVar0;
		ArrayResult = new System.Collections.Generic.List<Double?> ( AsHelper.ToInt(Convert.ToInt32(0)) );
		ArrayResult.AddRange(Enumerable.Repeat<Double?>(new Double?( AsHelper.ToDouble(Convert.ToDecimal(0)) ), AsHelper.ToInt(Convert.ToInt32(0))));
		// Placeholder value only; exactly one of the two lives-type blocks below always overwrites
		// Age_Jt, because their conditions are complementary.
		Age_Jt = AsHelper.ToInt(Variable1);

		// Lives type "01" takes the single-life path, where the rating's excess over 100 % is used
		// directly, e.g. a rating of 1.5 gives (1.5 - 1) * 100 = "50", and a rating of 1.0 gives
		// "0".
		if (Convert.ToString(SegmentLivesType) == PARTOB_PREMIUM_BASIS) {
			Age_Jt = (Int32)Life1_Age;
			Mort_Gender = Life1_Gender;
			Mort_Tobacco = (string)Life1_TobaccoPremiumBasis;
			Mortality_Rating = AsHelper.ToText(AsHelper.ToInteger(((double)Life1_MortalityRating - (double)DVar1) * (double)MortalityRating1000Percent));
		}

		// Joint path: uses the joint gender and tobacco codes, the computed joint age, and a
		// default rating text of "0" that stays in place unless the block below replaces it.
		if (Convert.ToString(SegmentLivesType) != PARTOB_PREMIUM_BASIS) {
			Mort_Gender = Myfeat_JointGender;
			Mort_Tobacco = (string)Myfeat_JointTobacco;
			Age_Jt = AsHelper.ToInt(Function_WLIllustrationGetJointAge.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life1_Gender, Life1_TobaccoPremiumBasis, Life2_Age, Life2_Gender, Life2_TobaccoPremiumBasis, SegmentLivesType));
			Mortality_Rating = Convert.ToString("0");

			if (FlagEnhancementSelected == TRUE || FlagPlusPremiumSelected == TRUE) {
				// Joint rating data is needed only when at least one life is rated above 100 %;
				// otherwise JointAgeMortality stays 0 and ArrayResult stays empty.
				if ((double)Life1_MortalityRating > (double)DVar1 || (double)Life2_MortalityRating > (double)DVar1) {
					double jointMortalityFactor = Function_WLIllustrationMinicalcJointMortFactor.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, AsHelper.ToInt(Age_Jt));
					JointAgeMortality = AsHelper.ToDouble(jointMortalityFactor);
					SELDEVEX_PAR_JOINT_RATING = Convert.ToString("SELDEVEX_PAR_JOINT_RATING");
					JointAgeID_MortalRating = AsHelper.ToInt(16);
					// IllustrationEffectiveDate must have a value here, because the cast to
					// DateTime throws on null. The using block disposes the request once the rate
					// array has been read.
					using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SELDEVEX_PAR_JOINT_RATING, (DateTime)IllustrationEffectiveDate, (DateTime)IllustrationEffectiveDate)) {
						rateReq.RateCriteria.SetCriteriaFromMapping("Gender", Mort_Gender);
						rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", Mort_Tobacco);
						rateReq.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
						rateReq.RateCriteria.SetCriteriaFromMapping("COIType", Mort_MaxAllowed);
						// Rows are keyed by joint age rather than either life's own age, and use
						// the same gender, tobacco, lives type and COI type criteria as the plus
						// premium lookup.
						rateReq.RateCriteria.SetCriteriaFromMapping("Age", AsHelper.ToInt(Age_Jt));
						ArrayResult = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(rateReq, AsHelper.ToInt(CheckforModelPlanMatch), AsHelper.ToInt(JointAgeID_MortalRating));
					}

					// A rating equal to 1 (100 %) postpones the effective rating until the plus premium
					// step, where the band is taken from the updated base amount.
					if ((double)Life1_MortalityRating == (double)DVar1 || (double)Life2_MortalityRating == (double)DVar1) {
						// isAboveFlag is set only when one life is at exactly 1 while the other,
						// by the enclosing test, is above 1.
						isAboveFlag = TRUE;
					}

					// When neither life sits at exactly 100 %, the effective rating is settled
					// now, so the enhancement solver below sees it.
					if (Convert.ToString(isAboveFlag) == Convert.ToString(FALSE)) {
						// The band comes from BaseInsuranceAmount as passed in, before any update
						// made in the plus premium step.
						string tempBand = AsHelper.ToText(Function_WLIllustrationGetBand.Execute(illusCtx, NA_, BaseInsuranceAmount));
						double effectiveMortalityRating = Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, tempBand, AsHelper.ToInt(Age_Jt), AsHelper.ToDouble(JointAgeMortality), ArrayResult);
						// The effective rating factor is scaled without subtracting 1 first,
						// unlike the single-life path: a result of 0.75 becomes "75".
						Mortality_Rating = AsHelper.ToText(AsHelper.ToInteger(effectiveMortalityRating * (double)MortalityRating1000Percent));
					}
				}
			}
		}

		if (FlagEnhancementSelected == TRUE) {
			// The segment rules are read again to learn whether the enhancement limit comes from a
			// mapped ratio or from the solver. The two tests below compare string forms, so
			// exactly one of them applies.
			operations = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
			ApplyMaximumEnhancementRatioFromMap = AsHelper.ToBool(AsHelper.ItemAtIndex(operations, "ApplyMaximumEnhancementRatioFromMap"));

			if (Convert.ToString(ApplyMaximumEnhancementRatioFromMap) == Convert.ToString(TRUE)) {
				MaximumEnhancementRatioFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(operations, "MaximumEnhancementRatioFromMap"));
				// The total is split so that the enhancement is the mapped ratio of the base. With
				// a total of 1,000,000 and a ratio of 0.25: base = round(1,000,000 / 1.25) =
				// 800,000, and enhancement = round(800,000 * 0.25) = 200,000.
				double baseInsuranceAmountUnderThreshold = AsHelper.ToDouble(AsHelper.Round((double)TotalCoverageAmount / ((double)DVar1 + (double)MaximumEnhancementRatioFromMap), (Int32)0));
				MaximumEnhAmt = AsHelper.ToDouble(AsHelper.Round((double)baseInsuranceAmountUnderThreshold * (double)MaximumEnhancementRatioFromMap, (Int32)0));
				// Rounding can make base plus enhancement exceed the total, so the enhancement is
				// capped at total minus base.
				MaximumEnhAmt = AsHelper.ToDouble(AsHelper.MinOf(MaximumEnhAmt, (double)TotalCoverageAmount - (double)baseInsuranceAmountUnderThreshold)); 
			}

			if (Convert.ToString(ApplyMaximumEnhancementRatioFromMap) == Convert.ToString(FALSE)) {
				// With no mapped ratio, an enhancement is possible only when the total exceeds the
				// minimum coverage; otherwise MaximumEnhAmt stays 0.
				if ((double)TotalCoverageAmount > (double)MinCovAmt) {
					// The solver receives the joint age, the current rating text, the joint
					// mortality factor and the rate array. When the rating was deferred, the text
					// is still "0" at this point.
					MaximumEnhAmt = AsHelper.ToDouble(Function_WLIllustrationSolveMaxEnhancement.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, AsHelper.ToDouble(TotalCoverageAmount), AsHelper.ToInt(Age_Jt), AsHelper.ToText(Mortality_Rating), AsHelper.ToDouble(JointAgeMortality), ArrayResult));
					// The cap keeps the base at least MinCovAmt. For example, a total of 150,000
					// with a minimum of 100,000 limits a solver result of 70,000 to 50,000.
					MaximumEnhAmt = AsHelper.ToDouble(AsHelper.MinOf(MaximumEnhAmt, (double)TotalCoverageAmount - (double)MinCovAmt));

					// An enhancement below the minimum allowed is dropped to 0 rather than raised
					// to the minimum; with a minimum of 60,000, the 50,000 above becomes 0.
					if ((double)MaximumEnhAmt < (double)MinEnhAmt) {
						MaximumEnhAmt = (double)DVar0;
					}
				}
			}
		}
		if (FlagPlusPremiumSelected == TRUE) {

			if (FlagUpdateBaseAmount == TRUE) {
				// The base becomes whatever the enhancement leaves. If enhancement is not
				// selected, MaximumEnhAmt is 0 and the base equals the total.
				BaseInsuranceAmount = AsHelper.ToDouble((double)TotalCoverageAmount - (double)MaximumEnhAmt);
			}

			// The deferred case: the effective rating is taken from the band of the base amount
			// after any update above, so it can differ from a band based on the base that was
			// passed in.
			if (Convert.ToString(isAboveFlag) == Convert.ToString(TRUE)) {
				string tempBandSB = System.Convert.ToString(Function_WLIllustrationGetBand.Execute(illusCtx, NA_, BaseInsuranceAmount)); 
				double effectiveMortalityRating = AsHelper.ToDouble(Function_WLIllustrationMinicalcEffMortalityRating.Execute(illusCtx, IllustrationEffectiveDate, Life1_Age, Life2_Age, Life1_Gender, Life2_Gender, Life1_TobaccoPremiumBasis, Life2_TobaccoPremiumBasis, SegmentLivesType, SegmentShortName, Life1_MortalityRating, Life2_MortalityRating, tempBandSB, AsHelper.ToInt(Age_Jt), AsHelper.ToDouble(JointAgeMortality), ArrayResult));
				Mortality_Rating = AsHelper.ToText(AsHelper.ToInteger(effectiveMortalityRating * (double)MortalityRating1000Percent));
			}
			SELDEVEX_PAR_PLUS = Convert.ToString("SELDEVEX_PAR_PLUS");
			// IllustrationEffectiveDate must be non-null here as well, since the cast to DateTime
			// throws on null.
			using (RateRequest rateReq = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(SELDEVEX_PAR_PLUS, (DateTime)IllustrationEffectiveDate, (DateTime)IllustrationEffectiveDate)) {
				rateReq.RateCriteria.SetCriteriaFromMapping("Gender", Mort_Gender);
				rateReq.RateCriteria.SetCriteriaFromMapping("Tobacco", Mort_Tobacco);
				rateReq.RateCriteria.SetCriteriaFromMapping("LivesType", SegmentLivesType);
				rateReq.RateCriteria.SetCriteriaFromMapping("COIType", Mort_MaxAllowed);
				// The mortality criterion is the rating text built above, and "0" when no extra
				// rating applied.
				rateReq.RateCriteria.SetCriteriaFromMapping("Mortality", Mortality_Rating);
				rateReq.RateCriteria.SetCriteriaFromMapping("IssueAge", AsHelper.ToInt(Age_Jt));
				// The returned scalar is a rate per thousand of base amount.
				EnhancedScalar = AsHelper.ToDouble(NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateReq));
			}
			// For a base of 200,000 and a scalar of 2.5: 200,000 * 0.001 * 2.5 = 500, rounded to
			// whole units.
			AnnualPlusPremium = AsHelper.ToDouble(AsHelper.Round((double)BaseInsuranceAmount * 0.001 * (double)EnhancedScalar, (Int32)0));
			// The monthly figure is derived from the already rounded annual amount and is then
			// rounded to cents.
			MonthlyPlusPremium = AsHelper.ToDouble(AsHelper.Round((double)AnnualPlusPremium * (double)EnhancedAccessDBOLimit, (Int32)2));
		}

		//InitializeOutput.cs
		Output = new System.Collections.Generic.Dictionary<string, Object>();
		// In single-life cases JointAge holds Life1_Age, and in joint cases it holds the computed
		// joint age; the other three values are 0 for any feature that was not selected.
		AsHelper.CollectionSetValue(Output, "JointAge", (Object)Age_Jt);
		AsHelper.CollectionSetValue(Output, "OUTPUT_MaximumEnhancementAmount", (Object)MaximumEnhAmt);
		AsHelper.CollectionSetValue(Output, "OUTPUT_MaximumAnnualPlusPremiumPayment", (Object)AnnualPlusPremium);
		AsHelper.CollectionSetValue(Output, "OUTPUT_MaximumMonthlyPlusPremiumPayment", (Object)MonthlyPlusPremium);


			return Output;
		}

		//IClassHeader.GetCodeForFunctionCallNoIll()
		public Function_WLIllustrationMinicalcDividendsLimits(){
		}
	}
}
