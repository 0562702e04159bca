using System;
using System.Collections.Generic;
using System.Linq;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
	/// <summary>
	/// Computes NSP rate factors by working backward from the last year. Each year's rate depends
	/// on the sum of benefit values for the years after it.
	/// </summary>
	public static class Function_ULIllustrationCalcNSPRateArray
	{
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
        /// <summary>
        /// Every input array must hold at least CalculationArraysLength entries. SurvivalRateArray
        /// is read one index further on, at actualIndx + 1. Returns "NA".
        /// </summary>
        public static String Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, Int32 CalculationArraysLength, Dictionary<String, Object> NPRCalculationRulesMap, List<Nullable<Double>> MortalityRateArray, List<Nullable<Double>> SurvivalRateArray, List<Nullable<Double>> PresentValueFactorArray, List<Nullable<Double>> PresentValueBenefitArray, ref List<Nullable<Double>> NSPRateArray)
        {
            Double LC_Infinity = AsHelper.ToDouble(999999999999L); // <PARAM type="PARM_COMPUTATION" id="SysParmLCINFINITY" />
            Int32 LC_One = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONE" />
            Double LC_OneDollar = AsHelper.ToDouble(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCONEDLR" />
            Double LC_Zero = AsHelper.ToDouble(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO" />
            Int32 LC_Zero_Int = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZEROINT" />
            Int32 LC_NegativeOne_Int = AsHelper.ToInt(-1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONEINT" />
            Double LC_NegativeOne = AsHelper.ToDouble(-1.0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCMINUSONE" />
            String LC_Checked = Convert.ToString("CHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCCHECKED" />
            String LC_UnChecked = Convert.ToString("UNCHECKED"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCUNCHECKED" />
            Boolean LC_BooleanTrue = AsHelper.ToBool(true); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTRUE" />
            Boolean LC_BooleanFalse = AsHelper.ToBool(false); // <PARAM type="PARM_COMPUTATION" id="SysParmLCFALSE" />
            String LC_YES = Convert.ToString("01"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_YES" />
            String LC_NO = Convert.ToString("00"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCRIDERSPEC_NO" />
            Int32 LC_BaseSegment = AsHelper.ToInt(1); // <PARAM type="PARM_COMPUTATION" id="SysParmLCBASESEG" />
            Int32 LC_Zero1 = AsHelper.ToInt(0); // <PARAM type="PARM_COMPUTATION" id="SysParmLCZERO1" />
            String LC_NA = Convert.ToString("NA"); // <PARAM type="PARM_COMPUTATION" id="SysParmLCNA" />
            Double LC_3_14_159_264 = AsHelper.ToDouble(3.141592); // <PARAM type="PARM_COMPUTATION" id="SysParmLC3_14_159_264" />
            Int32 LC_Two_Int = AsHelper.ToInt(2); // <PARAM type="PARM_COMPUTATION" id="SysParmLCTWOINT" />
			// <PARAM type="ATTRIBUTE" id="InterestRateFromMapKey" name="InterestRateFromMap">
			Double InterestRateFromMap = AsHelper.ToDouble(AsHelper.ItemAtIndex(NPRCalculationRulesMap, "InterestRateFromMap"));
			// </PARAM>
			// <PARAM type="ARRAY" id="NSPRateArrayLclKey" name="NSPRateArrayLcl">
			NSPRateArray = new List<Nullable<Double>>(AsHelper.ToInt(CalculationArraysLength));
			// The ref list is replaced by a new zero-filled list of the requested length, so the
			// caller's list object is not reused.
			NSPRateArray.AddRange(Enumerable.Repeat<Nullable<Double>>(0.0, (AsHelper.ToInt(CalculationArraysLength))));
			// </PARAM>
			// <BLOCK type="ASSIGNMENT">
			Double paymentAmt = LC_Zero;
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			Double dblSurvivalRate = LC_Zero;
			// </BLOCK>
			// <BLOCK type="ASSIGNMENT">
			Double nspRate = 0.0;
			// </BLOCK>
			// <BLOCK type="FOR">
			for (Int32 i = 0; i < CalculationArraysLength; i++)
			// </BLOCK>
			{
				// <BLOCK type="ASSIGNMENT">
				Int32 idx = i;
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				Int32 actualIndx = CalculationArraysLength - 1 - idx;
				// </BLOCK>
				// <BLOCK type="IF">
				if (idx == LC_Zero_Int)
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					nspRate = 1000.0;
					// </BLOCK>
				}
				// <BLOCK type="IF">
				if (idx > LC_Zero_Int)
				// </BLOCK>
				{
					// <BLOCK type="ASSIGNMENT">
					Double mortalityRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)MortalityRateArray, actualIndx));
					// </BLOCK>
					// <BLOCK type="ASSIGNMENT">
					dblSurvivalRate = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)SurvivalRateArray, actualIndx + 1));
					// </BLOCK>
					// <BLOCK type="IF">
					if (dblSurvivalRate > LC_Zero && mortalityRate < 999.99)
					// </BLOCK>
					{
						// <BLOCK type="ASSIGNMENT">
						Double presentVal = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)PresentValueFactorArray, actualIndx));
						// </BLOCK>
						// <BLOCK type="ASSIGNMENT">
						nspRate = (AsHelper.Pow(1.0 + InterestRateFromMap, 0.5) / (dblSurvivalRate * presentVal)) * paymentAmt;
						// </BLOCK>
					}
					// <BLOCK type="IF">
					if (dblSurvivalRate == LC_Zero)
					// </BLOCK>
					{
						// <BLOCK type="ASSIGNMENT">
						nspRate = AsHelper.ToDouble(1000);
						// </BLOCK>
					}
					// <BLOCK type="IF">
					if (mortalityRate >= 999.99)
					// </BLOCK>
					{
						// <BLOCK type="ASSIGNMENT">
						nspRate = AsHelper.ToDouble(982.94604196);
						// </BLOCK>
					}
				} // IF
				// <BLOCK type="ASSIGNMENT">
				NSPRateArray[actualIndx] = nspRate;
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				Double prsntvalbenefit = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList)PresentValueBenefitArray, actualIndx));
				// </BLOCK>
				// <BLOCK type="ASSIGNMENT">
				paymentAmt += prsntvalbenefit;
				// </BLOCK>
			} // FOR
			// <BLOCK type="RET">
			return LC_NA;
			
		}
	}
}
