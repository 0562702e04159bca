/*
 * Computes a mortality rating factor for a whole-life illustration segment and returns it, also
 * putting a per-year array of that factor and a flag into a new output dictionary. It first reads
 * each role's issue age, gender, tobacco basis and permanent table rating from RolesDataCollection
 * and writes those lists into PremiumsDataCollection. When there is one role rated above 1, the
 * factor comes from a single-life rating table, with a juvenile factor for the early years when
 * the issue age is under 17. When there are two or more roles and either of the first two is rated
 * above 1, it builds standard and rated mortality for both lives and discounts joint death and
 * survival values over the illustration years to get an extra-mortality ratio. It then picks a
 * factor from a joint rating table against that ratio and writes the intermediate results back
 * into PremiumsDataCollection. In every other case the factor and all array entries stay 0.
 */
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using Ninject;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR {
	/// <summary>
	/// Stateless apart from the shared helper below, so each call works only on its arguments and
	/// the services resolved from the Ninject kernel.
	/// </summary>
	public static class Function_WLIllustrationCalcRatingFactor {
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call of Execute. The other services (rate cache, policy tool, SQL helper) are fetched
		/// from the kernel again at each use.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		/// <summary>
		/// PremiumsDataCollection is read for the lives type, years to illustrate, joint age and
		/// band key, and is also written to, so the caller sees the role lists, mortality arrays,
		/// mortality factors and joint rating percent afterwards. IllustrationEffectiveDate must
		/// hold a value whenever a rate lookup runs, because each lookup reads .Value.
		/// OutputsPatchCollection is replaced by a new dictionary, so whatever the caller passed in
		/// is dropped from its reference.
		/// </summary>
		public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, Dictionary<string,object> SegmentRulesMap, Dictionary<string,object> PremiumsDataCollection, List<string> SegmentRolesGUIDArray, Dictionary<string,object> RolesDataCollection, ref Dictionary<string,object> OutputsPatchCollection) {
			int One = 0;
			double One_Double = 0;
			double Zero_Double = 0;
			int Zero_Int = 0;
			bool Bool_True = false;
			bool False_Bool = false;
			string LivesTypeSingle = string.Empty;
			string LivesTypeJointFirstToDie = string.Empty;
			string LivesTypeJointLastToDie = string.Empty;
			string LivesTypeJointLastToDieAlternate = string.Empty;
			int AgeBand1 = 0;
			int AgeBand13 = 0;
			string RateDescription_6 = string.Empty;
			string RateDescription_10 = string.Empty;
			string ProductShortName = string.Empty;
			string MortalityTableDescription = string.Empty;
			string MortalityFactorProduct = string.Empty;
			string JointRatingTableDescription = string.Empty;
			string SingleRatingTableDescription = string.Empty;
			double InterestRate = 0;
			bool Result = false;
			double RatingThreshold = 0;
			string BaseLivesType = string.Empty;
			int YearsToIllustrate = 0;
			double RatingFactor = 0;
			int RoleCount = 0;
			List<string> Gender_Array = new List<string>();
			List<string> TobaccoPremium_Array = new List<string>();
			int RoleIndex = 0;
			string RoleGUID = string.Empty;
			string Age_Key = string.Empty;
			int IssueAge = 0;
			List<int?> Age_Array = new List<int?>();
			string Gender_Key = string.Empty;
			string Gender = string.Empty;
			string TobaccoPremium_Key = string.Empty;
			string TobaccoPremiumBasis = string.Empty;
			string TableRating_Key = string.Empty;
			double TableRating = 0;
			List<double?> TableRating_Array = new List<double?>();
			string COIType = string.Empty;
			string RateTableDescription = string.Empty;
			double RatingPercent = 0;
			int Rating = 0;
			int RateDuration = 0;
			int JuvenileAttainedAgeLimit = 0;
			string JuvenileTobacco = string.Empty;
			double JuvenileRatingFactor = 0;
			int JuvenileYears = 0;
			int YearIndex = 0;
			int JointAge = 0;
			double Life1_Rating = 0;
			double Life2_Rating = 0;
			int Life1_IssueAge = 0;
			int Life2_IssueAge = 0;
			string Life1_Gender = string.Empty;
			string Life2_Gender = string.Empty;
			string Life1_TobaccoPremiumBasis = string.Empty;
			string Life2_TobaccoPremiumBasis = string.Empty;
			Dictionary<string,object> Life1_MortalityRateMap = new Dictionary<string,object>();
			Dictionary<string,object> Life2_MortalityRateMap = new Dictionary<string,object>();
			string Product = string.Empty;
			double Life1_MortalityFactor = 0;
			double Life2_MortalityFactor = 0;
			List<double?> Life1_MortalityRateArray = new List<double?>();
			List<double?> Life2_MortalityRateArray = new List<double?>();
			List<double?> Life1RatedMortalityRateArray = new List<double?>();
			List<double?> Life2RatedMortalityRateArray = new List<double?>();
			double Life1_Survival = 0;
			double Life2_Survival = 0;
			double Life1_RatedSurvival = 0;
			double Life2_RatedSurvival = 0;
			double JointDeath = 0;
			double JointRatedDeath = 0;
			double JointSurvival = 0;
			double JointSurvivalAlternate = 0;
			double JointRatedSurvival = 0;
			double JointRatedSurvivalAlternate = 0;
			double SurvivalPresentValue = 0;
			double RatedSurvivalPresentValue = 0;
			double DeathPresentValue = 0;
			double RatedDeathPresentValue = 0;
			double DiscountFactor = 0;
			int COIDuration = 0;
			double ExtraMortalityRatio = 0;
			int Year = 0;
			int PolicyYear = 0;
			double Life1_MortalityRatePerMille = 0;
			double Life2_MortalityRatePerMille = 0;
			double Life1_RatedMortalityRatePerMille = 0;
			double Life2_RatedMortalityRatePerMille = 0;
			int Life1_AttainedAge = 0;
			int Life2_AttainedAge = 0;
			List<double?> SurvivalPresentValueArray = new List<double?>();
			List<double?> RatedSurvivalPresentValueArray = new List<double?>();
			List<double?> DeathPresentValueArray = new List<double?>();
			List<double?> RatedDeathPresentValueArray = new List<double?>();
			double TotalDeathPresentValue = 0;
			double TotalRatedDeathPresentValue = 0;
			double TotalSurvivalPresentValue = 0;
			double TotalRatedSurvivalPresentValue = 0;
			double StandardCostPerThousand = 0;
			double RatedCostPerThousand = 0;
			string BandKey = string.Empty;
			double SingleRatingFactor = 0;
			int SingleIssueAge = 0;
			string SingleGender = string.Empty;
			string SingleTobaccoPremiumBasis = string.Empty;
			double SingleBaseCOIRate = 0;
			string JointGender = string.Empty;
			string JointTobaccoPremiumBasis = string.Empty;
			List<double?> BaseCOIRateArray = new List<double?>();
			double JointBaseCOIRate = 0;
			int RatingCount = 0;
			List<double?> JointRatingFactorArray = new List<double?>();
			double RatingStep = 0;
			double CurrentRatingPercent = 0;
			double JointRatingPercent = 0;
			int I = 0;
			double CandidateFactor = 0;
			bool Found = false;
			double CandidateCOIRate = 0;
			List<double?> RatingFactorArray = new List<double?>();
			// The constants are declared as 0 or false above and get their real values only here,
			// so nothing before this point may rely on them. One and One_Double are 1, the Zero
			// values are 0, and the two booleans are true and false.
			One = AsHelper.ToInt(1);
			One_Double = AsHelper.ToDouble(1);
			Zero_Double = AsHelper.ToDouble(0);
			Zero_Int = AsHelper.ToInt(0);
			Bool_True = AsHelper.ToBool(true);
			False_Bool = AsHelper.ToBool(false);
			// Lives-type codes that are compared against BaseLivesType: "01" single, "03" joint
			// first-to-die, "02" joint last-to-die and "04" the alternate last-to-die form.
			LivesTypeSingle = System.Convert.ToString("01");
			LivesTypeJointFirstToDie = System.Convert.ToString("03");
			LivesTypeJointLastToDie = System.Convert.ToString("02");
			LivesTypeJointLastToDieAlternate = System.Convert.ToString("04");
			// AgeBand1 (100) is the attained age above which a life's survival is set to zero in
			// the joint projection. AgeBand13 (17) is the issue age below which the single-life
			// branch applies the juvenile factor.
			AgeBand1 = AsHelper.ToInt(100);
			AgeBand13 = AsHelper.ToInt(17);
			// These two codes are passed as the gender and tobacco criteria for joint rate
			// lookups. They are not taken from either life.
			RateDescription_6 = System.Convert.ToString("01");
			RateDescription_10 = System.Convert.ToString("02");
			Result = False_Bool;
			// Ratings are multipliers, for example 1.5 for 150%. A joint case with either life
			// rated above 5 takes the single-equivalent path and the descending search further
			// down.
			RatingThreshold = AsHelper.ToDouble(5);
			BaseLivesType = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BaseLivesTypeKey"));
			// YearsToIllustrate sets the length of every per-year array. The joint branch also
			// reads its last entry, so that branch needs a value of at least 1.
			YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "YearsToIllustrateKey"));
			RatingFactor = Zero_Double;
			// Default result: one zero per illustration year. It is returned unchanged when no
			// life is rated above 1.
			RatingFactorArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			RatingFactorArray.AddRange(Enumerable.Repeat(new double?(Zero_Double),AsHelper.ToInt(YearsToIllustrate)));
			RoleCount = SegmentRolesGUIDArray.Count;
			// These four lists start empty and grow by one entry per role in the loop below, so
			// entry i always belongs to SegmentRolesGUIDArray[i].
			Age_Array = new List<int?>(AsHelper.ToInt(0));
			Age_Array.AddRange(Enumerable.Repeat(default(int?),AsHelper.ToInt(0)));
			Gender_Array = new List<string>(AsHelper.ToInt(0));
			Gender_Array.AddRange(Enumerable.Repeat(default(string),AsHelper.ToInt(0)));
			TobaccoPremium_Array = new List<string>(AsHelper.ToInt(0));
			TobaccoPremium_Array.AddRange(Enumerable.Repeat(default(string),AsHelper.ToInt(0)));
			TableRating_Array = new List<double?>(AsHelper.ToInt(0));
			TableRating_Array.AddRange(Enumerable.Repeat(default(double?),AsHelper.ToInt(0)));
			// Each role's data sits in RolesDataCollection under a prefix plus the role GUID, for
			// example "RoleIssueAge_" followed by the GUID. All four values are read for every
			// role, whichever branch runs later.
			for (RoleIndex = 0; RoleIndex < RoleCount; RoleIndex++) {
				RoleGUID = System.Convert.ToString(AsHelper.ItemAtIndex((IList)SegmentRolesGUIDArray, RoleIndex));
				Age_Key = string.Concat("RoleIssueAge_", RoleGUID);
				IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(RolesDataCollection, Age_Key));
				Age_Array.Add(new int?(IssueAge));
				Gender_Key = string.Concat("RoleGender_", RoleGUID);
				Gender = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, Gender_Key));
				AsHelper.AppendTo(ref Gender_Array, (object)Gender);
				TobaccoPremium_Key = string.Concat("RoleTobaccoPremiumBasis_", RoleGUID);
				TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex(RolesDataCollection, TobaccoPremium_Key));
				AsHelper.AppendTo(ref TobaccoPremium_Array, (object)TobaccoPremiumBasis);
				TableRating_Key = string.Concat("RolePermTableRating_", RoleGUID);
				TableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(RolesDataCollection, TableRating_Key));
				TableRating_Array.Add(new double?(TableRating));
			}
			// The role lists are stored into the caller's PremiumsDataCollection before any branch
			// runs. This happens even when no rating applies.
			AsHelper.CollectionSetValue(PremiumsDataCollection,"Age_ArrayKey",(object)Age_Array);
			AsHelper.CollectionSetValue(PremiumsDataCollection,"Gender_ArrayKey",(object)Gender_Array);
			AsHelper.CollectionSetValue(PremiumsDataCollection,"TobaccoPremium_ArrayKey",(object)TobaccoPremium_Array);
			AsHelper.CollectionSetValue(PremiumsDataCollection,"RolePermTableRating_ArrayKey",(object)TableRating_Array);
			// TableRating still holds the value read for the last role in the loop, which is the
			// only role when RoleCount is 1. A rating of exactly 1 (standard) or lower leaves the
			// zero default in place.
			if (RoleCount == One && TableRating > One_Double) {
				COIType = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
				// The product short name selects the mortality table, the mortality-factor product
				// code, the joint and single rating tables and the interest rate. If it matches
				// neither name, these variables keep their previous values. The same selection is
				// repeated in three places below.
				ProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
				if (ProductShortName == "SLF_SSPPL") {
					MortalityTableDescription = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
					MortalityFactorProduct = System.Convert.ToString("SSPPL");
					JointRatingTableDescription = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
					SingleRatingTableDescription = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
					InterestRate = AsHelper.ToDouble(0.065);
				}
				if (ProductShortName == "SLF_PAR") {
					MortalityTableDescription = System.Convert.ToString("SLF_PAR_MORT");
					MortalityFactorProduct = System.Convert.ToString("SPAR");
					JointRatingTableDescription = System.Convert.ToString("SLF_PAR_JOINT_RATING");
					SingleRatingTableDescription = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
					InterestRate = AsHelper.ToDouble(0.025);
				}
				RateTableDescription = SingleRatingTableDescription;
				IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)Age_Array, 0));
				Gender = System.Convert.ToString(AsHelper.ItemAtIndex((IList)Gender_Array, 0));
				TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex((IList)TobaccoPremium_Array, 0));
				TableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)TableRating_Array, 0));
				// Converts the multiplier to a whole percentage for the "Rating" criterion. For
				// example, a table rating of 2.5 gives 250.
				RatingPercent = TableRating * 100d;
				Rating = AsHelper.ToInteger(RatingPercent);
				// The duration criterion is the issue age plus one. For example, issue age 40
				// gives duration 41.
				RateDuration = IssueAge + 1;
				// The request is created with the effective date as both dates and is disposed by
				// the using block once the rate has been read.
				using (RateRequest singleRatingRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", TobaccoPremiumBasis);
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Rating", Rating);
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("Duration", RateDuration);
					singleRatingRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
					RatingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(singleRatingRequest);
				}
				// Every illustration year starts with the same single-life factor. Juvenile years
				// may overwrite the leading entries below.
				RatingFactorArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
				RatingFactorArray.AddRange(Enumerable.Repeat(new double?(RatingFactor),AsHelper.ToInt(YearsToIllustrate)));
				// Juvenile lookup: the same table and criteria as above, except that the tobacco
				// criterion comes from the segment rules map instead of the role.
				if (IssueAge < AgeBand13) {
					JuvenileAttainedAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileAttainedAgeLimitFromMap"));
					JuvenileTobacco = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "JuvenileTobaccoFromMap"));
					using (RateRequest juvenileRatingRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("Gender", Gender);
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", JuvenileTobacco);
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("Rating", Rating);
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("Duration", RateDuration);
						juvenileRatingRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", IssueAge);
						JuvenileRatingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(juvenileRatingRequest);
					}
					// Juvenile years run up to the attained-age limit. For example, a limit of 18
					// and issue age 5 give 18-6 = 12, so entries 0 to 11 get the juvenile factor.
					// If the limit is at or below IssueAge+1, no entry is changed. The count is capped at
					// YearsToIllustrate, the length of the array.
					JuvenileYears = JuvenileAttainedAgeLimit - (IssueAge + One);
					for (YearIndex = 0; YearIndex < JuvenileYears && YearIndex < YearsToIllustrate; YearIndex++) {
						RatingFactorArray[YearIndex] = new double?(JuvenileRatingFactor);
					}
				}
			}
			// Only the first two roles are used in the joint calculation, even when more are
			// present. If neither of them is rated above 1, the zero defaults are kept.
			if (RoleCount > One) {
				JointAge = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, "JointAgeKey"));
				Life1_Rating = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)TableRating_Array, 0));
				Life2_Rating = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)TableRating_Array, 1));
				if (Life1_Rating > One_Double || Life2_Rating > One_Double) {
					Life1_IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)Age_Array, 0));
					Life2_IssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex((IList)Age_Array, 1));
					Life1_Gender = System.Convert.ToString(AsHelper.ItemAtIndex((IList)Gender_Array, 0));
					Life2_Gender = System.Convert.ToString(AsHelper.ItemAtIndex((IList)Gender_Array, 1));
					Life1_TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex((IList)TobaccoPremium_Array, 0));
					Life2_TobaccoPremiumBasis = System.Convert.ToString(AsHelper.ItemAtIndex((IList)TobaccoPremium_Array, 1));
					ProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
					if (ProductShortName == "SLF_SSPPL") {
						MortalityTableDescription = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
						MortalityFactorProduct = System.Convert.ToString("SSPPL");
						JointRatingTableDescription = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
						SingleRatingTableDescription = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
						InterestRate = AsHelper.ToDouble(0.065);
					}
					if (ProductShortName == "SLF_PAR") {
						MortalityTableDescription = System.Convert.ToString("SLF_PAR_MORT");
						MortalityFactorProduct = System.Convert.ToString("SPAR");
						JointRatingTableDescription = System.Convert.ToString("SLF_PAR_JOINT_RATING");
						SingleRatingTableDescription = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
						InterestRate = AsHelper.ToDouble(0.025);
					}
					// Each life's mortality rates are loaded with a parameterized query into a map
					// keyed by the rate description, the third criterion and the integer criterion
					// joined with underscores. The map is filtered to that life's gender and
					// tobacco basis.
					SqlParameter[] life1Parameters = new SqlParameter[]{new SqlParameter("MortalityTableDescription", (object)MortalityTableDescription), new SqlParameter("Life1_Gender", (object)Life1_Gender), new SqlParameter("Life1_TobaccoPremiumBasis", (object)Life1_TobaccoPremiumBasis)};
					Life1_MortalityRateMap = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life1_Gender AND Criteria2 = @Life1_TobaccoPremiumBasis", life1Parameters);
					// The array is pre-sized to YearsToIllustrate zeros and passed by ref to the
					// mortality-array function, which fills it from the map and the issue age.
					Life1_MortalityRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					Life1_MortalityRateArray.AddRange(Enumerable.Repeat(new double?(Zero_Double),AsHelper.ToInt(YearsToIllustrate)));
					Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, MortalityTableDescription, YearsToIllustrate, Life1_IssueAge, Life1_MortalityRateMap, ref Life1_MortalityRateArray);
					SqlParameter[] life2Parameters = new SqlParameter[]{new SqlParameter("MortalityTableDescription", (object)MortalityTableDescription), new SqlParameter("Life2_Gender", (object)Life2_Gender), new SqlParameter("Life2_TobaccoPremiumBasis", (object)Life2_TobaccoPremiumBasis)};
					Life2_MortalityRateMap = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap("SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life2_Gender AND Criteria2 = @Life2_TobaccoPremiumBasis", life2Parameters);
					Life2_MortalityRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					Life2_MortalityRateArray.AddRange(Enumerable.Repeat(new double?(Zero_Double),AsHelper.ToInt(YearsToIllustrate)));
					Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, MortalityTableDescription, YearsToIllustrate, Life2_IssueAge, Life2_MortalityRateMap, ref Life2_MortalityRateArray);
					// Per-life mortality multipliers are looked up from the mortality-factor table
					// by gender, tobacco, product code and duration 0.
					RateTableDescription = System.Convert.ToString("SLF_WL_MORT_FACTOR");
					Product = MortalityFactorProduct;
					using (RateRequest life1FactorRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
						life1FactorRequest.RateCriteria.SetCriteriaFromMapping("Gender", Life1_Gender);
						life1FactorRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Life1_TobaccoPremiumBasis);
						life1FactorRequest.RateCriteria.SetCriteriaFromMapping("Product", Product);
						life1FactorRequest.RateCriteria.SetCriteriaFromMapping("Duration", Zero_Int);
						Life1_MortalityFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(life1FactorRequest);
					}
					using (RateRequest life2FactorRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
						life2FactorRequest.RateCriteria.SetCriteriaFromMapping("Gender", Life2_Gender);
						life2FactorRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Life2_TobaccoPremiumBasis);
						life2FactorRequest.RateCriteria.SetCriteriaFromMapping("Product", Product);
						life2FactorRequest.RateCriteria.SetCriteriaFromMapping("Duration", Zero_Int);
						Life2_MortalityFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(life2FactorRequest);
					}
					// Both mortality factors are written back to the shared collection for the
					// caller.
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1MortFactorKey",(object)Life1_MortalityFactor);
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2MortFactorKey",(object)Life2_MortalityFactor);
					// Rates are per mille (per 1000 lives). Each standard rate is scaled by its
					// life's mortality factor in place before the arrays are published.
					AsHelper.Resize<double?>(ref Life1_MortalityRateArray, AsHelper.GetMinLength(new IList[]{Life1_MortalityRateArray}));
					for (int index = 0; index < Life1_MortalityRateArray.Count; index++) {
						Life1_MortalityRateArray[index] = new double?(Life1_MortalityRateArray[index].Value * Life1_MortalityFactor);
					}
					AsHelper.Resize<double?>(ref Life2_MortalityRateArray, AsHelper.GetMinLength(new IList[]{Life2_MortalityRateArray}));
					for (int index = 0; index < Life2_MortalityRateArray.Count; index++) {
						Life2_MortalityRateArray[index] = new double?(Life2_MortalityRateArray[index].Value * Life2_MortalityFactor);
					}
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1_MortalityRateArrayKey",(object)Life1_MortalityRateArray);
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2_MortalityRateArrayKey",(object)Life2_MortalityRateArray);
					// The rated arrays start empty and are sized to match the standard arrays.
					// Each entry is the standard rate times the life's table rating, capped at
					// 1000 per mille so the yearly death probability never exceeds 1. For example,
					// 2.5 at a rating of 2 gives 5.0, and 600 at a rating of 2 is capped to 1000.
					AsHelper.Resize<double?>(ref Life1RatedMortalityRateArray, AsHelper.GetMinLength(new IList[]{Life1_MortalityRateArray}));
					for (int index = 0; index < Life1RatedMortalityRateArray.Count; index++) {
						Life1RatedMortalityRateArray[index] = new double?(AsHelper.MinOf(1000d, Life1_MortalityRateArray[index].Value * Life1_Rating));
					}
					AsHelper.Resize<double?>(ref Life2RatedMortalityRateArray, AsHelper.GetMinLength(new IList[]{Life2_MortalityRateArray}));
					for (int index = 0; index < Life2RatedMortalityRateArray.Count; index++) {
						Life2RatedMortalityRateArray[index] = new double?(AsHelper.MinOf(1000d, Life2_MortalityRateArray[index].Value * Life2_Rating));
					}
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life1_RatedMortalityRateArrayKey",(object)Life1RatedMortalityRateArray);
					AsHelper.CollectionSetValue(PremiumsDataCollection,"Life2_RatedMortalityRateArrayKey",(object)Life2RatedMortalityRateArray);
					// These four arrays hold running present-value totals, one entry per year.
					// Only their last entries feed the cost calculation.
					SurvivalPresentValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					SurvivalPresentValueArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(YearsToIllustrate)));
					RatedSurvivalPresentValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					RatedSurvivalPresentValueArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(YearsToIllustrate)));
					DeathPresentValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					DeathPresentValueArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(YearsToIllustrate)));
					RatedDeathPresentValueArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					RatedDeathPresentValueArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(YearsToIllustrate)));
					// Survival and death values carry over from one year to the next, so they
					// start at zero before the loop.
					Life1_Survival = Zero_Double;
					Life2_Survival = Zero_Double;
					Life1_RatedSurvival = Zero_Double;
					Life2_RatedSurvival = Zero_Double;
					JointDeath = Zero_Double;
					JointRatedDeath = Zero_Double;
					JointSurvival = Zero_Double;
					JointSurvivalAlternate = Zero_Double;
					JointRatedSurvival = Zero_Double;
					JointRatedSurvivalAlternate = Zero_Double;
					SurvivalPresentValue = Zero_Double;
					RatedSurvivalPresentValue = Zero_Double;
					DeathPresentValue = Zero_Double;
					RatedDeathPresentValue = Zero_Double;
					// Yearly discount factor. At the 0.025 rate it is 1/1.025 ≈ 0.97561, and at
					// 0.065 it is ≈ 0.93897.
					DiscountFactor = One_Double / (One_Double + InterestRate);
					// Survival present values only accumulate while the policy year is below this
					// duration.
					COIDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentRulesMap, "COIDurationFromMap"));
					ExtraMortalityRatio = Zero_Double;
					for (Year = 0; Year < YearsToIllustrate; Year++) {
						PolicyYear = Year + One;
						// Per-mille values become probabilities below by multiplying by 0.001. For
						// example, 3.0 becomes 0.003.
						Life1_MortalityRatePerMille = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)Life1_MortalityRateArray, Year));
						Life2_MortalityRatePerMille = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)Life2_MortalityRateArray, Year));
						Life1_RatedMortalityRatePerMille = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)Life1RatedMortalityRateArray, Year));
						Life2_RatedMortalityRatePerMille = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)Life2RatedMortalityRateArray, Year));
						// Attained age at the end of each policy year. For example, issue age 60
						// at Year 40 gives policy year 41 and age 101.
						Life1_AttainedAge = PolicyYear + Life1_IssueAge;
						Life2_AttainedAge = PolicyYear + Life2_IssueAge;
						// For every lives type except first-to-die, each life's survival is kept
						// as a cumulative product of (1 - q). Year 0 starts the product and later
						// years multiply into it. This must come before the last-to-die death
						// formulas, which use this year's survival.
						if (BaseLivesType != LivesTypeJointFirstToDie) {
							if (Year == Zero_Int) {
								Life1_Survival = 1d - Life1_MortalityRatePerMille * 0.001;
								Life1_RatedSurvival = 1d - Life1_RatedMortalityRatePerMille * 0.001;
								Life2_Survival = 1d - Life2_MortalityRatePerMille * 0.001;
								Life2_RatedSurvival = 1d - Life2_RatedMortalityRatePerMille * 0.001;
							}
							if (Year > Zero_Int) {
								Life1_Survival *= 1d - Life1_MortalityRatePerMille * 0.001;
								Life2_Survival *= 1d - Life2_MortalityRatePerMille * 0.001;
								Life1_RatedSurvival *= 1d - Life1_RatedMortalityRatePerMille * 0.001;
								Life2_RatedSurvival *= 1d - Life2_RatedMortalityRatePerMille * 0.001;
							}
							// Past attained age 100 a life's survival is forced to zero. Because
							// later years multiply into it, it then stays zero.
							if (Life1_AttainedAge > AgeBand1) {
								Life1_Survival = Zero_Double;
								Life1_RatedSurvival = Zero_Double;
							}
							if (Life2_AttainedAge > AgeBand1) {
								Life2_Survival = Zero_Double;
								Life2_RatedSurvival = Zero_Double;
							}
						}
						// First-to-die: the death this year is the probability that at least one
						// life dies, times the prior year's joint survival. JointSurvival is only
						// updated further down the loop, so at this point it still holds last
						// year's value. Example for year 0: q1 0.002 and q2 0.003 give 1 - 0.998 ×
						// 0.997 = 0.004994.
						if (BaseLivesType == LivesTypeJointFirstToDie) {
							if (Year == Zero_Int) {
								JointDeath = 1d - (1d - Life1_MortalityRatePerMille * 0.001) * (1d - Life2_MortalityRatePerMille * 0.001);
								JointRatedDeath = 1d - (1d - Life1_RatedMortalityRatePerMille * 0.001) * (1d - Life2_RatedMortalityRatePerMille * 0.001);
							}
							if (Year > Zero_Int) {
								JointDeath = JointSurvival * (1d - (1d - Life1_MortalityRatePerMille * 0.001) * (1d - Life2_MortalityRatePerMille * 0.001));
								JointRatedDeath = JointRatedSurvival * (1d - (1d - Life1_RatedMortalityRatePerMille * 0.001) * (1d - Life2_RatedMortalityRatePerMille * 0.001));
							}
						}
						// Last-to-die: in year 0 the death is (1-S1)(1-S2), the chance both lives
						// have died. In later years the formula reduces to the prior last-survivor
						// probability minus this year's, for example 0.99 - 0.985 = 0.005. When
						// the prior value is zero, the death is set to zero instead of dividing by
						// it.
						if (BaseLivesType == LivesTypeJointLastToDie) {
							if (Year == Zero_Int) {
								JointDeath = 1d - (1d - (1d - Life1_Survival) * (1d - Life2_Survival));
								JointRatedDeath = 1d - (1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival));
							}
							if (Year > Zero_Int) {
								if (JointSurvival > Zero_Double) {
									JointDeath = (1d - (1d - (1d - Life1_Survival) * (1d - Life2_Survival)) / JointSurvival) * JointSurvival;
								}
								if (JointSurvival == Zero_Double) {
									JointDeath = Zero_Double;
								}
								if (JointRatedSurvival > Zero_Double) {
									JointRatedDeath = (1d - (1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival)) / JointRatedSurvival) * JointRatedSurvival;
								}
								if (JointRatedSurvival == Zero_Double) {
									JointRatedDeath = Zero_Double;
								}
							}
						}
						// Alternate last-to-die uses the same formulas but takes the prior value
						// from JointSurvivalAlternate. The guarded assignments after the first two
						// lines set the value that is kept, with zero when the prior alternate
						// survival is zero.
						if (BaseLivesType == LivesTypeJointLastToDieAlternate) {
							if (Year == Zero_Int) {
								JointDeath = 1d - (1d - (1d - Life1_Survival) * (1d - Life2_Survival));
								JointRatedDeath = 1d - (1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival));
							}
							if (Year > Zero_Int) {
								JointDeath = (1d - (1d - (1d - Life1_Survival) * (1d - Life2_Survival)) / JointSurvivalAlternate) * JointSurvivalAlternate;
								JointRatedDeath = (1d - (1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival)) / JointRatedSurvivalAlternate) * JointRatedSurvivalAlternate;
								if (JointSurvivalAlternate > Zero_Double) {
									JointDeath = (1d - (1d - (1d - Life1_Survival) * (1d - Life2_Survival)) / JointSurvivalAlternate) * JointSurvivalAlternate;
								}
								if (JointSurvivalAlternate == Zero_Double) {
									JointDeath = Zero_Double;
								}
								if (JointRatedSurvivalAlternate > Zero_Double) {
									JointRatedDeath = (1d - (1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival)) / JointRatedSurvivalAlternate) * JointRatedSurvivalAlternate;
								}
								if (JointRatedSurvivalAlternate == Zero_Double) {
									JointRatedDeath = Zero_Double;
								}
							}
						}
						// The survival updates come after the death formulas, so those formulas
						// read the previous year's value. For "02", JointSurvival is the
						// last-survivor probability 1 - (1-S1)(1-S2).
						if (BaseLivesType == LivesTypeJointLastToDie) {
							JointSurvival = 1d - (1d - Life1_Survival) * (1d - Life2_Survival);
							JointRatedSurvival = 1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival);
						}
						// For every type other than "02", JointSurvival is the cumulative
						// probability that both lives survive, the product of (1-q1)(1-q2) over
						// the years.
						if (BaseLivesType != LivesTypeJointLastToDie) {
							if (Year == Zero_Int) {
								JointSurvival = (1d - Life1_MortalityRatePerMille * 0.001) * (1d - Life2_MortalityRatePerMille * 0.001);
								JointRatedSurvival = (1d - Life1_RatedMortalityRatePerMille * 0.001) * (1d - Life2_RatedMortalityRatePerMille * 0.001);
							}
							if (Year > Zero_Int) {
								JointSurvival = JointSurvival * (1d - Life1_MortalityRatePerMille * 0.001) * (1d - Life2_MortalityRatePerMille * 0.001);
								JointRatedSurvival = JointRatedSurvival * (1d - Life1_RatedMortalityRatePerMille * 0.001) * (1d - Life2_RatedMortalityRatePerMille * 0.001);
							}
						}
						// For "04", the last-survivor probability is kept separately, because
						// JointSurvival already holds the both-alive value for that type.
						if (BaseLivesType == LivesTypeJointLastToDieAlternate) {
							JointSurvivalAlternate = 1d - (1d - Life1_Survival) * (1d - Life2_Survival);
							JointRatedSurvivalAlternate = 1d - (1d - Life1_RatedSurvival) * (1d - Life2_RatedSurvival);
						}
						// Survival present value: year 0 adds 1 for time zero plus this year's
						// discounted survival. Example: survival 0.995 at 2.5% gives 1 + 0.995 ×
						// 0.97561 ≈ 1.97073. Once the policy year reaches COIDuration it stops
						// growing, and later entries repeat the last total.
						if (PolicyYear < COIDuration) {
							if (Year == Zero_Int) {
								SurvivalPresentValue = 1d + JointSurvival * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
								RatedSurvivalPresentValue = 1d + JointRatedSurvival * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
							}
							if (Year > Zero_Int) {
								SurvivalPresentValue += JointSurvival * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
								RatedSurvivalPresentValue += JointRatedSurvival * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
							}
						}
						// Death present value adds each year's joint death discounted to the end
						// of its policy year, for both standard and rated mortality.
						if (Year == Zero_Int) {
							DeathPresentValue = JointDeath * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
							RatedDeathPresentValue = JointRatedDeath * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
						}
						if (Year > Zero_Int) {
							DeathPresentValue += JointDeath * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
							RatedDeathPresentValue += JointRatedDeath * AsHelper.Pow(DiscountFactor, (double)PolicyYear);
						}
						// Each entry stores the running total reached so far, so the entry at
						// YearsToIllustrate - 1 is the full total.
						SurvivalPresentValueArray[Year] = new double?(SurvivalPresentValue);
						RatedSurvivalPresentValueArray[Year] = new double?(RatedSurvivalPresentValue);
						DeathPresentValueArray[Year] = new double?(DeathPresentValue);
						RatedDeathPresentValueArray[Year] = new double?(RatedDeathPresentValue);
					}
					TotalDeathPresentValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)DeathPresentValueArray, YearsToIllustrate - 1));
					TotalRatedDeathPresentValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)RatedDeathPresentValueArray, YearsToIllustrate - 1));
					TotalSurvivalPresentValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)SurvivalPresentValueArray, YearsToIllustrate - 1));
					TotalRatedSurvivalPresentValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)RatedSurvivalPresentValueArray, YearsToIllustrate - 1));
					// Cost per thousand is death present value divided by survival present value,
					// times 1000, for standard and for rated mortality.
					StandardCostPerThousand = TotalDeathPresentValue * 1000d / TotalSurvivalPresentValue;
					RatedCostPerThousand = TotalRatedDeathPresentValue * 1000d / TotalRatedSurvivalPresentValue;
					// Extra mortality as a fraction above standard, rounded to 3 places. For
					// example, a standard cost of 12.0 and a rated cost of 18.0 give 18/12 - 1 =
					// 0.5.
					ExtraMortalityRatio = AsHelper.ToDouble(AsHelper.Round(RatedCostPerThousand / StandardCostPerThousand - 1d, 3));
					// Last-to-die with either life rated above 5: the ratio is capped by a
					// single-life equivalent built from the life whose rating is at or below 5. If
					// both exceed 5, neither selection block runs and the single-life values keep
					// what they already hold.
					if (BaseLivesType == LivesTypeJointLastToDie) {
						if (Life1_Rating > RatingThreshold || Life2_Rating > RatingThreshold) {
							BandKey = System.Convert.ToString(AsHelper.ItemAtIndex(PremiumsDataCollection, "BandKey"));
							// SingleRatingFactor keeps 1 unless the lookup below runs, and that
							// lookup only runs when the selected life's rating is above 1 and at
							// most 5.
							SingleRatingFactor = One_Double;
							if (Life1_Rating <= RatingThreshold) {
								SingleIssueAge = Life1_IssueAge;
								SingleGender = Life1_Gender;
								SingleTobaccoPremiumBasis = Life1_TobaccoPremiumBasis;
								RatingPercent = Life1_Rating * 100d;
								Rating = AsHelper.ToInteger(RatingPercent);
							}
							if (Life2_Rating <= RatingThreshold) {
								SingleIssueAge = Life2_IssueAge;
								SingleGender = Life2_Gender;
								SingleTobaccoPremiumBasis = Life2_TobaccoPremiumBasis;
								RatingPercent = Life2_Rating * 100d;
								Rating = AsHelper.ToInteger(RatingPercent);
							}
							// The single rating table is looked up with the same criteria layout
							// as the single-life branch: duration is the issue age plus one, and
							// the rating is a whole percentage.
							if ((Life1_Rating > One_Double && Life1_Rating <= RatingThreshold) || (Life2_Rating > One_Double && Life2_Rating <= RatingThreshold)) {
								ProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
								if (ProductShortName == "SLF_SSPPL") {
									MortalityTableDescription = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
									MortalityFactorProduct = System.Convert.ToString("SSPPL");
									JointRatingTableDescription = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
									SingleRatingTableDescription = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
									InterestRate = AsHelper.ToDouble(0.065);
								}
								if (ProductShortName == "SLF_PAR") {
									MortalityTableDescription = System.Convert.ToString("SLF_PAR_MORT");
									MortalityFactorProduct = System.Convert.ToString("SPAR");
									JointRatingTableDescription = System.Convert.ToString("SLF_PAR_JOINT_RATING");
									SingleRatingTableDescription = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
									InterestRate = AsHelper.ToDouble(0.025);
								}
								COIType = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
								RateTableDescription = SingleRatingTableDescription;
								RateDuration = SingleIssueAge + 1;
								using (RateRequest singleEquivalentRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("Gender", SingleGender);
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", SingleTobaccoPremiumBasis);
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("Rating", Rating);
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("Duration", RateDuration);
									singleEquivalentRequest.RateCriteria.SetCriteriaFromMapping("IssueAge", SingleIssueAge);
									SingleRatingFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(singleEquivalentRequest);
								}
							}
							// Base COI rates for the selected life are computed as a single life
							// ("01"), then loaded by (1 + SingleRatingFactor) only when neither
							// rating is exactly 1. For example, a factor of 0.4 turns a base rate
							// of 2.0 into 2.8.
							BaseCOIRateArray = new List<double?>(AsHelper.ToInt(0));
							BaseCOIRateArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(0)));
							Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, YearsToIllustrate, SingleIssueAge, IllustrationEffectiveDate, SingleGender, SingleTobaccoPremiumBasis, BandKey, LivesTypeSingle, SegmentRulesMap, ref BaseCOIRateArray);
							if (Life1_Rating != One_Double && Life2_Rating != One_Double) {
								AsHelper.Resize<double?>(ref BaseCOIRateArray, AsHelper.GetMinLength(new IList[]{BaseCOIRateArray}));
								for (int index = 0; index < BaseCOIRateArray.Count; index++) {
									BaseCOIRateArray[index] = new double?(BaseCOIRateArray[index].Value * (1d + SingleRatingFactor));
								}
							}
							// Only the first-year rate is used as the single-life reference.
							SingleBaseCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)BaseCOIRateArray, 0));
							// The joint base rate uses the joint age, the joint gender and tobacco
							// codes and lives type "02", and is compared with the single rate
							// using first-year values.
							JointGender = RateDescription_6;
							JointTobaccoPremiumBasis = RateDescription_10;
							BaseCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
							BaseCOIRateArray.AddRange(Enumerable.Repeat(new double?(Zero_Double),AsHelper.ToInt(YearsToIllustrate)));
							Function_WLIllustrationCalcBaseCOIRateArray.Execute(illusCtx, YearsToIllustrate, JointAge, IllustrationEffectiveDate, JointGender, JointTobaccoPremiumBasis, BandKey, LivesTypeJointLastToDie, SegmentRulesMap, ref BaseCOIRateArray);
							JointBaseCOIRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)BaseCOIRateArray, 0));
							// The smaller of the two ratios wins. For example, a single rate of
							// 3.0 and a joint rate of 2.0 give 0.5, and an earlier ratio of 0.4 is
							// kept.
							ExtraMortalityRatio = AsHelper.MinOf(SingleBaseCOIRate / JointBaseCOIRate - 1d, ExtraMortalityRatio);
						}
					}
					ProductShortName = System.Convert.ToString(NinjectKernelHelper.GetKernel().Get<IPolicyTool>().GetPolicyField(illusCtx.Policy, "ProductShortName"));
					if (ProductShortName == "SLF_SSPPL") {
						MortalityTableDescription = System.Convert.ToString("SLF_SSPPL_MORT_RATE");
						MortalityFactorProduct = System.Convert.ToString("SSPPL");
						JointRatingTableDescription = System.Convert.ToString("SLF_SSPPL_JOINT_RATING");
						SingleRatingTableDescription = System.Convert.ToString("SLF_SSPPL_SINGLE_RATING");
						InterestRate = AsHelper.ToDouble(0.065);
					}
					if (ProductShortName == "SLF_PAR") {
						MortalityTableDescription = System.Convert.ToString("SLF_PAR_MORT");
						MortalityFactorProduct = System.Convert.ToString("SPAR");
						JointRatingTableDescription = System.Convert.ToString("SLF_PAR_JOINT_RATING");
						SingleRatingTableDescription = System.Convert.ToString("SLF_PAR_SINGLE_RATING");
						InterestRate = AsHelper.ToDouble(0.025);
					}
					// Joint rating factors are looked up by the joint codes, the base lives type,
					// the COI type and the joint age. GetRateArray is called with 1 and 16 to
					// return the 16 factors searched below.
					RateTableDescription = JointRatingTableDescription;
					JointGender = RateDescription_6;
					JointTobaccoPremiumBasis = RateDescription_10;
					COIType = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentRulesMap, "COITypeFromMap"));
					RatingCount = AsHelper.ToInt(16);
					JointRatingFactorArray = new List<double?>(AsHelper.ToInt(RatingCount));
					JointRatingFactorArray.AddRange(Enumerable.Repeat(new double?(0d),AsHelper.ToInt(RatingCount)));
					using (RateRequest jointRatingRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(RateTableDescription, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value)) {
						jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Gender", JointGender);
						jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", JointTobaccoPremiumBasis);
						jointRatingRequest.RateCriteria.SetCriteriaFromMapping("LivesType", BaseLivesType);
						jointRatingRequest.RateCriteria.SetCriteriaFromMapping("COIType", COIType);
						jointRatingRequest.RateCriteria.SetCriteriaFromMapping("Age", JointAge);
						JointRatingFactorArray = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRateArray(jointRatingRequest, One, RatingCount);
					}
					// When either rating is above 5, a zero factor is put at the front of a copy
					// of the array and the count becomes 17. The descending search below can then
					// end at a zero factor.
					if (Life1_Rating > RatingThreshold || Life2_Rating > RatingThreshold) {
						JointRatingFactorArray = AsHelper.DeepClone<double?>(JointRatingFactorArray);
						AsHelper.InsertItemAt((IList)JointRatingFactorArray, 0, (object)Zero_Double);
						RatingCount = AsHelper.ToInt(17);
					}
					// Default factor is the last entry. It is kept in the ascending search when no
					// entry reaches the ratio.
					RatingFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)JointRatingFactorArray, RatingCount - 1));
					RatingStep = AsHelper.ToDouble(0.25);
					if (Life1_Rating <= RatingThreshold && Life2_Rating <= RatingThreshold) {
						CurrentRatingPercent = Zero_Double;
						JointRatingPercent = 4d;
						for (I = 0; I < RatingCount; I++) {
							CurrentRatingPercent += RatingStep;
							CandidateFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)JointRatingFactorArray, I));
							if (CandidateFactor >= ExtraMortalityRatio) {
								RatingFactor = CandidateFactor;
								JointRatingPercent = CurrentRatingPercent;
								break;
							}
						}
					}
					// Descending search from the last entry at percent 4.0, stepping down 0.25 and
					// never below 0. It takes the first factor that keeps the joint COI rate below
					// the single rate and is under the ratio. Entry 16 stands for 4.0 and the
					// inserted zero at entry 0 for 0.
					if (Life1_Rating > RatingThreshold || Life2_Rating > RatingThreshold) {
						CurrentRatingPercent = 4d;
						JointRatingPercent = Zero_Double;
						Found = False_Bool;
						for (I = 0; I < RatingCount; I++) {
							CandidateFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex((IList)JointRatingFactorArray, RatingCount - I - 1));
							CandidateCOIRate = JointBaseCOIRate * (1d + CandidateFactor);
							if (CandidateCOIRate < SingleBaseCOIRate && CandidateFactor < ExtraMortalityRatio) {
								Found = Bool_True;
								RatingFactor = CandidateFactor;
								JointRatingPercent = CurrentRatingPercent;
								break;
							}
							CurrentRatingPercent = AsHelper.MaxOf(Zero_Double, CurrentRatingPercent - RatingStep);
						}
						// With no match, the last candidate checked is the inserted zero at entry
						// 0, and the percent has reached 0. The factor therefore becomes 0 and the
						// flag returned in the outputs is set to true.
						if (Found == False_Bool) {
							RatingFactor = CandidateFactor;
							JointRatingPercent = CurrentRatingPercent;
							Result = Bool_True;
						}
					}
					// The chosen joint percent is written to the shared collection only in this
					// rated joint path.
					AsHelper.CollectionSetValue(PremiumsDataCollection,"JointRatingPercentKey",(object)JointRatingPercent);
					// Every illustration year gets the same joint factor, replacing the zero
					// defaults.
					RatingFactorArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
					RatingFactorArray.AddRange(Enumerable.Repeat(new double?(RatingFactor),AsHelper.ToInt(YearsToIllustrate)));
				}
			}
			// The output dictionary is rebuilt on every call. The flag is true only when the
			// descending joint search found no match.
			OutputsPatchCollection = new Dictionary<string,object>();
			AsHelper.CollectionSetValue(OutputsPatchCollection,"RatingFactorArrayKey",(object)RatingFactorArray);
			AsHelper.CollectionSetValue(OutputsPatchCollection,"FlagC118Key",(object)Result);
			// The returned value equals every entry of the output array, except in the single-life
			// case where juvenile years overwrite the leading entries.
			return RatingFactor;
		}
	}
}
