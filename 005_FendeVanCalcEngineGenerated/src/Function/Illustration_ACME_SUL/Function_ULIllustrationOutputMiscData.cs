/*
 * Copies scenario results into the output collection after an illustration run. It stores the
 * lapse flag, a lapse year and the last illustrated year from ScenarioDataCollection. It also
 * produces yearly versions of the fund value and service account interest-rate lists. When the
 * scenario has lapsed, the yearly fund value rates from the last illustrated year onward are set
 * to zero. The service account rates are stored without that change.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationOutputMiscData
	{
		
		
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		
		/// <summary>
		/// Reads from ScenarioDataCollection, writes into OutputArraysCollection, and returns that
		/// same output object; illusCtx is not read.
		/// </summary>
		public static System.Collections.Generic.Dictionary<string, object> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, System.Collections.Generic.Dictionary<string, object> ScenarioDataCollection, System.Collections.Generic.Dictionary<string, object> OutputArraysCollection)
		{
			Double numInfinity = 0;
			Int32 numOne = 0;
			Double decOne = 0;
			Double decZero = 0;
			Int32 numZero = 0;
			Int32 numMinusOne = 0;
			Double decMinusOne = 0;
			string strCHECKED = string.Empty;
			string strUNCHECKED = string.Empty;
			bool blnTrue = false;
			bool blnFalse = false;
			string strClonedPolicy = string.Empty;
			string strOriginalPolicy = string.Empty;
			Int32 numOriginalClonedFlagMaster = 0;
			Int32 numIllustratedScenarioIndicator = 0;
			string strValueNotAvailable = string.Empty;
			Double decMathPI = 0;
			Int32 numNA = 0;
			bool lapseFlagValue = false;
			int illustrationYearValue = 0;
			int lapseYearValue = 0;
			int lastIllustratedYearValue = 0;
			List<System.Nullable<double>> FundValueInterestRateArray = new List<System.Nullable<double>>();
			int YearlyFundValueInterestRateArrayLen = 0;
			int overSequenceValue = 0;
			int rowIndex = 0;
			int directAssignIndex = 0;
			List<System.Nullable<double>> YearlyFundValueInterestRateArray = new List<System.Nullable<double>>();
			List<System.Nullable<double>> ServiceAccountInterestRateArray = new List<System.Nullable<double>>();
			List<System.Nullable<double>> YearlyServiceAccountInterestRateArray = new List<System.Nullable<double>>();
			
			numInfinity = AsHelper.ToDouble(999999999999L);
			numOne = AsHelper.ToInt(1);
			decOne = AsHelper.ToDouble(1L);
			decZero = AsHelper.ToDouble(0L);
			numZero = AsHelper.ToInt(0L);
			numMinusOne = AsHelper.ToInt(-1L);
			decMinusOne = AsHelper.ToDouble(-1L);
			strCHECKED = System.Convert.ToString("CHECKED");
			strUNCHECKED = System.Convert.ToString("UNCHECKED");
			blnTrue = AsHelper.ToBool(true);
			blnFalse = AsHelper.ToBool(false);
			strClonedPolicy = System.Convert.ToString("01");
			strOriginalPolicy = System.Convert.ToString("00");
			numOriginalClonedFlagMaster = AsHelper.ToInt(1L);
			numIllustratedScenarioIndicator = AsHelper.ToInt(0L);
			strValueNotAvailable = System.Convert.ToString("NA");
			decMathPI = AsHelper.ToDouble(3.14159200000000018D);
			numNA = AsHelper.ToInt(2L);
			// The flag read here is the one the init function sets to false at the start.
			lapseFlagValue = AsHelper.ToBool(AsHelper.ItemAtIndex(ScenarioDataCollection, "LapseFlagKey"));
			AsHelper.CollectionSetValue(OutputArraysCollection, "LapseFlagKey", lapseFlagValue);
			illustrationYearValue = AsHelper.ToInt(AsHelper.ItemAtIndex(ScenarioDataCollection, "IllustrationYearKey"));
			// Without a lapse the lapse year is stored as 101.
			lapseYearValue = 101;
			if (lapseFlagValue == blnTrue)
			{
				// With a lapse the lapse year is the current illustration year. For example, a
				// lapse in year 12 stores 12.
				lapseYearValue = illustrationYearValue;
			}
			AsHelper.CollectionSetValue(OutputArraysCollection, "LapseYearKey", lapseYearValue);
			lastIllustratedYearValue = illustrationYearValue;
			if (lapseFlagValue == blnTrue)
			{
				// After a lapse the last illustrated year is one before the lapse year, so a lapse
				// in year 12 stores 11 here.
				lastIllustratedYearValue = illustrationYearValue - 1;
			}
			AsHelper.CollectionSetValue(OutputArraysCollection, "LastIllustratedYearKey", lastIllustratedYearValue);
			FundValueInterestRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
			FundValueInterestRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(decZero), AsHelper.ToInt(0)));
			// The monthly-level rate list is cast from the scenario; a non-matching stored type
			// throws InvalidCastException.
			FundValueInterestRateArray = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "FundValueInterestRateArrayKey")));
			// The yearly list is whatever AsHelper.Stride returns for step 12, and the zeroing
			// below edits that returned list.
			YearlyFundValueInterestRateArray = AsHelper.Stride(FundValueInterestRateArray, 12);
			YearlyFundValueInterestRateArrayLen = YearlyFundValueInterestRateArray.Count;
			if (lapseFlagValue == blnTrue)
			{
				// This is the number of entries from index lastIllustratedYearValue to the end.
				// With 100 yearly entries and a lapse in year 12, the last illustrated year is 11,
				// so this gives 89 and indexes 11 to 99 are zeroed. If the count is zero or
				// negative, the loop does not run.
				overSequenceValue = YearlyFundValueInterestRateArrayLen - lastIllustratedYearValue;
				for (int counterfixedStepCount54 = 0; counterfixedStepCount54 < overSequenceValue; counterfixedStepCount54++)
				{
					rowIndex = counterfixedStepCount54;
					// The index needs lastIllustratedYearValue >= 0. A lapse flagged in
					// illustration year 0 gives index -1, which the List indexer rejects with
					// ArgumentOutOfRangeException.
					directAssignIndex = lastIllustratedYearValue + rowIndex;
					YearlyFundValueInterestRateArray[directAssignIndex] = decZero;
				}
			}
			AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyFundValueInterestRateArrayKey", YearlyFundValueInterestRateArray);
			ServiceAccountInterestRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(0));
			ServiceAccountInterestRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(decZero), AsHelper.ToInt(0)));
			ServiceAccountInterestRateArray = ((System.Collections.Generic.List<System.Nullable<double>>)(AsHelper.ItemAtIndex(ScenarioDataCollection, "ServiceAccountInterestRateArrayKey")));
			// Built the same way as the fund value rates, but with no lapse zeroing, so its values
			// after a lapse come through as returned by Stride.
			YearlyServiceAccountInterestRateArray = AsHelper.Stride(ServiceAccountInterestRateArray, 12);
			AsHelper.CollectionSetValue(OutputArraysCollection, "YearlyServiceAccountInterestRateArrayKey", YearlyServiceAccountInterestRateArray);
			return OutputArraysCollection;
		}
	}
}
