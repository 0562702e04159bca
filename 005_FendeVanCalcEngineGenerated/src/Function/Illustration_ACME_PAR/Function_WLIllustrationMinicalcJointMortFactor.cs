    /*
     * Computes a mortality-rating adjustment for a whole-life illustration as a ratio of two net
     * premium rates, one from standard mortality and one from rated mortality. A single-life
     * segment ("01") skips the projection and returns the first life's rating minus one. A
     * multi-life segment where neither rating is above one returns zero. Otherwise it loads
     * segment rules, reads both lives' mortality tables through SQL, scales them by a factor from
     * the rate cache, then walks each projection year building survival, death probability,
     * discounted annuity and insurance sums side by side for standard and rated rates.
     */
    using System;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Rate;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
	/// <summary>
	/// Holds no state apart from the shared helper, so each call depends only on its parameters,
	/// the database and the rate cache.
	/// </summary>
	public static class Function_WLIllustrationMinicalcJointMortFactor
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used and shared by every
		/// call; the other services are resolved from the kernel at each use.
		/// </summary>
		static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		/// <summary>
		/// The CalcEngine mapped function.
		/// </summary>
		public static double Execute(IllustrationContext illusCtx, DateTime? IllustrationEffectiveDate, int Life1_Age, int Life2_Age, string Life1_Gender, string Life2_Gender, string Life1_TobaccoPremiumBasis, string Life2_TobaccoPremiumBasis, string SegmentLivesType, string SegmentShortName, double Life1_MortalityRating, double Life2_MortalityRating, int SegmentEffIssueAge)
		{
		
			// Every working value is declared and zeroed up front; those used on the projection
			// path are reassigned before that path reads them.
			int intOne = 0;
			double doubleOne = 0;
			double doubleZero = 0;
			int intZero = 0;
			string livesTypeSingle = String.Empty;
			string livesTypeCode03 = String.Empty;
			string livesTypeCode02 = String.Empty;
			string livesTypeCode04 = String.Empty;
			int maximumAge = 0;
			double result = 0;
			System.Collections.Generic.Dictionary<string,dynamic> segmentRules = new System.Collections.Generic.Dictionary<string,dynamic>();
			int paidUpMaximumAge = 0;
			int projectionYears = 0;
			string mortalityTableDescription = String.Empty;
			System.Collections.Generic.Dictionary<string,dynamic> life1MortalityMap = new System.Collections.Generic.Dictionary<string,dynamic>();
			System.Collections.Generic.Dictionary<string,dynamic> life2MortalityMap = new System.Collections.Generic.Dictionary<string,dynamic>();
			string calcStatus = String.Empty;
			string mortFactorTableName = String.Empty;
			string productCode = String.Empty;
			double life1MortFactor = 0;
			double life2MortFactor = 0;
			System.Collections.Generic.List<double?> life1MortalityRates = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> life2MortalityRates = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> life1RatedMortalityRates = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> life2RatedMortalityRates = new System.Collections.Generic.List<double?>();
			double life1Survival = 0;
			double life2Survival = 0;
			double life1RatedSurvival = 0;
			double life2RatedSurvival = 0;
			double deathProbability = 0;
			double ratedDeathProbability = 0;
			double jointSurvival = 0;
			double priorLastSurvival = 0;
			double ratedJointSurvival = 0;
			double ratedPriorLastSurvival = 0;
			double annuityFactor = 0;
			double ratedAnnuityFactor = 0;
			double insuranceFactor = 0;
			double ratedInsuranceFactor = 0;
			double discountFactor = 0;
			int coiDuration = 0;
			int yearIndex = 0;
			int duration = 0;
			double life1Rate = 0;
			double life2Rate = 0;
			double life1RatedRate = 0;
			double life2RatedRate = 0;
			int life1AttainedAge = 0;
			int life2AttainedAge = 0;
			System.Collections.Generic.List<double?> annuityFactors = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> ratedAnnuityFactors = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> insuranceFactors = new System.Collections.Generic.List<double?>();
			System.Collections.Generic.List<double?> ratedInsuranceFactors = new System.Collections.Generic.List<double?>();
			double insuranceValue = 0;
			double ratedInsuranceValue = 0;
			double annuityValue = 0;
			double ratedAnnuityValue = 0;
			double premiumRate = 0;
			double ratedPremiumRate = 0;
			int index = 0;
			intOne = AsHelper.ToInt(1);
			doubleOne = AsHelper.ToDouble(1);
			doubleZero = AsHelper.ToDouble(0);
			intZero = AsHelper.ToInt(0);
			// These lives-type codes are compared with SegmentLivesType by plain string equality;
			// in the yearly loop, 02, 03 and 04 each select a different mix of survival and death
			// formulas.
			livesTypeSingle = System.Convert.ToString("01");
			livesTypeCode03 = System.Convert.ToString("03");
			livesTypeCode02 = System.Convert.ToString("02");
			livesTypeCode04 = System.Convert.ToString("04");
			// An attained age above this zeroes that life's survival, so a life aged 70
			// contributes nothing from year index 30 on (duration 31, attained age 101).
			maximumAge = AsHelper.ToInt(100);
			if (SegmentLivesType == livesTypeSingle)
			{
				// The single-life case needs no projection: a rating of 1.75 returns 0.75, and a
				// rating of 1 returns 0.
				result = Life1_MortalityRating-doubleOne;
			}
			if (SegmentLivesType != livesTypeSingle)
			{
				result = doubleZero;
				// Only a rating above one on either life starts the projection; otherwise the
				// multi-life result stays zero.
				if (Life1_MortalityRating>doubleOne||Life2_MortalityRating>doubleOne)
				{
					segmentRules = Function_WLIllustrationGetSegmentsRules.Execute(illusCtx, SegmentShortName);
					paidUpMaximumAge = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentRules, "PaidUpMaximumAgeFromMap"));
					// The projection runs from the segment's effective issue age up to the paid-up
					// maximum age, so 100 - 45 gives 55 years; this length sizes every yearly list
					// below and sets the final index that is read.
					projectionYears = paidUpMaximumAge-SegmentEffIssueAge;
					mortalityTableDescription = System.Convert.ToString("SLF_PAR_MORT");
				
					// Each map is keyed by table description, Criteria3 and IntegerCriteria joined
					// with underscores, and holds the matching Rate filtered by that life's gender
					// and tobacco basis; the values are passed as SQL parameters.
					life1MortalityMap = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap(
						@"SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life1_Gender AND Criteria2 = @Life1_TobaccoPremiumBasis",
						new System.Data.SqlClient.SqlParameter("MortalityTableDescription",mortalityTableDescription),
						new System.Data.SqlClient.SqlParameter("Life1_Gender",Life1_Gender),
						new System.Data.SqlClient.SqlParameter("Life1_TobaccoPremiumBasis",Life1_TobaccoPremiumBasis)
					);
			
					life2MortalityMap = NinjectKernelHelper.GetKernel().Get<ISqlHelper>().SelectMap(
						@"SELECT RateDescription + '_' + Criteria3 + '_' + CAST(IntegerCriteria AS VarChar), Rate FROM AsRate WHERE RateDescription = @MortalityTableDescription AND Criteria1 = @Life2_Gender AND Criteria2 = @Life2_TobaccoPremiumBasis",
						new System.Data.SqlClient.SqlParameter("MortalityTableDescription",mortalityTableDescription),
						new System.Data.SqlClient.SqlParameter("Life2_Gender",Life2_Gender),
						new System.Data.SqlClient.SqlParameter("Life2_TobaccoPremiumBasis",Life2_TobaccoPremiumBasis)
					);
					// The list is pre-sized with projectionYears zeros and passed by ref, along
					// with the map and the life's age, to the rate-array function that builds the
					// yearly rates from the table.
					life1MortalityRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					life1MortalityRates.AddRange(Enumerable.Repeat<double?>(doubleZero, AsHelper.ToInt(projectionYears)));
					calcStatus = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableDescription, projectionYears, Life1_Age, life1MortalityMap, ref life1MortalityRates);
					life2MortalityRates = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					life2MortalityRates.AddRange(Enumerable.Repeat<double?>(doubleZero, AsHelper.ToInt(projectionYears)));
					calcStatus = Function_WLIllustrationCalcMortalityRateArray.Execute(illusCtx, mortalityTableDescription, projectionYears, Life2_Age, life2MortalityMap, ref life2MortalityRates);
					mortFactorTableName = System.Convert.ToString("SLF_WL_MORT_FACTOR");
					productCode = System.Convert.ToString("SPAR");
					// IllustrationEffectiveDate must have a value on this path, because Value
					// throws on null. The factor is looked up at duration 0 for the fixed product
					// code and the life's own gender and tobacco basis.
					using (var rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(mortFactorTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
					{
						rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Life1_Gender);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Life1_TobaccoPremiumBasis);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Product", productCode);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", intZero);
						life1MortFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
					}
					using (var rateRequest = NinjectKernelHelper.GetKernel().Get<IRateCache>().CreateRequest(mortFactorTableName, IllustrationEffectiveDate.Value, IllustrationEffectiveDate.Value))
					{
						rateRequest.RateCriteria.SetCriteriaFromMapping("Gender", Life2_Gender);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Tobacco", Life2_TobaccoPremiumBasis);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Product", productCode);
						rateRequest.RateCriteria.SetCriteriaFromMapping("Duration", intZero);
						life2MortFactor = NinjectKernelHelper.GetKernel().Get<IRateCache>().GetRate(rateRequest);
					}
					// Base rates are scaled by the life's factor, so a table rate of 4.0 with a
					// factor of 0.9 becomes 3.6 per thousand.
					AsHelper.Resize(ref life1MortalityRates, AsHelper.GetMinLength(life1MortalityRates));
					for(int j = 0; j < life1MortalityRates.Count; j++)
					{
						life1MortalityRates[j] = (double)life1MortalityRates[j]*(double)life1MortFactor;
					}
					AsHelper.Resize(ref life2MortalityRates, AsHelper.GetMinLength(life2MortalityRates));
					for(int j = 0; j < life2MortalityRates.Count; j++)
					{
						life2MortalityRates[j] = (double)life2MortalityRates[j]*(double)life2MortFactor;
					}
					// The rated lists start empty, so they are sized from the base lists before
					// each slot is set to the base rate times the life's rating. The result is
					// capped at 1000 per thousand, so 3.6 with a rating of 2.5 becomes 9.0, and a
					// yearly death probability cannot exceed 1.
					AsHelper.Resize(ref life1RatedMortalityRates, AsHelper.GetMinLength(life1MortalityRates));
					for(int j = 0; j < life1RatedMortalityRates.Count; j++)
					{
						life1RatedMortalityRates[j] = AsHelper.MinOf(1000,(double)life1MortalityRates[j]*(double)Life1_MortalityRating);
					}
					AsHelper.Resize(ref life2RatedMortalityRates, AsHelper.GetMinLength(life2MortalityRates));
					for(int j = 0; j < life2RatedMortalityRates.Count; j++)
					{
						life2RatedMortalityRates[j] = AsHelper.MinOf(1000,(double)life2MortalityRates[j]*(double)Life2_MortalityRating);
					}
					// These lists hold a cumulative value for each year; only the last slot of
					// each is read after the loop.
					annuityFactors = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					annuityFactors.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(projectionYears)));
					ratedAnnuityFactors = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					ratedAnnuityFactors.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(projectionYears)));
					insuranceFactors = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					insuranceFactors.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(projectionYears)));
					ratedInsuranceFactors = new System.Collections.Generic.List<double?>(AsHelper.ToInt(projectionYears));
					ratedInsuranceFactors.AddRange(Enumerable.Repeat<double?>(0, AsHelper.ToInt(projectionYears)));
					// The survival, probability and factor accumulators restart at zero; year
					// index 0 in the loop overwrites them rather than adding to them.
					life1Survival = doubleZero;
					life2Survival = doubleZero;
					life1RatedSurvival = doubleZero;
					life2RatedSurvival = doubleZero;
					deathProbability = doubleZero;
					ratedDeathProbability = doubleZero;
					jointSurvival = doubleZero;
					priorLastSurvival = doubleZero;
					ratedJointSurvival = doubleZero;
					ratedPriorLastSurvival = doubleZero;
					annuityFactor = doubleZero;
					ratedAnnuityFactor = doubleZero;
					insuranceFactor = doubleZero;
					ratedInsuranceFactor = doubleZero;
					// Each year's term is multiplied by this factor raised to the policy duration,
					// so duration 1 uses it once and duration 3 uses its cube.
					discountFactor = 0.9756097560975611;
					// Annuity terms are added only while the duration is below this value; later
					// years carry the annuity sum forward unchanged.
					coiDuration = AsHelper.ToInt(AsHelper.ItemAtIndex(segmentRules, "COIDurationFromMap"));
					index = 0;
					// Each pass handles one policy year. Rates are per thousand, so every survival
					// step uses 1 - rate/1000.
					while(index<projectionYears)
					{
						yearIndex = index;
						duration = yearIndex+intOne;
						life1Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(life1MortalityRates,yearIndex));
						life2Rate = AsHelper.ToDouble(AsHelper.ItemAtIndex(life2MortalityRates,yearIndex));
						life1RatedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(life1RatedMortalityRates,yearIndex));
						life2RatedRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(life2RatedMortalityRates,yearIndex));
						// This is the attained age at the end of the year, so issue age 60 at year
						// index 0 gives 61.
						life1AttainedAge = duration+Life1_Age;
						life2AttainedAge = duration+Life2_Age;
						// Individual cumulative survivals are kept for every code except 03, which
						// works from joint survival alone.
						if (SegmentLivesType != livesTypeCode03)
						{
							if (yearIndex==intZero)
							{
								life1Survival = 1-life1Rate/1000;
								life1RatedSurvival = 1-life1RatedRate/1000;
								life2Survival = 1-life2Rate/1000;
								life2RatedSurvival = 1-life2RatedRate/1000;
							}
							if (yearIndex>intZero)
							{
								life1Survival = life1Survival*(1-life1Rate/1000);
								life2Survival = life2Survival*(1-life2Rate/1000);
								life1RatedSurvival = life1RatedSurvival*(1-life1RatedRate/1000);
								life2RatedSurvival = life2RatedSurvival*(1-life2RatedRate/1000);
							}
							// Past the maximum age, a life's survival is forced to zero even if
							// its rates would leave some.
							if (life1AttainedAge>maximumAge)
							{
								life1Survival = doubleZero;
								life1RatedSurvival = doubleZero;
							}
							if (life2AttainedAge>maximumAge)
							{
								life2Survival = doubleZero;
								life2RatedSurvival = doubleZero;
							}
						}
						// Code 03 takes the first-death probability: the chance that either life
						// dies this year, times the joint survival to the start of the year. At
						// year 0, q1=0.01 and q2=0.02 give 1-0.99*0.98=0.0298.
						if (SegmentLivesType == livesTypeCode03)
						{
							if (yearIndex==intZero)
							{
								deathProbability = 1-(1-life1Rate/1000)*(1-life2Rate/1000);
								ratedDeathProbability = 1-(1-life1RatedRate/1000)*(1-life2RatedRate/1000);
							}
							if (yearIndex>intZero)
							{
								deathProbability = jointSurvival*(1-(1-life1Rate/1000)*(1-life2Rate/1000));
								ratedDeathProbability = ratedJointSurvival*(1-(1-life1RatedRate/1000)*(1-life2RatedRate/1000));
							}
						}
						// For code 02, jointSurvival still holds last year's value at this point.
						// The year-0 term is therefore the chance that both lives died in year
						// one. Later terms reduce to the prior minus the current last-survivor
						// probability, the chance that the second death falls in this year. A
						// prior value of zero yields zero.
						if (SegmentLivesType == livesTypeCode02)
						{
							if (yearIndex==intZero)
							{
								deathProbability = 1-(1-(1-life1Survival)*(1-life2Survival));
								ratedDeathProbability = 1-(1-(1-life1RatedSurvival)*(1-life2RatedSurvival));
							}
							if (yearIndex>intZero)
							{
								if (jointSurvival>doubleZero)
								{
									deathProbability = (1-(1-(1-life1Survival)*(1-life2Survival))/jointSurvival)*jointSurvival;
								}
								if (jointSurvival==doubleZero)
								{
									deathProbability = doubleZero;
								}
								if (ratedJointSurvival>doubleZero)
								{
									ratedDeathProbability = (1-(1-(1-life1RatedSurvival)*(1-life2RatedSurvival))/ratedJointSurvival)*ratedJointSurvival;
								}
								if (ratedJointSurvival==doubleZero)
								{
									ratedDeathProbability = doubleZero;
								}
							}
						}
						// Code 04 uses the same last-survivor difference as 02, but it reads the
						// prior value from priorLastSurvival because jointSurvival holds the
						// joint-life product for this code. The guarded assignments that follow
						// decide the final value, giving zero when the prior value is zero.
						if (SegmentLivesType == livesTypeCode04)
						{
							if (yearIndex==intZero)
							{
								deathProbability = 1-(1-(1-life1Survival)*(1-life2Survival));
								ratedDeathProbability = 1-(1-(1-life1RatedSurvival)*(1-life2RatedSurvival));
							}
							if (yearIndex>intZero)
							{
								deathProbability = (1-(1-(1-life1Survival)*(1-life2Survival))/priorLastSurvival)*priorLastSurvival;
								ratedDeathProbability = (1-(1-(1-life1RatedSurvival)*(1-life2RatedSurvival))/ratedPriorLastSurvival)*ratedPriorLastSurvival;
								if (priorLastSurvival>doubleZero)
								{
									deathProbability = (1-(1-(1-life1Survival)*(1-life2Survival))/priorLastSurvival)*priorLastSurvival;
								}
								if (priorLastSurvival==doubleZero)
								{
									deathProbability = doubleZero;
								}
								if (ratedPriorLastSurvival>doubleZero)
								{
									ratedDeathProbability = (1-(1-(1-life1RatedSurvival)*(1-life2RatedSurvival))/ratedPriorLastSurvival)*ratedPriorLastSurvival;
								}
								if (ratedPriorLastSurvival==doubleZero)
								{
									ratedDeathProbability = doubleZero;
								}
							}
						}
						// These updates must come after the death probabilities, which rely on the
						// previous year's values. For 02, jointSurvival becomes the last-survivor
						// probability 1-(1-s1)(1-s2); for the other codes it is the product of
						// both lives' survival over all years so far.
						if (SegmentLivesType == livesTypeCode02)
						{
							jointSurvival = 1-(1-life1Survival)*(1-life2Survival);
							ratedJointSurvival = 1-(1-life1RatedSurvival)*(1-life2RatedSurvival);
						}
						if (SegmentLivesType != livesTypeCode02)
						{
							if (yearIndex==intZero)
							{
								jointSurvival = (1-life1Rate/1000)*(1-life2Rate/1000);
								ratedJointSurvival = (1-life1RatedRate/1000)*(1-life2RatedRate/1000);
							}
							if (yearIndex>intZero)
							{
								jointSurvival = jointSurvival*(1-life1Rate/1000)*(1-life2Rate/1000);
								ratedJointSurvival = ratedJointSurvival*(1-life1RatedRate/1000)*(1-life2RatedRate/1000);
							}
						}
						// Only code 04 keeps a separate last-survivor value, which the next pass
						// reads as the prior value.
						if (SegmentLivesType == livesTypeCode04)
						{
							priorLastSurvival = 1-(1-life1Survival)*(1-life2Survival);
							ratedPriorLastSurvival = 1-(1-life1RatedSurvival)*(1-life2RatedSurvival);
						}
						duration = yearIndex+intOne;
						// Year 0 seeds the sum with 1 for the payment at duration 0, then adds
						// survival times discount. With coiDuration 3, the sum has terms for
						// durations 0, 1 and 2.
						if (duration<coiDuration)
						{
							if (yearIndex==intZero)
							{
								annuityFactor = 1+jointSurvival*AsHelper.Pow(discountFactor,duration);
								ratedAnnuityFactor = 1+ratedJointSurvival*AsHelper.Pow(discountFactor,duration);
							}
							if (yearIndex>intZero)
							{
								annuityFactor = annuityFactor+jointSurvival*AsHelper.Pow(discountFactor,duration);
								ratedAnnuityFactor = ratedAnnuityFactor+ratedJointSurvival*AsHelper.Pow(discountFactor,duration);
							}
						}
						// The insurance sum grows every year regardless of coiDuration, with each
						// year's death probability discounted to its duration.
						if (yearIndex==intZero)
						{
							insuranceFactor = deathProbability*AsHelper.Pow(discountFactor,duration);
							ratedInsuranceFactor = ratedDeathProbability*AsHelper.Pow(discountFactor,duration);
						}
						if (yearIndex>intZero)
						{
							insuranceFactor = insuranceFactor+deathProbability*AsHelper.Pow(discountFactor,duration);
							ratedInsuranceFactor = ratedInsuranceFactor+ratedDeathProbability*AsHelper.Pow(discountFactor,duration);
						}
						// Each slot stores the running totals after this year.
						annuityFactors[yearIndex] = annuityFactor;
						ratedAnnuityFactors[yearIndex] = ratedAnnuityFactor;
						insuranceFactors[yearIndex] = insuranceFactor;
						ratedInsuranceFactors[yearIndex] = ratedInsuranceFactor;
						index = index+1;
					}
					// Index projectionYears - 1 is the last year, whose slot holds the totals over
					// the whole projection.
					insuranceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(insuranceFactors,projectionYears-1));
					ratedInsuranceValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedInsuranceFactors,projectionYears-1));
					annuityValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(annuityFactors,projectionYears-1));
					ratedAnnuityValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(ratedAnnuityFactors,projectionYears-1));
					// The premium per thousand is the insurance value over the annuity value, so
					// 0.30*1000/15 gives 20.0.
					premiumRate = insuranceValue * 1000d/annuityValue;
					ratedPremiumRate = ratedInsuranceValue * 1000d/ratedAnnuityValue;
					// The result is the rated premium over the standard premium, less one and
					// rounded to three places: 26.0/20.0 - 1 gives 0.3. This is on the same scale
					// as the single-life rating minus one.
					result = AsHelper.ToDouble(AsHelper.Round(ratedPremiumRate/premiumRate-doubleOne,3));
				}
			}
			return result;
		}
	}
}
