/*
 * Builds an array of survival probabilities from mortality rates given per thousand. Element 0 is
 * 1, and each later element is the previous one times (1 − q/1000), where q is the mortality rate
 * of the previous year. The result reaches the caller through the ref parameter, and the returned
 * string is always "NA".
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

using EB = FendeVan.Engine.Library;
using AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcSurvivalRateArray
	{
			static readonly IAsHelper AsHelper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		/// <summary>
		/// SurvivalRateArray is replaced with a new list of CalculationArraysLength elements, so
		/// whatever list the caller passed is dropped. MortalityRateArray must hold at least
		/// CalculationArraysLength − 1 entries, because indices up to length − 2 are read. A length
		/// of 0 gives an empty list.
		/// </summary>
		public static string Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, int CalculationArraysLength, System.Collections.Generic.List<System.Nullable<double>> MortalityRateArray, ref System.Collections.Generic.List<System.Nullable<double>> SurvivalRateArray)
		{
			double dgBigInteger = 0;
			int dgConstantInteger = 0;
			double dgConstantNumber1 = 0;
			double dgConstantZero = 0;
			int dgConstantZeroInteger = 0;
			int dgConstantNegative1Int = 0;
			double dgConstantNegative1 = 0;
			string baConstantChecked = string.Empty;
			string baConstantUnchecked = string.Empty;
			bool dgConstantTrue = false;
			bool dgConstantFalse = false;
			string baConstantCode01 = string.Empty;
			string baConstantCode00 = string.Empty;
			int dgConstantOne = 0;
			int dgConstantZeroInt = 0;
			string baConstantNA = string.Empty;
			double dgConstantPi = 0;
			int dgConstantTwo = 0;
			int rvIndex1 = 0;
			int rvIndex = 0;
			double pValue1 = 0;
			double pValue2 = 0;
			double rateValue = 0;

			//Constant Declarations
			dgBigInteger = AsHelper.ToDouble(999999999999L);
			dgConstantInteger = AsHelper.ToInt(1);
			dgConstantNumber1 = AsHelper.ToDouble(1);
			dgConstantZero = AsHelper.ToDouble(0);
			dgConstantZeroInteger = AsHelper.ToInt(0);
			dgConstantNegative1Int = AsHelper.ToInt(-1);
			dgConstantNegative1 = AsHelper.ToDouble(-1);
			baConstantChecked = System.Convert.ToString("CHECKED");
			baConstantUnchecked = System.Convert.ToString("UNCHECKED");
			dgConstantTrue = AsHelper.ToBool(true);
			dgConstantFalse = AsHelper.ToBool(false);
			baConstantCode01 = System.Convert.ToString("01");
			baConstantCode00 = System.Convert.ToString("00");
			dgConstantOne = AsHelper.ToInt(1);
			dgConstantZeroInt = AsHelper.ToInt(0);
			baConstantNA = System.Convert.ToString("NA");
			dgConstantPi = AsHelper.ToDouble(3.141592);
			dgConstantTwo = AsHelper.ToInt(2);
			rvIndex1 = 0;
			rvIndex = 0;
			pValue1 = 0;
			pValue2 = 0;
			rateValue = 0;

			//Function Source Code


			//Start Code

			SurvivalRateArray = new System.Collections.Generic.List<System.Nullable<double>>(AsHelper.ToInt(CalculationArraysLength));
			// Filling the list with zeros to its full length lets the loop assign each element by
			// index.
			SurvivalRateArray.AddRange(System.Linq.Enumerable.Repeat<System.Nullable<double>>(new System.Nullable<double>(dgConstantZero), AsHelper.ToInt(CalculationArraysLength)));

			//Find the Survival Rate
			for (rvIndex = 0; rvIndex < CalculationArraysLength; rvIndex++) {
				rvIndex1 = rvIndex;
				if (rvIndex1 == dgConstantZeroInt) {
					// The starting probability is 1, the base that every later product builds on.
					SurvivalRateArray[rvIndex1] = new System.Nullable<double>(dgConstantOne);
				}
				if (rvIndex1 > 0) {
					pValue1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalRateArray, (rvIndex1 - 1)));
					pValue2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityRateArray, (rvIndex1 - 1)));
					// Example: rates of 5 and 10 per thousand give 1 × (1 − 0.005) = 0.995 at
					// index 1 and 0.995 × (1 − 0.010) = 0.98505 at index 2. Each element needs the
					// one before it, so the loop must run in ascending order.
					rateValue = pValue1 * (1 - (pValue2 / 1000));
					SurvivalRateArray[rvIndex1] = new System.Nullable<double>(rateValue);
				}
			}
			// The string carries no data; callers get the array through the ref parameter.
			return baConstantNA;

		}
	}
}
