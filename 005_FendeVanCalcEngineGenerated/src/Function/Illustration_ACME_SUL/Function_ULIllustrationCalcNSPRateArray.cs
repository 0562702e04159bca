/*
 * Fills an NSP rate array by walking the indices from last to first. A running sum of the
 * discounted benefit values at all later indices is scaled by the survival rate and discount
 * factor to give each index's rate. Special cases set fixed values, and "NA" is always returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_ULIllustrationCalcNSPRateArray
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static String Execute(IllustrationContext illusCtx, Int32 CalculationArraysLength, Dictionary<string, object> NPRCalculationRulesMap, List<Double?> MortalityRateArray, List<Double?> SurvivalRateArray, List<Double?> PresentValueFactorArray, List<Double?> PresentValueBenefitArray, ref List<Double?> NSPRateArray)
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
			Double interestRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap"));
			// The ref argument is replaced with a new zero-filled list of CalculationArraysLength
			// entries, so the caller's pre-sized list is not reused.
			NSPRateArray = new List<Double?>((AsHelper.ToInt(CalculationArraysLength)));
			NSPRateArray.AddRange(System.Linq.Enumerable.Repeat<Double?>(0d, AsHelper.ToInt(CalculationArraysLength)));
			// Added to only after each write, so while index r is written it holds the benefit
			// values of indices r+1 onward.
			Double SumOfInsuranceAmounts = constZero;
			Double checksurvivalrate = constZero;
			Double NSPPlusNPR = 0d;
			for(int x_forLoopVariable = 0;x_forLoopVariable < CalculationArraysLength;x_forLoopVariable++)
			{
				int x = x_forLoopVariable;
				Int32 YearsToIllustrate = x;
				// Runs backward: with length 3, x = 0, 1, 2 writes indices 2, 1, 0.
				Int32 reverseOffset = CalculationArraysLength - constOne - YearsToIllustrate;
				// The last index always gets 1000.
				if(YearsToIllustrate == PrimaryInsured)
				{
					NSPPlusNPR = 1000;
				}
				if(YearsToIllustrate > PrimaryInsured)
				{
					Double mortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex(MortalityRateArray, reverseOffset));
					// Survival is read one index ahead, which stays in range because this branch
					// never runs for the last index.
					checksurvivalrate = AsHelper.ToDouble(AsHelper.ItemAtIndex(SurvivalRateArray, reverseOffset + constOne));
					if(checksurvivalrate > constZero && mortalityRate < 999.99)
					{
						Double presentValueFactor = AsHelper.ToDouble(AsHelper.ItemAtIndex(PresentValueFactorArray, reverseOffset));
						// The rate is the square root of (1 + interest), divided by (next survival
						// × discount factor), times the later benefit sum. With length 3, index 1
						// gets sqrt(1+i) / (S[2] × V[1]) × B[2].
						NSPPlusNPR = AsHelper.Pow(constRateMultiplier + interestRate, 0.5) / (checksurvivalrate * presentValueFactor) * SumOfInsuranceAmounts;
					}
					// The checks run in order, so a mortality rate of 999.99 or more overrides
					// both earlier results. A negative survival rate below that mortality limit
					// matches none of them and keeps the value from the previous index.
					if(checksurvivalrate == constZero)
					{
						NSPPlusNPR = AsHelper.ToDouble(1000);
					}
					if(mortalityRate >= 999.99)
					{
						NSPPlusNPR = AsHelper.ToDouble(982.94604196);
					}
				}
				NSPRateArray[reverseOffset] = NSPPlusNPR;
				Double presentValueAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(PresentValueBenefitArray, reverseOffset));
				SumOfInsuranceAmounts += presentValueAmt;
			}
			return constNA;
		}
	}

}
