/*
 * Computes an internal rate of return for each illustrated period by treating the period's inflow
 * and outflow amounts as polynomial coefficients and searching for a root. Each period adds to two
 * coefficient lists: one in discount-factor form, where a root x gives rate 1/x − 1, and its
 * reverse, where a root x gives rate x − 1. Function_CalcSturmSequence and
 * Function_CalcSturmNumberOfSolutions count the roots in [0, 1] and bisect down to a one-root
 * bracket. If that fails, a 0.01-step sign scan takes over. The bracket is then refined on a
 * 0.0001 rate grid using Function_CalcPolynomialValue. Both coefficient lists carry over from one
 * period to the next, so periods must be processed in order.
 */
using System;
using System.Collections.Generic;
using Ninject;
using System.Linq;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR
{
    public static class Function_ULIllustrationCalcIRR
    {
           /// <summary>
           /// Resolved once from the Ninject kernel when the class is first used, then shared by
           /// every call. The conversions, rounding and list edits below go through it.
           /// </summary>
           static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    
           /// <summary>
           /// pAmountINArray and pAmountOUTArray are read by index 0..n−1, so each needs at least
           /// pPeriodToIllustrate entries. rIRRArray is replaced by a new list of n zeros and
           /// filled one slot per period. With pPeriodToIllustrate 0 the loop never runs, rIRRArray
           /// stays empty and 0 is returned.
           /// </summary>
           public static double Execute(IllustrationContext illusCtx, int pPeriodToIllustrate, List<double?> pAmountOUTArray, List<double?> pAmountINArray, ref List<double?> rIRRArray)
          {
    		double vv99999999 = 0;
    		int vv1 = 0;
    		double vv1Dec = 0;
    		double vv0 = 0;
    		int vv0Int = 0;
    		int vvMinus1 = 0;
    		double vvMinus1Dec = 0;
    		string vvCHECKED = "";
    		string vvUNCHECKED = "";
    		bool vvTrue = false;
    		bool vvFalse = false;
    		string vv01 = "";
    		string vv00 = "";
    		int vv1Int = 0;
    		int vv0Int2 = 0;
    		string vvNa = "";
    		double vvPiNumber = 0;
    		int vvIrrCalculationMethod = 0;
    		double vvAccuracy = 0;
    		int vvPolynomialDegree = 0;
    		int vvLoop = 0;
    		double vvhelpNumber = 0;
    		List<double?> vvDegreeArray = new List<double?>();
    		int vvCounter = 0;
    		int vvi = 0;
    		string vvCalculationMethod = "";
    		double vvAlpha = 0;
    		bool vvSolutionFoundLower = false;
    		bool vvSolutionFoundLower2 = false;
    		double vvPolynomialValue = 0;
    		double vvPolynomialValue2 = 0;
    		List<double?> vvCoefficentArray = new List<double?>();
    		List<double?> vvCoefficentArray2 = new List<double?>();
    		double vvMaxSturmValue = 0;
    		double vvMinSturmValue = 0;
    		Dictionary<string, object> vvSturmSequenceArray = new Dictionary<string, object>();
    		Dictionary<string, object> vvSturmSequenceArray2 = new Dictionary<string, object>();
    		double vvUndefinedRate = 0;
    		double vvLowerBoundary = 0;
    		double vvUpperBoundary = 0;
    		int vvNumberOfSolutions = 0;
    		int vvNumberOfSolutions2 = 0;
    		int vvNumberOfSolutions3 = 0;
    		int vvNumberOfSolutions4 = 0;
    		int vvDivideNumber2 = 0;
    		bool vvAlphaIntervalExitLoop = false;
    		int vvj = 0;
    		double vvhelpNumber2 = 0;
    		List<double?> vvAlphaIntervallArray = new List<double?>();
    		List<double?> vvFunctionValueArray = new List<double?>();
    		List<double?> vvUpperBoundaryArray = new List<double?>();
    		List<double?> vvLowerBoundaryArray = new List<double?>();
    		int vvDivideNumber3 = 0;
    		double vvProduct = 0;
    		double vvProduct2 = 0;
    		double vvhelpNumber3 = 0;
    		double vvFirstCoefficient = 0;
    		double vvAlpha2 = 0;
    		int vvStepCounter = 0;
    		double vvLowerValue = 0;
    		double vvErrorBoundary2 = 0;
    		double vvh2 = 0;
    		bool vvSearchUp = false;
    		bool vvSearchDown = false;
    		int vvMaxCounter2 = 0;
    		int vvMaxCounter3 = 0;
    		double vvFunctionValue = 0;
    		List<double?> vvAlphaArray = new List<double?>();
    		List<double?> vvFunctionValueArray2 = new List<double?>();
    		int vvFinalNumberOfSolutions = 0;
    		double vvAlphaLowerBoundary = 0;
    		double vvAlphaUpperBoundary = 0;
    		double vvLowerRate = 0;
    		double vvLowerRateRounded = 0;
    		double vvLowerRateValue = 0;
    		double vvUpperRate = 0;
    		double vvUpperRateRounded = 0;
    		double vvUpperRateValue = 0;
    		List<double?> vvCoefficentArray3 = new List<double?>();
    		double vvErrorBoundary = 0;
    		int vvk = 0;
    		int vvk2 = 0;
    		double vvi2 = 0;
    		List<double?> vvRateArray = new List<double?>();
    		double vvProduct3 = 0;
    		List<double?> vvUpperRateArray = new List<double?>();
    		List<double?> vvUpperValueArray = new List<double?>();
    		List<double?> vvLowerRateArray = new List<double?>();
    		List<double?> vvLowerValueArray = new List<double?>();
    		double vvUpperAbsValue = 0;
    		double vvLowerAbsValue = 0;
    		int mExitLoopVV1;
    		int mExitLoopVV2;
    		int mExitLoopVV3;
    		int mExitLoopVV4;
    		int mExitLoopVV5;
    		vv99999999 = AsHelper.ToDouble((object)999999999999);
    		vv1 = AsHelper.ToInt(1);
    		vv1Dec = AsHelper.ToDouble((object)1);
    		vv0 = AsHelper.ToDouble((object)0);
    		vv0Int = AsHelper.ToInt(0);
    		vvMinus1 = AsHelper.ToInt(-1);
    		vvMinus1Dec = AsHelper.ToDouble((object)-1);
    		vvCHECKED = Convert.ToString("CHECKED");
    		vvUNCHECKED = Convert.ToString("UNCHECKED");
    		vvTrue = AsHelper.ToBool(true);
    		vvFalse = AsHelper.ToBool(false);
    		vv01 = Convert.ToString("01");
    		vv00 = Convert.ToString("00");
    		vv1Int = AsHelper.ToInt(1);
    		vv0Int2 = AsHelper.ToInt(0);
    		vvNa = Convert.ToString("NA");
    		vvPiNumber = AsHelper.ToDouble((object)3.141592);
    		vvIrrCalculationMethod = AsHelper.ToInt(2);
    		vvAccuracy = vv0;
    		vvPolynomialDegree = AsHelper.ToInt(1);
    		rIRRArray = new List<double?>(AsHelper.ToInt(pPeriodToIllustrate));
    		rIRRArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(pPeriodToIllustrate)));
    		// Rate grid step. Every refined rate is a multiple of 0.0001, and refinement stops
    		// once the bracket is one step wide.
    		vvAccuracy = AsHelper.ToDouble((object)0.0001);
    		// n periods give n+1 coefficients with degrees 0..n. For example, 3 periods give the
    		// degree array [0, 1, 2, 3].
    		vvPolynomialDegree = pPeriodToIllustrate + 1;
    		vvDegreeArray = new List<double?>(AsHelper.ToInt(vvPolynomialDegree));
    		vvDegreeArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vvPolynomialDegree)));
    		for (mExitLoopVV1 = 0; mExitLoopVV1 < vvPolynomialDegree; mExitLoopVV1++)
    		{
    			vvLoop = AsHelper.ToInt(mExitLoopVV1);
    			vvhelpNumber = AsHelper.ToDecimal(vvLoop);
    			vvDegreeArray[vvLoop] = vvhelpNumber;
    		}
    		// Both lists start as n+1 zeros and keep their contents across periods, which is what
    		// lets each period build on the earlier ones.
    		vvCoefficentArray = new List<double?>(AsHelper.ToInt(vvPolynomialDegree));
    		vvCoefficentArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vvPolynomialDegree)));
    		vvCoefficentArray2 = new List<double?>(AsHelper.ToInt(vvPolynomialDegree));
    		vvCoefficentArray2.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vvPolynomialDegree)));
    		for (mExitLoopVV2 = 0; mExitLoopVV2 < pPeriodToIllustrate; mExitLoopVV2++)
    		{
    			vvCounter = AsHelper.ToInt(mExitLoopVV2);
    			vvi = vvCounter + 1;
    			// Per-period reset. vvAlpha starts at −1, the "no rate found" result, and both
    			// root-form flags start cleared.
    			vvCalculationMethod = "None";
    			vvAlpha = vvMinus1;
    			vvSolutionFoundLower = vvFalse;
    			vvSolutionFoundLower2 = vvFalse;
    			vvPolynomialValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)pAmountINArray, vvCounter));
    			vvPolynomialValue2 = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)pAmountOUTArray, vvCounter));
    			// Period c writes IN[c] at index c and −OUT[c] at index c+1. The next period
    			// overwrites index c+1 with IN[c+1], so only the latest outflow survives. After
    			// period 1 the list reads [IN0, IN1, −OUT1, 0, …].
    			vvCoefficentArray[vvCounter] = vvPolynomialValue;
    			vvCoefficentArray[(vvCounter + 1)] = (vvMinus1Dec * vvPolynomialValue2);
    			vvCoefficentArray2 = AsHelper.DeepClone(vvCoefficentArray2);
    			// Inserting at 1, trimming the tail back to n+1 entries and then setting index 0
    			// keeps this list's first c+2 entries equal to the first list's in reverse. After
    			// period 1 it reads [−OUT1, IN1, IN0, 0, …].
    			AsHelper.InsertItemAt((System.Collections.IList)vvCoefficentArray2, 1, (object)vvPolynomialValue);
    			vvCoefficentArray2 = AsHelper.DeepClone(vvCoefficentArray2);
    			AsHelper.RemoveItems(vvCoefficentArray2, new List<int>{vvPolynomialDegree});
    			vvCoefficentArray2[0] = (vvMinus1Dec * vvPolynomialValue2);
    			// QuickExit1: when max·min ≥ 0 the coefficients never change sign, so no root is
    			// sought and the result stays −1. A zero at either extreme also lands here; for
    			// example, OUT[c] = 0 with non-negative inflows gives min 0.
    			vvMaxSturmValue = (double)vvCoefficentArray.Max();
    			vvMinSturmValue = (double)vvCoefficentArray.Min();
    			if ((vvMaxSturmValue * vvMinSturmValue) >= vv0)
    			{
    				vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    				vvCalculationMethod = "QuickExit1";
    			}
    			if ((vvMaxSturmValue * vvMinSturmValue) < vv0)
    			{
    				vvSturmSequenceArray = new Dictionary<string, object>();
    				// vvi = c+1 is the highest index holding a coefficient this period. Roots are
    				// counted on [0, 1] first in discount-factor form, where a root x in (0, 1]
    				// means a rate ≥ 0.
    				vvSturmSequenceArray = Function_CalcSturmSequence.Execute(illusCtx, vvi, vvCoefficentArray, vvDegreeArray);
    				vvUndefinedRate = vvMinus1Dec;
    				vvLowerBoundary = vv0;
    				vvUpperBoundary = vv1Dec;
    				vvNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, vvSturmSequenceArray, vvLowerBoundary, vvUpperBoundary);
    				vvNumberOfSolutions2 = vvNumberOfSolutions;
    				if (vvNumberOfSolutions > vv0Int)
    				{
    					vvSolutionFoundLower = AsHelper.ToBool(vvTrue);
    				}
    				vvNumberOfSolutions3 = vvNumberOfSolutions;
    				if (vvNumberOfSolutions < vv0Int)
    				{
    					vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    				}
    				// The reversed list is tried only when the first form has no root, so at most
    				// one of the two flags is ever set. Its root x in [0, 1] gives rate x − 1,
    				// which lies between −1 and 0.
    				if (vvNumberOfSolutions == vv0Int)
    				{
    					vvSturmSequenceArray2 = new Dictionary<string, object>();
    					vvSturmSequenceArray2 = Function_CalcSturmSequence.Execute(illusCtx, vvi, vvCoefficentArray2, vvDegreeArray);
    					vvNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, vvSturmSequenceArray2, vvLowerBoundary, vvUpperBoundary);
    					if (vvNumberOfSolutions > vv0Int)
    					{
    						vvSolutionFoundLower2 = AsHelper.ToBool(vvTrue);
    					}
    				}
    				vvNumberOfSolutions4 = vvNumberOfSolutions;
    				vvCHECKED = AsHelper.ToText(vvSolutionFoundLower);
    				vvUNCHECKED = AsHelper.ToText(vvSolutionFoundLower2);
    				// QuickExit2: neither form has a root in [0, 1].
    				if ((vvSolutionFoundLower == vvFalse) && (vvSolutionFoundLower2 == vvFalse))
    				{
    					vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    					vvCalculationMethod = "QuickExit2";
    				}
    				vvDivideNumber2 = vvNumberOfSolutions;
    				// vvLowerBoundary is still 0 here, so this block runs for any count of at
    				// least 1. It narrows [0, 1] until the bracket holds exactly one root.
    				if ((vvNumberOfSolutions > vv1Int) || ((vvNumberOfSolutions == vv1Int) && (vvLowerBoundary == vv0)))
    				{
    					vvAlphaIntervalExitLoop = vvFalse;
    					vvAlphaIntervallArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvAlphaIntervallArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvUpperBoundaryArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvUpperBoundaryArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvLowerBoundaryArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvLowerBoundaryArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvFunctionValueArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvFunctionValueArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					for (mExitLoopVV3 = 0; mExitLoopVV3 < 100; mExitLoopVV3++)
    					{
    						vvj = AsHelper.ToInt(mExitLoopVV3);
    						// While the lower end is 0, the trial point is a tenth of the upper
    						// end; after the lower end moves, the trial point is the midpoint.
    						// Example: [0, 1] gives trial 0.1. If [0, 0.1] holds no root, the
    						// bracket becomes [0.1, 1] and the next trial is 0.55.
    						if (vvLowerBoundary == vv0)
    						{
    							vvhelpNumber2 = vvUpperBoundary / 10;
    						}
    						if (vvLowerBoundary != vv0)
    						{
    							vvhelpNumber2 = (vvLowerBoundary + vvUpperBoundary) / 2;
    						}
    						vvAlphaIntervallArray.Add(vvhelpNumber2);
    						vvUpperBoundaryArray.Add(vvUpperBoundary);
    						vvLowerBoundaryArray.Add(vvLowerBoundary);
    						if (vvSolutionFoundLower == vvTrue)
    						{
    							// The discount-factor form keeps whichever side still contains
    							// roots, favouring the low side. The bracket therefore closes on
    							// the smallest root x, which is the largest rate.
    							vvNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, vvSturmSequenceArray, vvLowerBoundary, vvhelpNumber2);
    							if (vvNumberOfSolutions < vv0Int)
    							{
    								vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    								vvAlphaIntervalExitLoop = AsHelper.ToBool(vvTrue);
    								vvDivideNumber2 = vv0Int;
    							}
    							if (vvNumberOfSolutions > vv0Int)
    							{
    								vvUpperBoundary = vvhelpNumber2;
    							}
    							if (vvNumberOfSolutions == vv0Int)
    							{
    								vvLowerBoundary = vvhelpNumber2;
    							}
    						}
    						
    						if (vvSolutionFoundLower2 == vvTrue)
    						{
    							// The reversed form counts roots in [trial, upper] and keeps the
    							// high side when any are found. This homes in on the largest x,
    							// which is again the largest rate.
    							vvNumberOfSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, vvSturmSequenceArray2, vvhelpNumber2, vvUpperBoundary);
    							if (vvNumberOfSolutions < vv0Int)
    							{
    								vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    								vvAlphaIntervalExitLoop = AsHelper.ToBool(vvTrue);
    								vvDivideNumber2 = vv0Int;
    							}
    							if (vvNumberOfSolutions > vv0Int)
    							{
    								vvLowerBoundary = vvhelpNumber2;
    							}
    							if (vvNumberOfSolutions == vv0Int)
    							{
    								vvUpperBoundary = vvhelpNumber2;
    							}
    						}
    						
    						vvFunctionValueArray.Add((double)vvNumberOfSolutions);
    						// The loop ends when the bracket holds one root with a non-zero lower
    						// end, on a Sturm error, or after 100 steps. Because the break comes
    						// first, vvDivideNumber2 then holds the count from the step before.
    						if ((vvAlphaIntervalExitLoop == vvTrue) || ((vvNumberOfSolutions == vv1Int) && (vvLowerBoundary != vv0)))
    						{
    							break;
    						}
    						
    						vvDivideNumber2 = AsHelper.ToInt(vvNumberOfSolutions);
    					}
    					
    					vvUpperBoundaryArray.Add(vvUpperBoundary);
    					vvLowerBoundaryArray.Add(vvLowerBoundary);
    				}
    				
    				vvDivideNumber3 = vvNumberOfSolutions;
    				// A single counted root is accepted only if the polynomial changes sign across
    				// the bracket. Equal signs at the two ends (product > 0) demote the count to
    				// −1, which sends the period to the scan below.
    				if (vvNumberOfSolutions == vv1Int)
    				{
    					if (vvSolutionFoundLower == vvTrue)
    					{
    						vvProduct = Function_CalcPolynomialValue.Execute(illusCtx, vvLowerBoundary, vvCoefficentArray, vvDegreeArray);
    						vvProduct2 = Function_CalcPolynomialValue.Execute(illusCtx, vvUpperBoundary, vvCoefficentArray, vvDegreeArray);
    					}
    					if (vvSolutionFoundLower2 == vvTrue)
    					{
    						vvProduct = Function_CalcPolynomialValue.Execute(illusCtx, vvLowerBoundary, vvCoefficentArray2, vvDegreeArray);
    						vvProduct2 = Function_CalcPolynomialValue.Execute(illusCtx, vvUpperBoundary, vvCoefficentArray2, vvDegreeArray);
    					}
    					vvhelpNumber3 = vvProduct * vvProduct2;
    					if (vvhelpNumber3 > vv0)
    					{
    						vvNumberOfSolutions = AsHelper.ToInt(vvMinus1);
    					}
    				}
    				vvNumberOfSolutions4 = vvNumberOfSolutions;
    				
    				// Taken together, the condition is simply count ≠ 1. The Sturm result is
    				// dropped and the period falls back to a sign-change scan on a 0.01 grid,
    				// since (1 − 0) / 100 = 0.01.
    				if ((vvNumberOfSolutions < vv0Int) || ((vvNumberOfSolutions == vv0Int) && (vvDivideNumber2 == vv0Int)) || (vvNumberOfSolutions != vv1Int))
    				{
    					vvNumberOfSolutions = vv0Int;
    					vvSolutionFoundLower = AsHelper.ToBool(vvFalse);
    					vvSolutionFoundLower2 = AsHelper.ToBool(vvFalse);
    					vvFirstCoefficient = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((System.Collections.IList)vvCoefficentArray, vv0Int));
    					vvLowerBoundary = vv0;
    					vvUpperBoundary = vv1Dec;
    					vvAlpha2 = vv0;
    					vvAlphaArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvAlphaArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvFunctionValueArray2 = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvFunctionValueArray2.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvStepCounter = vv0Int;
    					vvLowerValue = vvUpperBoundary - vvLowerBoundary;
    					vvErrorBoundary2 = vvLowerValue / 100;
    					// The previous value is seeded with coefficient 0, the degree-0 term, so
    					// the first step compares against the polynomial's value at x = 0.
    					vvh2 = vvFirstCoefficient;
    					vvSearchUp = vvTrue;
    					vvSearchDown = vvFalse;
    					// The two walks need about 100 steps each, well under this cap.
    					vvMaxCounter2 = AsHelper.ToInt(10000);
    					for (mExitLoopVV4 = 0; mExitLoopVV4 < vvMaxCounter2; mExitLoopVV4++)
    					{
    						vvMaxCounter3 = AsHelper.ToInt(mExitLoopVV4);
    						vvStepCounter = vvStepCounter + 1;
    						// If the climb passes 1 without a sign change, the scan turns and
    						// walks back down from about 1 on the reversed list. The carried value
    						// stays comparable because reversing the coefficients leaves their
    						// sum, the value at x = 1, unchanged.
    						if ((vvAlpha2 >= vv1Dec) && (vvSearchUp == vvTrue))
    						{
    							vvStepCounter = vv1Int;
    							vvSearchUp = vvFalse;
    							vvSearchDown = vvTrue;
    						}
    						if ((vvAlpha2 <= vv0) && (vvSearchDown == vvTrue))
    						{
    							vvNumberOfSolutions = AsHelper.ToInt(0);
    							vvAlpha = AsHelper.ToDouble((object)vvMinus1);
    							break;
    						}
    						
    						if (vvSearchUp == vvTrue)
    						{
    							// Each step is rounded to 4 decimals to keep the grid exact. A
    							// product ≤ 0 means a sign change or an exact zero since the
    							// previous point, and the bracket becomes [x − 0.01, x].
    							vvAlpha2 = AsHelper.ToDouble((object)AsHelper.Round(vvAlpha2 + vvErrorBoundary2, 4));
    							vvFunctionValue = Function_CalcPolynomialValue.Execute(illusCtx, vvAlpha2, vvCoefficentArray, vvDegreeArray);
    							vvAlphaArray.Add(vvAlpha2);
    							vvFunctionValueArray2.Add(vvFunctionValue);
    							vvhelpNumber3 = vvh2 * vvFunctionValue;
    							if (vvhelpNumber3 <= vv0)
    							{
    								vvSolutionFoundLower = vvTrue;
    								vvNumberOfSolutions = AsHelper.ToInt(1);
    								vvLowerBoundary = vvAlpha2 - vvErrorBoundary2;
    								vvUpperBoundary = vvAlpha2;
    								break;
    							}
    							
    							vvh2 = vvFunctionValue;
    						}
    						
    						if (vvSearchDown == vvTrue)
    						{
    							// The downward walk brackets a sign change as [x, x + 0.01].
    							// Reaching 0 without one ends the period with count 0 and result
    							// −1.
    							vvAlpha2 = AsHelper.ToDouble((object)AsHelper.Round(vvAlpha2 - vvErrorBoundary2, 4));
    							vvFunctionValue = Function_CalcPolynomialValue.Execute(illusCtx, vvAlpha2, vvCoefficentArray2, vvDegreeArray);
    							vvAlphaArray.Add(vvAlpha2);
    							vvFunctionValueArray2.Add(vvFunctionValue);
    							vvhelpNumber3 = vvh2 * vvFunctionValue;
    							if (vvhelpNumber3 <= vv0)
    							{
    								vvSolutionFoundLower2 = vvTrue;
    								vvNumberOfSolutions = AsHelper.ToInt(1);
    								vvLowerBoundary = vvAlpha2;
    								vvUpperBoundary = vvAlpha2 + vvErrorBoundary2;
    								break;
    							}
    							
    							vvh2 = vvFunctionValue;
    						}
    						
    					}
    					
    				}
    				
    				vvCHECKED = AsHelper.ToText(vvSolutionFoundLower);
    				vvUNCHECKED = AsHelper.ToText(vvSolutionFoundLower2);
    				vvFinalNumberOfSolutions = vvNumberOfSolutions;
    				vvAlphaLowerBoundary = vvLowerBoundary;
    				vvAlphaUpperBoundary = vvUpperBoundary;
    				// Refinement runs when one bracket is known. It also runs when the count is
    				// now 0 but vvDivideNumber2 recorded exactly one root before the last
    				// bisection step.
    				if ((vvNumberOfSolutions == vv1Int) || ((vvDivideNumber2 == vv1Int) && (vvNumberOfSolutions == vv0Int)))
    				{
    					vvRateArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvRateArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvUpperRateArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvUpperRateArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvUpperValueArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvUpperValueArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvLowerRateArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvLowerRateArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					vvLowerValueArray = new List<double?>(AsHelper.ToInt(vv0Int));
    					vvLowerValueArray.AddRange(Enumerable.Repeat<double?>(vv0, AsHelper.ToInt(vv0Int)));
    					if (vvSolutionFoundLower == vvTrue)
    					{
    						// In this form the rate falls as x rises, so the upper x end gives the
    						// lower rate, rounded down onto the grid. Example: x = 0.9524 gives
    						// 0.049979, which rounds to 500 steps = 0.05. That is above the true
    						// value, so one step is taken off, giving 0.0499.
    						vvCoefficentArray3 = AsHelper.DeepClone(vvCoefficentArray);
    						vvLowerRate = (vv1Dec / vvUpperBoundary) - vv1Dec;
    						vvLowerRateRounded = AsHelper.ToDouble((object)AsHelper.Round(vvLowerRate / vvAccuracy, 0));
    						vvLowerRateRounded = vvLowerRateRounded * vvAccuracy;
    						if (vvLowerRate < vvLowerRateRounded)
    						{
    							vvLowerRateRounded = vvLowerRateRounded - vvAccuracy;
    						}
    						vvLowerRateValue = Function_CalcPolynomialValue.Execute(illusCtx, vvUpperBoundary, vvCoefficentArray3, vvDegreeArray);
    						// A lower x end of 0 means no finite upper rate exists, so the upper
    						// rate is marked with −1 (vvUndefinedRate). The loop below then
    						// searches upward instead of bisecting.
    						vvUpperRate = vvUndefinedRate;
    						if (vvLowerBoundary > vv0)
    						{
    							vvUpperRate = (vv1Dec / vvLowerBoundary) - vv1Dec;
    						}
    						// The upper rate is rounded up, mirroring the lower rate, so the grid
    						// bracket encloses the x bracket.
    						vvUpperRateRounded = AsHelper.ToDouble((object)AsHelper.Round(vvUpperRate / vvAccuracy, 0));
    						vvUpperRateRounded = vvUpperRateRounded * vvAccuracy;
    						if (vvUpperRate > vvUpperRateRounded)
    						{
    							vvUpperRateRounded = vvUpperRateRounded + vvAccuracy;
    						}
    						vvUpperRateValue = Function_CalcPolynomialValue.Execute(illusCtx, vvLowerBoundary, vvCoefficentArray3, vvDegreeArray);
    					}
    					if (vvSolutionFoundLower2 == vvTrue)
    					{
    						// In the reversed form rate = x − 1 rises with x, so each end maps
    						// directly. The lower end is rounded down and the upper end rounded
    						// up.
    						vvCoefficentArray3 = AsHelper.DeepClone(vvCoefficentArray2);
    						vvLowerRate = vvLowerBoundary - vv1Dec;
    						vvLowerRateRounded = AsHelper.ToDouble((object)AsHelper.Round(vvLowerRate / vvAccuracy, 0));
    						vvLowerRateRounded = vvLowerRateRounded * vvAccuracy;
    						if (vvLowerRate < vvLowerRateRounded)
    						{
    							vvLowerRateRounded = vvLowerRateRounded - vvAccuracy;
    						}
    						vvLowerRateValue = Function_CalcPolynomialValue.Execute(illusCtx, vvLowerBoundary, vvCoefficentArray3, vvDegreeArray);
    						vvUpperRate = vvUpperBoundary - vv1Dec;
    						vvUpperRateRounded = AsHelper.ToDouble((object)AsHelper.Round(vvUpperRate / vvAccuracy, 0));
    						vvUpperRateRounded = vvUpperRateRounded * vvAccuracy;
    						if (vvUpperRate > vvUpperRateRounded)
    						{
    							vvUpperRateRounded = vvUpperRateRounded + vvAccuracy;
    						}
    						vvUpperRateValue = Function_CalcPolynomialValue.Execute(illusCtx, vvUpperBoundary, vvCoefficentArray3, vvDegreeArray);
    					}
    					
    					vvLowerRateArray.Add(vvLowerRateRounded);
    					vvLowerValueArray.Add(vvLowerRateValue);
    					vvUpperRateArray.Add(vvUpperRateRounded);
    					vvUpperValueArray.Add(vvUpperRateValue);
    					vvErrorBoundary = vvUpperRateRounded - vvLowerRateRounded;
    					vvk = vvCounter;
    					// Grid search on the rate, at most 100 steps. While the upper rate is
    					// undefined, the trial is MaxOf(10 × lower rate, 100), so it grows tenfold
    					// while the sign does not change. Otherwise the trial is the midpoint. The
    					// trial is snapped to the grid and moved one step away from whichever end
    					// it lands on.
    					for (mExitLoopVV5 = 0; mExitLoopVV5 < 100; mExitLoopVV5++)
    					{
    						vvk2 = mExitLoopVV5;
    						if ((vvSolutionFoundLower == vvTrue) && (vvUpperRateRounded == vvUndefinedRate))
    						{
    							vvi2 = AsHelper.MaxOf(10 * vvLowerRateRounded, 100);
    						}
    						if (((vvSolutionFoundLower == vvFalse) && (vvSolutionFoundLower2 == vvTrue)) || ((vvSolutionFoundLower == vvTrue) && (vvUpperRateRounded != vvUndefinedRate)))
    						{
    							vvi2 = 0.5*(vvLowerRateRounded+vvUpperRateRounded);
    						}
    						vvi2 = AsHelper.ToDouble((object)AsHelper.Round(vvi2 / vvAccuracy, 0));
    						vvi2 = vvi2 * vvAccuracy;
    						if (vvi2 == vvLowerRateRounded)
    						{
    							vvi2 = vvi2 + vvAccuracy;
    						}
    						if (vvi2 == vvUpperRateRounded)
    						{
    							vvi2 = vvi2 - vvAccuracy;
    						}
    						vvRateArray.Add(vvi2);
    						// The trial rate is mapped back to x: 1/(1 + r) in discount-factor
    						// form, or 1 + r in reversed form. It is then evaluated on the saved
    						// copy of the active list.
    						if (vvSolutionFoundLower == vvTrue)
    						{
    							vvAlpha2 = vv1Dec / (vv1Dec + vvi2);
    						}
    						if (vvSolutionFoundLower2 == vvTrue)
    						{
    							vvAlpha2 = vv1Dec + vvi2;
    						}
    						vvFunctionValue = Function_CalcPolynomialValue.Execute(illusCtx, vvAlpha2, vvCoefficentArray3, vvDegreeArray);
    						// The sign is compared with the lower end's value. Opposite sign makes
    						// the trial the new upper end, same sign makes it the new lower end,
    						// and an exact zero makes it the answer.
    						vvProduct3 = vvLowerRateValue * vvFunctionValue;
    						if (vvProduct3 < vv0)
    						{
    							vvUpperRateRounded = vvi2;
    							vvUpperRateValue = vvFunctionValue;
    							vvUpperRateArray.Add(vvUpperRateRounded);
    							vvUpperValueArray.Add(vvUpperRateValue);
    						}
    						
    						if (vvProduct3 > vv0)
    						{
    							vvLowerRateRounded = vvi2;
    							vvLowerRateValue = vvFunctionValue;
    							vvLowerRateArray.Add(vvLowerRateRounded);
    							vvLowerValueArray.Add(vvLowerRateValue);
    						}
    						
    						if (vvProduct3 == vv0)
    						{
    							vvAlpha = vvi2;
    							break;
    						}
    						
    						// The width is rounded to 4 decimals before comparing. Once the ends
    						// are one step apart, the end with the smaller absolute value wins,
    						// and ties go to the lower rate. If 100 steps pass without this,
    						// vvAlpha keeps its earlier value.
    						vvErrorBoundary = AsHelper.ToDouble((object)AsHelper.Round(vvUpperRateRounded - vvLowerRateRounded, 4));
    						if ((vvErrorBoundary <= vvAccuracy) && (vvUpperRateRounded != vvUndefinedRate))
    						{
    							vvUpperAbsValue = AsHelper.ToDouble((object)AsHelper.AbsOf(vvUpperRateValue));
    							vvLowerAbsValue = AsHelper.ToDouble((object)AsHelper.AbsOf(vvLowerRateValue));
    							if (vvLowerAbsValue <= vvUpperAbsValue)
    							{
    								vvAlpha = vvLowerRateRounded;
    							}
    							if (vvLowerAbsValue > vvUpperAbsValue)
    							{
    								vvAlpha = vvUpperRateRounded;
    							}
    							break;
    						}
    						
    					}
    					
    				}
    				
    			}
    			
    			vvCHECKED = AsHelper.ToText(vvSolutionFoundLower);
    			vvUNCHECKED = AsHelper.ToText(vvSolutionFoundLower2);
    			// vvAlpha holds a rate here, not a discount factor. A value of −1 means no rate
    			// was found for this period.
    			rIRRArray[vvCounter] = vvAlpha;
    		}
    		// Only the last period's result is returned; every period's result is in rIRRArray.
    		return vvAlpha;
          }
    }
    
}
