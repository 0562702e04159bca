/*
 * Computes net single premium rates for the first base segment's insured and stores them in the
 * input collection under "NSPRateArrayKey". The code reads that insured's issue age, gender and
 * tobacco basis and builds a mortality rate array through
 * Function_ULIllustrationCalcMortalityRateArray. For a juvenile, the early entries come from a
 * second table; the rates are then scaled by the table rating. Survival rates, discount factors
 * and discounted benefit values derived from those rates feed
 * Function_ULIllustrationCalcNSPRateArray. The input dictionary is changed in place and returned.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcNSPFactors
	{
		/// <summary>
		/// Resolved once from the Ninject kernel when the class is first used, then shared by every
		/// call.
		/// </summary>
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static Dictionary<string, object> Execute(IllustrationContext illusCtx, Dictionary<string, object> IllustrationInputDataCollection)
		{
			Double constMaxSpecAmount = AsHelper.ToDouble(999999999999);
			Int32 constBaseYearlyArrayLength = AsHelper.ToInt(1);
			Double constRateMultiplier = AsHelper.ToDouble(1);
			Double constZero = AsHelper.ToDouble(0);
			Int32 PrimaryInsured = AsHelper.ToInt(0);
			Int32 constNeg1 = AsHelper.ToInt(-1);
			Double constNeg1D = AsHelper.ToDouble(-1);
			String constCHECKED = Convert.ToString("CHECKED");
			String constUNCHECKED = Convert.ToString("UNCHECKED");
			Boolean constsTrue = AsHelper.ToBool(true);
			Boolean constsFalse = AsHelper.ToBool(false);
			String constMonthOne = Convert.ToString("01");
			String constFirstDayOfMonth = Convert.ToString("00");
			Int32 constOne = AsHelper.ToInt(1);
			Int32 constZeroInt = AsHelper.ToInt(0);
			String constNA = Convert.ToString("NA");
			Double constPi = AsHelper.ToDouble(3.141592);
			Int32 constTwo = AsHelper.ToInt(2);
			Dictionary<string, object> SegmentsDataCollection = (Dictionary<string, object>) AsHelper.ItemAtIndex(IllustrationInputDataCollection, "SegmentsDataCollectionKey"); //Collection of segment base data.
			Dictionary<string, object> MortalityDataCollection = (Dictionary<string, object>) AsHelper.ItemAtIndex(IllustrationInputDataCollection, "MortalityDataCollectionKey"); //Contains the lookup tables and mortality table collections for the illustration.
			Dictionary<string, object> NPRCalculationRulesMap = (Dictionary<string, object>) AsHelper.ItemAtIndex(MortalityDataCollection, "NPRCalculationRulesMapKey");
			Dictionary<string, object> ULProductCalculationRulesMap = (Dictionary<string, object>) AsHelper.ItemAtIndex(IllustrationInputDataCollection, "ULProductCalculationRulesMapKey");
			String MortalityTableDescription = Convert.ToString(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "MortalityTableDescriptionFromMap"));
			Double interestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap"));
			Int32 YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearsToIllustrateKey"));
			List<Int32?> YearlyArray = new List<Int32?>((AsHelper.ToInt(0))); //holds list of 'yearly array' values starting from zero
			YearlyArray.AddRange(System.Linq.Enumerable.Repeat<Int32?>(0, AsHelper.ToInt(0)));
			List<Int32?> YearlyDurationArray = new List<Int32?>((AsHelper.ToInt(0))); //holds list of yearly duration values starting from '1'
			YearlyDurationArray.AddRange(System.Linq.Enumerable.Repeat<Int32?>(0, AsHelper.ToInt(0)));
			// The empty lists built above are replaced here, and the appends below go to the
			// DeepClone result rather than to YearlyArray itself.
			YearlyArray = (List<Int32?>)AsHelper.ItemAtIndex(IllustrationInputDataCollection, "YearDurationYearlyArrayKey"); //holds list of 'yearly array' values starting from zero
			YearlyDurationArray = (AsHelper.DeepClone(YearlyArray));
			// Extends the durations 15 years past the horizon: with YearsToIllustrate 40 the loop
			// appends 41 through 55. This matches Duration = YearsToIllustrate + 15, the length
			// given to the rate arrays below.
			Int32 PartialPlusDuration = 15;
			for(int x_forLoopVariable = 0;x_forLoopVariable < PartialPlusDuration;x_forLoopVariable++)
			{
				int x = x_forLoopVariable;
				Int32 CalculationIndex = x;
				Int32 YearlyReferenceNumber = CalculationIndex + constOne;
				YearlyDurationArray.Add(YearsToIllustrate + YearlyReferenceNumber);
			}
			List<String> BaseSegmentsGUIDArray = new List<String>((AsHelper.ToInt(0))); //Holds list of base policy segment GUIDs
			BaseSegmentsGUIDArray.AddRange(System.Linq.Enumerable.Repeat<String>(Convert.ToString(""), AsHelper.ToInt(0)));
			BaseSegmentsGUIDArray = (List<String>)AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseSegmentsGUIDArrayKey"); //Holds list of base policy segment GUIDs
			//Base Product Demographic Information
			String BaseSegmentGUID = Convert.ToString(AsHelper.ItemAtIndex(BaseSegmentsGUIDArray, PrimaryInsured));
			String BaseIssueAgeKeyName = "EffIssueAge_" + BaseSegmentGUID;
			Int32 BaseIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, BaseIssueAgeKeyName));
			String BaseGenderKeyName = "EffGender_" + BaseSegmentGUID;
			String BaseGender = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, BaseGenderKeyName));
			String BaseTobaccoPremiumBasisKeyName = "EffTobaccoPremiumBasis_" + BaseSegmentGUID;
			String BaseTobaccoPremiumBasis = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, BaseTobaccoPremiumBasisKeyName));
			Int32 Duration = YearsToIllustrate + 15;
			//Calculate the monthly mortality rate array for the base product demographic details
			String TableKeyName = "MortalityTableCollection_" + BaseGender + "_" + BaseTobaccoPremiumBasis;
			Dictionary<string, object> LookupMortalityTable = (Dictionary<string, object>) AsHelper.ItemAtIndex(MortalityDataCollection, TableKeyName);
			List<Double?> MortalityRateArray = new List<Double?>((AsHelper.ToInt(Duration)));
			MortalityRateArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(constZero, AsHelper.ToInt(Duration)));
			String functionMessage = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx, MortalityTableDescription, Duration, BaseIssueAge, LookupMortalityTable, ref MortalityRateArray);
			//--- If the insured is a juvenile, apply a different mortality table to select periods
			Int32 JuvenileIssueAgeLimit = AsHelper.ToInt(AsHelper.ItemAtIndex(ULProductCalculationRulesMap, "JuvenileIssueAgeLimitFromMap"));
			// Juvenile issues compute a second full-length array from a table keyed by the
			// juvenile tobacco value, then copy only its leading entries over the standard rates.
			if(BaseIssueAge < JuvenileIssueAgeLimit)
			{
				String BaseJuvenileTobaccoForNPR = Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileTobaccoForNPRKey"));
				Int32 BaseJuvenileAttainedAgeLimitForNPR = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, "BaseJuvenileAttainedAgeLimitForNPRKey"));
				String TableJuvenileKeyName = "MortalityTableCollection_" + BaseGender + "_" + BaseJuvenileTobaccoForNPR;
				LookupMortalityTable = (Dictionary<string, object>) AsHelper.ItemAtIndex(MortalityDataCollection, TableJuvenileKeyName);
				List<Double?> MortalityRateArray2 = new List<Double?>((AsHelper.ToInt(Duration)));
				MortalityRateArray2.AddRange(System.Linq.Enumerable.Repeat<Double?>(constZero, AsHelper.ToInt(Duration)));
				functionMessage = Function_ULIllustrationCalcMortalityRateArray.Execute(illusCtx, MortalityTableDescription, Duration, BaseIssueAge, LookupMortalityTable, ref MortalityRateArray2);
				// With issue age 5 and attained age limit 18, offset is 12, so entries 0 to 11
				// take juvenile rates. When the issue age is at least the limit minus one, offset
				// is zero or negative and nothing is copied.
				Int32 offset = BaseJuvenileAttainedAgeLimitForNPR - BaseIssueAge - constOne;
				for(int i = constZeroInt;i < offset;i++)
				{
					Int32 reverseIndex = i;
					Double asInsuranceAge = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityRateArray2, reverseIndex));
					MortalityRateArray[reverseIndex] = asInsuranceAge;
				}
			}
			String TableKeyRating = "EffPermTableRating_" + BaseSegmentGUID;
			Double TableRating = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, TableKeyRating));
			// A rating above 1 raises each rate: rating 2 turns 0.01 into 0.02, capped at 999.99.
			// Taking the maximum against the unrated copy means the cap never leaves a rate below
			// its unrated value.
			if(TableRating > constRateMultiplier)
			{
				List<Double?> TempArray = AsHelper.DeepClone(MortalityRateArray);
				AsHelper.Resize<Double?>(ref MortalityRateArray, AsHelper.GetMinLength(new IList[]{MortalityRateArray}));
				for(var i = 0;i < MortalityRateArray.Count;i++)
				{
					MortalityRateArray[i] = AsHelper.MinOf(999.99, TableRating * (Double)MortalityRateArray[i]);
				}
				AsHelper.Resize<Double?>(ref MortalityRateArray, AsHelper.GetMinLength(new IList[]{MortalityRateArray, TempArray}));
				for(var i = 0;i < MortalityRateArray.Count;i++)
				{
					MortalityRateArray[i] = AsHelper.MaxOf((Double)MortalityRateArray[i], (Double)TempArray[i]);
				}
			}
			// A rating below 1 lowers rates with no floor; a rating of 0 makes every rate 0. A
			// rating of exactly 1 matches neither branch and leaves the rates unchanged.
			if(TableRating < constRateMultiplier)
			{
				AsHelper.Resize<Double?>(ref MortalityRateArray, AsHelper.GetMinLength(new IList[]{MortalityRateArray}));
				for(var i = 0;i < MortalityRateArray.Count;i++)
				{
					MortalityRateArray[i] = AsHelper.MinOf(999.99, TableRating * (Double)MortalityRateArray[i]);
				}
			}
			List<Double?> SurvivalRateArray = new List<Double?>((AsHelper.ToInt(Duration)));
			SurvivalRateArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(constZero, AsHelper.ToInt(Duration)));
			// Survival rates are built from the adjusted mortality array, so the juvenile and
			// rating changes above carry into every later array.
			functionMessage = Function_ULIllustrationCalcSurvivalRateArray.Execute(illusCtx, Duration, MortalityRateArray, ref SurvivalRateArray);
			//Calculate the present value factor, basic mortality
			List<Double?> PresentValueFactorArray = new List<Double?>((AsHelper.ToInt(0)));
			PresentValueFactorArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			// The discount factor is (1 + interest)^-duration; with interest 0.04 and duration 2
			// it is about 0.9246. Its length follows YearlyDurationArray, not Duration.
			AsHelper.Resize<Double?>(ref PresentValueFactorArray, AsHelper.GetMinLength(new IList[]{YearlyDurationArray}));
			for(var i = 0;i < PresentValueFactorArray.Count;i++)
			{
				PresentValueFactorArray[i] = AsHelper.Pow(constRateMultiplier + interestRate, -(Int32)YearlyDurationArray[i]);
			}
			List<Double?> PresentValueBenefitArray = new List<Double?>((AsHelper.ToInt(0)));
			PresentValueBenefitArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(0)));
			// Each discounted benefit is mortality times survival times discount factor at the
			// same index. With 0.01, 0.95 and 0.9246 it gives about 0.00878. The array length is
			// the shortest of the three inputs.
			AsHelper.Resize<Double?>(ref PresentValueBenefitArray, AsHelper.GetMinLength(new IList[]{MortalityRateArray, SurvivalRateArray, PresentValueFactorArray}));
			for(var i = 0;i < PresentValueBenefitArray.Count;i++)
			{
				PresentValueBenefitArray[i] = (Double)MortalityRateArray[i] * (Double)SurvivalRateArray[i] * (Double)PresentValueFactorArray[i];
			}
			//Calculate the NSP-NPR rate array that will be used in future calculations
			List<Double?> NSPNPRRateArray = new List<Double?>((AsHelper.ToInt(Duration)));
			NSPNPRRateArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(Duration)));
			// The NSP step reads all four arrays by index and sums the benefit values backward;
			// its result replaces whatever "NSPRateArrayKey" held before.
			functionMessage = Function_ULIllustrationCalcNSPRateArray.Execute(illusCtx, Duration, NPRCalculationRulesMap, MortalityRateArray, SurvivalRateArray, PresentValueFactorArray, PresentValueBenefitArray, ref NSPNPRRateArray);
			AsHelper.CollectionSetValue(IllustrationInputDataCollection, "NSPRateArrayKey", NSPNPRRateArray);
			return IllustrationInputDataCollection;
		}
	}

}
