/*
 * Computes a base segment's yearly and monthly premium arrays from cost-of-insurance rates and
 * writes them into the premiums dictionary. Execute reads the horizon and effective date from the
 * illustration input, the product, amount, age, gender, tobacco basis, rating factor and trigger
 * array from the segment data. It then derives a band key and segment rules through sibling
 * functions. Rates are either calculated or taken from PremiumsDataCollection, depending on the
 * trial-solve flag found there. Each output array is a rounded per-year product of the rates, the
 * amount, the triggers and the rating factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII   
{
	public static class Function_CIIIllustrationCalcBasePremium
	{
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, and shared by every
        /// call of Execute.
        /// </summary>
        private static readonly FendeVan.Engine.Library.Helpers.Interface.IAsHelper AsHelper = Ninject.ResolutionExtensions.Get<FendeVan.Engine.Library.Helpers.Interface.IAsHelper>(FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel());

		public static Dictionary<String, Object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx , Dictionary<String, Object> IllustrationInputDataCollection , Dictionary<String, Object> SegmentsDataCollection , Dictionary<String, Object> RolesDataCollection , Dictionary<String, Object> PremiumsDataCollection)
		{
			int TrialSolveFlagTrue = default(int);
			Double FactorOneValue = default(Double);
			Double FactorZeroValue = default(Double);
			int TrialSolveFlagFalse = default(int);
			Double MonthlyPremiumFactor = default(Double);
			int YearsToIllustrate = default(int);
			List<int?> BaseCOITriggerArray = default(List<int?>);
			DateTime? ValuationDate = new DateTime?(DateTime.MinValue);
			String BaseSegmentProductCode = default(String);
			Double BaseReserveAmount = default(Double);
			int BaseSegmentEffIssueAge = default(int);
			String ProductTableKey = default(String);
			String BaseSegmentShortName = default(String);
			Dictionary<String, Object> SegBackendRulesCollection = new Dictionary<String, Object>();
			String BaseSegmentEffGender = default(String);
			String BaseSegmentEffSmokerStatus = default(String);
			String BaseSegmentSmokerUnderwriting = default(String);
			List<double?> BaseCOIRateArray = new List<double?>();
			int ExecutingTrialSolveFlag = default(int);
			String GetCIIRatesMessage = default(String);
			Double BaseSegmentEffRatingFactor = default(Double);
			List<double?> BaseUnratedPremiumArray = new List<double?>();
			List<double?> BaseRatedCOIRateArray = new List<double?>();
			List<double?> BaseRatedPremiumArray = new List<double?>();
			List<double?> BasePremiumArray = new List<double?>();
			List<double?> MonthlyBaseUnratedPremiumArray = new List<double?>();
			List<double?> MonthlyBaseRatedPremiumArray = new List<double?>();
			TrialSolveFlagTrue = AsHelper.ToInt(1);
			FactorOneValue = AsHelper.ToDouble(1);
			FactorZeroValue = AsHelper.ToDouble(0);
			TrialSolveFlagFalse = AsHelper.ToInt(0);
			// Multiplier that turns an annual premium into the monthly figure stored at the end.
			MonthlyPremiumFactor = AsHelper.ToDouble(0.09);
			YearsToIllustrate = AsHelper.ToInt(AsHelper.ItemAtIndex(IllustrationInputDataCollection, (String)("YearsToIllustrateKey")));
			BaseCOITriggerArray = new List<int?>(AsHelper.ToInt(YearsToIllustrate));
			BaseCOITriggerArray.AddRange(Enumerable.Repeat(new int?(0), AsHelper.ToInt(YearsToIllustrate)));
			// The trigger list used from here on is the one held in SegmentsDataCollection. Each
			// year's premium is multiplied by its entry, so a 0 entry yields a 0 premium for that
			// year.
			BaseCOITriggerArray = (List<int?>) AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseCOITriggerArrayKey"));
			ValuationDate = AsHelper.ConvertToDateTime(AsHelper.ItemAtIndex(IllustrationInputDataCollection, (String)("IllustrationEffectiveDateKey")));
			BaseSegmentProductCode = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentProductCodeKey")));
			BaseReserveAmount = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseAmountKey")));
			BaseSegmentEffIssueAge = AsHelper.ToInt(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentEffIssueAgeKey")));
			// The band depends on product code, amount and issue age. It is saved under BandKey
			// and also drives the rate lookup below.
			ProductTableKey = Function_CIIIllustrationGetBand.Execute(illusCtx , BaseSegmentProductCode , BaseReserveAmount , BaseSegmentEffIssueAge);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("BandKey"), ProductTableKey);
			BaseSegmentShortName = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentShortNameKey")));
			SegBackendRulesCollection = Function_CIIIllustrationGetSegmentsRules.Execute(illusCtx , BaseSegmentShortName);
			BaseSegmentEffGender = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentEffGenderKey")));
			BaseSegmentEffSmokerStatus = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentEffTobaccoPremiumBasisKey")));
			BaseSegmentSmokerUnderwriting = System.Convert.ToString(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentLivesTypeKey")));
			BaseCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			// Zero-filled to the full horizon, so if the trial-solve flag is neither 0 nor 1,
			// every rate stays 0.
			BaseCOIRateArray.AddRange(Enumerable.Repeat(new double?(FactorZeroValue), AsHelper.ToInt(YearsToIllustrate)));
			ExecutingTrialSolveFlag = AsHelper.ToInt(AsHelper.ItemAtIndex(PremiumsDataCollection, (String)("ExecutingTrialSolveKey")));
			// Flag 0 computes fresh rates, filled into the list passed by ref.
			if (ExecutingTrialSolveFlag == TrialSolveFlagFalse) {
				GetCIIRatesMessage = Function_CIIIllustrationCalcBaseCOIRateArray.Execute(illusCtx , YearsToIllustrate , BaseSegmentEffIssueAge , ValuationDate , BaseSegmentEffGender , BaseSegmentEffSmokerStatus , ProductTableKey , BaseSegmentSmokerUnderwriting , SegBackendRulesCollection, ref BaseCOIRateArray);
			}
			// Flag 1 reuses the rate list saved under BaseCOIRateArrayKey, which this method
			// writes at its end, so a non-trial pass must run first. A stored value that is not a
			// List<double?> makes the cast throw.
			if (ExecutingTrialSolveFlag == TrialSolveFlagTrue) {
				BaseCOIRateArray = (List<double?>) AsHelper.ItemAtIndex(PremiumsDataCollection, (String)("BaseCOIRateArrayKey"));
			}
			BaseSegmentEffRatingFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(SegmentsDataCollection, (String)("BaseSegmentEffRatingFactorKey")));
			BaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			BaseUnratedPremiumArray.AddRange(Enumerable.Repeat(new double?(FactorZeroValue), AsHelper.ToInt(YearsToIllustrate)));
			// The length is cut to the shorter of the rate and trigger lists, so the loop below
			// indexes only positions present in both.
			AsHelper.Resize<double?>(ref BaseUnratedPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseCOIRateArray, BaseCOITriggerArray}));
			for (int count_3 = 0; count_3 < BaseUnratedPremiumArray.Count; count_3++)
			{
				// Rates are per thousand of the amount. For example, rate 2.5, amount 100000 and
				// trigger 1 give 2.5 × 100000 × 0.001 = 250.00. A null rate or trigger entry makes
				// .Value throw.
				BaseUnratedPremiumArray[count_3] = new double?(AsHelper.Round(BaseCOIRateArray[count_3].Value * BaseReserveAmount * 0.001 * BaseCOITriggerArray[count_3].Value, 2));
			}
			BaseRatedCOIRateArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			BaseRatedCOIRateArray.AddRange(Enumerable.Repeat(new double?(FactorZeroValue), AsHelper.ToInt(YearsToIllustrate)));
			AsHelper.Resize<double?>(ref BaseRatedCOIRateArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseCOIRateArray}));
			for (int count_4 = 0; count_4 < BaseRatedCOIRateArray.Count; count_4++)
			{
				// Extra rate from substandard rating: the rate times (factor − 1), floored at 0.
				// Rate 2.5 with factor 1.5 gives 1.25, while a factor of 1 or less gives 0.
				BaseRatedCOIRateArray[count_4] = new double?(AsHelper.Round(AsHelper.MaxOf(BaseCOIRateArray[count_4].Value * (BaseSegmentEffRatingFactor - FactorOneValue) , 0.0), 2));
			}
			BaseRatedPremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			BaseRatedPremiumArray.AddRange(Enumerable.Repeat(new double?(FactorZeroValue), AsHelper.ToInt(YearsToIllustrate)));
			AsHelper.Resize<double?>(ref BaseRatedPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseRatedCOIRateArray, BaseCOITriggerArray}));
			for (int count_5 = 0; count_5 < BaseRatedPremiumArray.Count; count_5++)
			{
				// Same per-thousand step on the extra rate. With 1.25, 100000 and trigger 1, this
				// gives 125.00.
				BaseRatedPremiumArray[count_5] = new double?(AsHelper.Round(BaseRatedCOIRateArray[count_5].Value * BaseReserveAmount * 0.001 * BaseCOITriggerArray[count_5].Value, 2));
			}
			BasePremiumArray = new List<double?>(AsHelper.ToInt(YearsToIllustrate));
			BasePremiumArray.AddRange(Enumerable.Repeat(new double?(FactorZeroValue), AsHelper.ToInt(YearsToIllustrate)));
			AsHelper.Resize<double?>(ref BasePremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseUnratedPremiumArray, BaseRatedPremiumArray, BaseCOITriggerArray}));
			for (int count_8 = 0; count_8 < BasePremiumArray.Count; count_8++)
			{
				// The trigger multiplies the sum again, on top of the factor already in each
				// component. With 250.00, 125.00 and trigger 1, the total is 375.00.
				BasePremiumArray[count_8] = new double?(AsHelper.Round((BaseUnratedPremiumArray[count_8].Value + BaseRatedPremiumArray[count_8].Value) * BaseCOITriggerArray[count_8].Value, 2));
			}
			// Starts empty. The resize below sets its length to match the annual unrated array
			// before the loop fills it.
			MonthlyBaseUnratedPremiumArray = new List<double?>(AsHelper.ToInt(0));
			MonthlyBaseUnratedPremiumArray.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			AsHelper.Resize<double?>(ref MonthlyBaseUnratedPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseUnratedPremiumArray}));
			for (int count_6 = 0; count_6 < MonthlyBaseUnratedPremiumArray.Count; count_6++)
			{
				// Monthly figure is the annual figure times 0.09, rounded: 250.00 gives 22.50.
				MonthlyBaseUnratedPremiumArray[count_6] = new double?(AsHelper.Round(BaseUnratedPremiumArray[count_6].Value * MonthlyPremiumFactor, 2));
			}
			MonthlyBaseRatedPremiumArray = new List<double?>(AsHelper.ToInt(0));
			MonthlyBaseRatedPremiumArray.AddRange(Enumerable.Repeat(new double?(0.0), AsHelper.ToInt(0)));
			AsHelper.Resize<double?>(ref MonthlyBaseRatedPremiumArray, AsHelper.GetMinLength(new System.Collections.IList[] {BaseRatedPremiumArray}));
			for (int count_7 = 0; count_7 < MonthlyBaseRatedPremiumArray.Count; count_7++)
			{
				// The rated side works the same way: 125.00 × 0.09 gives 11.25.
				MonthlyBaseRatedPremiumArray[count_7] = new double?(AsHelper.Round(BaseRatedPremiumArray[count_7].Value * MonthlyPremiumFactor, 2));
			}
			// Stored so that a later trial-solve call can reuse these rates instead of recomputing
			// them.
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("BaseCOIRateArrayKey"), BaseCOIRateArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("BaseUnratedPremiumArrayKey"), BaseUnratedPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("BaseRatedPremiumArrayKey"), BaseRatedPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("BasePremiumArrayKey"), BasePremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("MonthlyBaseUnratedPremiumArrayKey"), MonthlyBaseUnratedPremiumArray);
			AsHelper.CollectionSetValue(PremiumsDataCollection, (String)("MonthlyBaseRatedPremiumArrayKey"), MonthlyBaseRatedPremiumArray);
			// The same dictionary that was passed in is returned, now holding the band and all six
			// arrays.
			return PremiumsDataCollection;
		}
	}
}
