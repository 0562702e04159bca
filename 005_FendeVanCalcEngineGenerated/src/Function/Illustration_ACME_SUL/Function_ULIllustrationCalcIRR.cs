/*
 * Computes an internal rate of return for each illustrated period from paired inflow and outflow
 * amounts, writes one rate per period into rIRRArray and returns the last one. For period i it
 * builds a coefficient list whose variable is the discount factor x = 1/(1+r), and a reversed copy
 * whose variable is x = 1+r. Roots in [0,1] therefore cover rates from 0 upward and rates from -1
 * to 0. Sturm root counts from Function_CalcSturmSequence and Function_CalcSturmNumberOfSolutions
 * bracket one root by bisection, with a 0.01 grid scan as fallback. Function_CalcPolynomialValue
 * then drives a final bisection on rates snapped to 0.0001, and -1 marks a period where no root is
 * bracketed or the refinement does not settle.
 */
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using EXECUTIONCONTEXT = System.Object;
using EXECUTIONCONTEXT_TYPE = System.Object;
using BREAKRESULT_TYPE = System.Object;
using BREAKRESULT = System.Object;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    /// <summary>
    /// Holds no state of its own apart from the injected AsHelper, so concurrent calls share only
    /// that helper.
    /// </summary>
    public static class Function_ULIllustrationCalcIRR
    {
        /// <summary>
        /// pAmountINArray[i] is placed at index i and the negated pAmountOUTArray[i] at index i+1;
        /// both inputs are read at indices 0 to pPeriodToIllustrate-1. rIRRArray is replaced by a
        /// new list of pPeriodToIllustrate zeros and filled one period at a time. The return value
        /// is the last period's result, or 0 when pPeriodToIllustrate is 0.
        /// </summary>
        public static double Execute(IllustrationContext illusCtx, int pPeriodToIllustrate, List<double?> pAmountOUTArray, List<double?> pAmountINArray, ref List<double?> rIRRArray)
        {


			#region Variable loading

			// Named constants used as comparison values below; vConstZero and vConstPos1 also give
			// the [0,1] interval that every search starts from.
			double vConstMaximum = (Double)(AsHelper.ToDouble(999999999999L));
			int vConstSeq1 = (Int32)(AsHelper.ToInt(1));
			double vConstPos1 = (Double)(AsHelper.ToDouble(1));
			double vConstZero = (Double)(AsHelper.ToDouble(0));
			int vConstInteger0 = (Int32)(AsHelper.ToInt(0));
			int vConstIntNeg1 = (Int32)(AsHelper.ToInt(-1));
			double vConstNeg1 = (Double)(AsHelper.ToDouble(-1d));
			string vConstCHECKED = Convert.ToString("CHECKED");
			string vConstUNCHECKED = Convert.ToString("UNCHECKED");
			bool vConstTrue = (Boolean)(AsHelper.ToBool(true));
			bool vConstFalse = (Boolean)(AsHelper.ToBool(false));
			string vConstNumstr2 = Convert.ToString("01");
			string vConstNumstr1 = Convert.ToString("00");
			int vConstOne = (Int32)(AsHelper.ToInt(1));
			int vConstZeroInt = (Int32)(AsHelper.ToInt(0));
			string vConstNA = Convert.ToString("NA");
			double vConstPiValue = (Double)(AsHelper.ToDouble(3.141592));
			int vConstPolynomialDegree = (Int32)(AsHelper.ToInt(2));
			double vConstIRRSetZero = (Double)(vConstZero);
			int vConstConstEnd1 = (Int32)(AsHelper.ToInt(1));
			#endregion Variable loading

			#region Output parameter referencing

			// Sized and zero-filled before the loop so that the indexed write rIRRArray[vIndexI]
			// at the end of each period has a slot to overwrite.
			rIRRArray = new List<double?>(AsHelper.ToInt(pPeriodToIllustrate));
			rIRRArray.AddRange(Enumerable.Repeat((double?)(vConstZero), AsHelper.ToInt(pPeriodToIllustrate)));
			#endregion Output parameter referencing

			#region Assign

			// Serves both as the grid that all rate bounds and estimates are rounded to and as the
			// gap at which the final bisection stops.
			double vTCExitThreshold = (Double)(AsHelper.ToDouble(0.0001));
			#endregion Assign

			#region Output parameter initialization

			// Holds one slot more than the period count because period i writes both index i and
			// index i+1; with 10 periods the lists hold 11 entries.
			int vCashflow1 = (Int32)(pPeriodToIllustrate + 1);
			#endregion Output parameter initialization

			#region Output parameter initialization

			#region ArrayCreate

			// Holds 0, 1, ..., vCashflow1-1 (for 3 periods: 0, 1, 2, 3) and is passed with every
			// coefficient list to the Sturm and polynomial helpers.
			List<double?> rPeriodToIllustrate = new List<double?>(AsHelper.ToInt(vCashflow1));
			rPeriodToIllustrate.AddRange(Enumerable.Repeat((double?)(vConstZero), AsHelper.ToInt(vCashflow1)));
			#endregion ArrayCreate
			for (int vStepForLoop = 0; vStepForLoop < (vCashflow1); vStepForLoop++)
			{
			var vArrayLoopIndex = (Int32)(vStepForLoop);
			var vPeriodValue = (Double)(AsHelper.ToDecimal(vArrayLoopIndex));
			#region Variable item assignment

			rPeriodToIllustrate[vArrayLoopIndex] = vPeriodValue;
			#endregion Variable item assignment
			}
			#endregion Output parameter initialization

			#region Output parameter initialization

			#region ArrayCreate

			// Built up across periods and never reset. Period i overwrites index i, which held
			// -out of period i-1, with in_i, and sets index i+1 to -out_i. After period 1 it reads
			// [in0, in1, -out1, 0, ...].
			List<double?> rCashflowArray = new List<double?>(AsHelper.ToInt(vCashflow1));
			rCashflowArray.AddRange(Enumerable.Repeat((double?)(vConstZero), AsHelper.ToInt(vCashflow1)));
			#endregion ArrayCreate
			#endregion Output parameter initialization

			#region Output parameter initialization

			#region NullArrayToByValue

			// Kept in step with rCashflowArray by the insert, remove and overwrite in each period,
			// so that it holds the same leading coefficients in reverse order.
			List<double?> rCashflowArrayShift = new List<double?>(AsHelper.ToInt(vCashflow1));
			rCashflowArrayShift.AddRange(Enumerable.Repeat((double?)(vConstZero), AsHelper.ToInt(vCashflow1)));
			#endregion NullArrayToByValue
			#endregion Output parameter initialization

			// Carries the current period's result. It starts at 0 so that a call with no periods
			// returns 0, and it is reset to -1, the no-rate marker, at the top of each period.
			double vConductTest = (Double)(vConstZero);
			for (int vStepForLoop0 = 0; vStepForLoop0 < (pPeriodToIllustrate); vStepForLoop0++)
			{
			var vIndexI = (Int32)(vStepForLoop0);
			var vIndexIp1 = (Int32)(vIndexI + 1);

			#region Variable loading

			vConductTest = (Double)(AsHelper.ToDouble(-1));
			// vConductTest1 selects the discount-factor list (rates of 0 and above) and
			// vConductTest2 the reversed list (rates from -1 to 0). Each stage below sets at most
			// one of them.
			bool vConductTest1 = (Boolean)(vConstFalse);
			bool vConductTest2 = (Boolean)(vConstFalse);
			var vAmountIN = (Double)(AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountINArray, vIndexI)));
			var vAmountOUT = (Double)(AsHelper.ToDouble(AsHelper.ItemAtIndex(pAmountOUTArray, vIndexI)));
			#endregion Variable loading

			#region Variable item assignment

			// Replaces the previous period's -out at this index, following the layout described at
			// rCashflowArray.
			rCashflowArray[vIndexI] = vAmountIN;
			#endregion Variable item assignment

			#region Variable item assignment

			rCashflowArray[vIndexIp1] = (-1d * vAmountOUT);
			#endregion Variable item assignment

			#region ArrayDuplicate

			// Inserting in_i at index 1, dropping the now-last slot and putting -out_i at index 0
			// turns [-out0, in0, 0, ...] into [-out1, in1, in0, 0, ...] at period 1. The result
			// mirrors rCashflowArray's first i+2 entries.
			rCashflowArrayShift = AsHelper.DeepClone(rCashflowArrayShift);
			AsHelper.InsertItemAt(rCashflowArrayShift, 1, vAmountIN);
			#endregion ArrayDuplicate

			#region ArrayDuplicate

			rCashflowArrayShift = AsHelper.DeepClone(rCashflowArrayShift);
			AsHelper.RemoveItems(rCashflowArrayShift, new List<int> {vCashflow1});
			#endregion ArrayDuplicate

			#region Variable item assignment

			rCashflowArrayShift[0] = (-1d * vAmountOUT);
			#endregion Variable item assignment
			// Max and Min span every slot, trailing zeros included. No slot is null because each
			// starts at 0 and only doubles are written.
			var vMaxPayment = (Double)(rCashflowArray.Max().Value);
			var vMinPayment = (Double)(rCashflowArray.Min().Value);

			#region Conditional statement - If

			// A non-negative product means the flows never have opposite signs, for example
			// inflows with no outflow, so no rate can exist and the period keeps -1.
			if (vMaxPayment * vMinPayment >= vConstZero)
			{
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			}

			#endregion Branch: End If
			#region Conditional statement - If

			// Counts roots in [0,1], first for rCashflowArray, whose variable is the discount
			// factor, as the later conversion 1/x - 1 shows. Only if that finds none does it count
			// for the reversed list, whose variable is 1+r.
			if (vMaxPayment * vMinPayment < vConstZero)
			{
			#region ArrayCreate

			Dictionary<string, object> rCashflowArraySturmSequence = new Dictionary<string, object>();
			#endregion ArrayCreate

			rCashflowArraySturmSequence = Function_CalcSturmSequence.Execute(illusCtx, vIndexIp1, rCashflowArray, rPeriodToIllustrate);
			var vUnsetBoundValue = (Double)(-1d);
			var vLowerBoundIRR = (Double)(vConstZero);
			var vUpperBoundIRR = (Double)(vConstPos1);
			// The count covers the closed interval [vLowerBoundIRR, vUpperBoundIRR], here [0,1]; a
			// negative count is treated as a failure of the helper.
			int vNumberOfRealSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, rCashflowArraySturmSequence, vLowerBoundIRR, vUpperBoundIRR);

			#region Conditional statement - If

			if (vNumberOfRealSolutions > 0)
			{
			vConductTest1 = (Boolean)(vConstTrue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vNumberOfRealSolutions < 0)
			{
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// The Sturm sequence is rebuilt from the reversed list because its roots in [0,1]
			// correspond to rates between -1 and 0.
			if (vNumberOfRealSolutions == 0)
			{
			rCashflowArraySturmSequence = new Dictionary<string, object>();
			rCashflowArraySturmSequence = Function_CalcSturmSequence.Execute(illusCtx, vIndexIp1, rCashflowArrayShift, rPeriodToIllustrate);
			vNumberOfRealSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, rCashflowArraySturmSequence, vLowerBoundIRR, vUpperBoundIRR);

			#region Conditional statement - If

			if (vNumberOfRealSolutions > 0)
			{
			vConductTest2 = (Boolean)(vConstTrue);
			}

			#endregion Branch: End If
			}

			#endregion Branch: End If
			#region Conditional statement - If

			// With neither list showing a root the marker stays -1, and the count, being other
			// than 1, sends the period into the grid scan further down.
			if (vConductTest1 == vConstFalse && vConductTest2 == vConstFalse)
			{
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			}

			#endregion Branch: End If
			// Updated on every bisection step and forced to 0 when a Sturm count fails.
			var vPreviousNumberOfSolutions = (Int32)(vNumberOfRealSolutions);

			#region Conditional statement - If

			// Since vLowerBoundIRR is still 0 here, this amounts to a count of 1 or more.
			if (vNumberOfRealSolutions > 1 || vNumberOfRealSolutions == 1 && vLowerBoundIRR == vConstZero)
			{
			var vStopBisection = (Boolean)(vConstFalse);
			#region Output parameter initialization

			// These lists record the test value, bounds and count of each bisection step.
			var vArrTestValue = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrTestValue.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrUpperBoundIRR = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrUpperBoundIRR.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrLowerBoundIRR = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrLowerBoundIRR.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrNumberSignChange = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrNumberSignChange.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization
			// Bisection on x, at most 100 steps. Period 0 with in 100 and out 110 gives [100,
			// -110, ...] with root x = 100/110 = 0.9091, a 10% rate. The tests run 0.1, 0.55,
			// 0.775 and 0.8875, each finding no root below, so lower rises; then 0.94375 holds the
			// root and becomes upper, ending at [0.8875, 0.94375].
			for (int vStepForLoop1 = 0; vStepForLoop1 < (100); vStepForLoop1++)
			{
			var vBisectionTestValue = (Double)(vConstZero);

			#region Conditional statement - If

			// While the lower bound is still 0 the upper bound shrinks tenfold (1, 0.1, 0.01, ...)
			// instead of being halved, so small x, which are large rates on the discount-factor
			// path, are probed first.
			if (vLowerBoundIRR == vConstZero)
			{
			vBisectionTestValue = (Double)(vUpperBoundIRR / 10d);
			}

			#endregion Branch: End If

			#region Conditional statement - Otherwise

			if (!(vLowerBoundIRR == vConstZero))
			{
			vBisectionTestValue = (Double)((vLowerBoundIRR + vUpperBoundIRR) / 2d);
			}

			#endregion Branch: End Otherwise

			#region ArrayInsertValue

			vArrTestValue.Add(vBisectionTestValue);
			#endregion ArrayInsertValue

			#region ArrayInsertValue

			vArrUpperBoundIRR.Add(vUpperBoundIRR);
			#endregion ArrayInsertValue

			#region ArrayInsertValue

			vArrLowerBoundIRR.Add(vLowerBoundIRR);
			#endregion ArrayInsertValue

			#region Conditional statement - If

			// On the discount-factor path the lowest sub-interval holding a root is kept: a root
			// in [lower, test] makes test the upper bound, and none makes it the lower bound. The
			// smallest root x corresponds to the largest rate 1/x - 1.
			if (vConductTest1 == vConstTrue)
			{
			vNumberOfRealSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, rCashflowArraySturmSequence, vLowerBoundIRR, vBisectionTestValue);

			#region Conditional statement - If

			if (vNumberOfRealSolutions < 0)
			{
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			vStopBisection = (Boolean)(vConstTrue);
			vPreviousNumberOfSolutions = (Int32)(vConstInteger0);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vNumberOfRealSolutions > 0)
			{
			vUpperBoundIRR = (Double)(vBisectionTestValue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vNumberOfRealSolutions == 0)
			{
			vLowerBoundIRR = (Double)(vBisectionTestValue);
			}

			#endregion Branch: End If
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// On the reversed path the search mirrors toward the top: a root in [test, upper]
			// raises the lower bound, and none lowers the upper bound. This keeps the largest x =
			// 1+r, which is again the largest rate.
			if (vConductTest2 == vConstTrue)
			{
			vNumberOfRealSolutions = Function_CalcSturmNumberOfSolutions.Execute(illusCtx, rCashflowArraySturmSequence, vBisectionTestValue, vUpperBoundIRR);

			#region Conditional statement - If

			if (vNumberOfRealSolutions < 0)
			{
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			vStopBisection = (Boolean)(vConstTrue);
			vPreviousNumberOfSolutions = (Int32)(vConstInteger0);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vNumberOfRealSolutions > 0)
			{
			vLowerBoundIRR = (Double)(vBisectionTestValue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vNumberOfRealSolutions == 0)
			{
			vUpperBoundIRR = (Double)(vBisectionTestValue);
			}

			#endregion Branch: End If
			}

			#endregion Branch: End If

			#region ArrayInsertValue

			vArrNumberSignChange.Add((double)vNumberOfRealSolutions);
			#endregion ArrayInsertValue

			#region Conditional statement - If

			// Stops once exactly one root is isolated and the bracket has moved off 0, or when a
			// count failed.
			if (vStopBisection == vConstTrue || vNumberOfRealSolutions == 1 && !(vLowerBoundIRR == vConstZero))
			{
			break;
			}

			#endregion Branch: End If
			vPreviousNumberOfSolutions = (Int32)(vNumberOfRealSolutions);
			}

			#region ArrayInsertValue

			vArrUpperBoundIRR.Add(vUpperBoundIRR);
			vArrLowerBoundIRR.Add(vLowerBoundIRR);
			#endregion ArrayInsertValue
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// A bracket that holds one root must also show a sign change between its end values.
			// Equal signs, as at a root of even multiplicity, set the count to -1 so that the grid
			// scan takes over.
			if (vNumberOfRealSolutions == 1)
			{
			var vLowerBoundPolynomialValue = (Double)(vConstZero);
			var vUpperBoundPolynomialValue = (Double)(vConstZero);

			#region Conditional statement - If

			if (vConductTest1 == vConstTrue)
			{
			vLowerBoundPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vLowerBoundIRR, rCashflowArray, rPeriodToIllustrate));
			vUpperBoundPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vUpperBoundIRR, rCashflowArray, rPeriodToIllustrate));
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vConductTest2 == vConstTrue)
			{
			vLowerBoundPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vLowerBoundIRR, rCashflowArrayShift, rPeriodToIllustrate));
			vUpperBoundPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vUpperBoundIRR, rCashflowArrayShift, rPeriodToIllustrate));
			}

			#endregion Branch: End If
			var vCheckFnExitTest = (Double)(vLowerBoundPolynomialValue * vUpperBoundPolynomialValue);

			#region Conditional statement - If

			if (vCheckFnExitTest > vConstZero)
			{
			vNumberOfRealSolutions = (Int32)(-1);
			}

			#endregion Branch: End If
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// The whole condition reduces to a count other than 1, so every failure above falls
			// through to a plain scan of [0,1] in steps of 0.01 with both path flags cleared.
			if (vNumberOfRealSolutions < 0 || (vNumberOfRealSolutions == 0 && vPreviousNumberOfSolutions == 0) || vNumberOfRealSolutions != 1)
			{
			vNumberOfRealSolutions = (Int32)(0);
			vConductTest1 = (Boolean)(vConstFalse);
			vConductTest2 = (Boolean)(vConstFalse);
			// rCashflowArray[0] pairs with exponent 0, so it stands for the polynomial's value at
			// x = 0 and seeds the sign comparison for the first grid point.
			var vFirstCashflow = (Double)(AsHelper.ToDouble(AsHelper.ItemAtIndex(rCashflowArray, 0)));
			vLowerBoundIRR = (Double)(vConstZero);
			vUpperBoundIRR = (Double)(vConstPos1);
			var vGridTestValue = (Double)(vConstZero);
			#region Output parameter initialization

			var vArrGridTestValue = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrGridTestValue.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrGridPolynomialValue = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrGridPolynomialValue.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization
			var vGridStepCount = (Int32)(vConstInteger0);
			var vGridRange = (Double)(vUpperBoundIRR - vLowerBoundIRR);
			var vGridSize = (Double)(vGridRange / 100d);
			var vPreviousPolynomialValue = (Double)(vFirstCashflow);
			var vSearchUpward = (Boolean)(vConstTrue);
			var vSearchDownward = (Boolean)(vConstFalse);
			// Caps the scan; a full pass up and back needs only about 200 steps.
			var vMaxGridSteps = (Int32)(AsHelper.ToInt(10000));
			for (int vStepForLoop2 = 0; vStepForLoop2 < (vMaxGridSteps); vStepForLoop2++)
			{
			vGridStepCount = (Int32)(vGridStepCount + 1);

			#region Conditional statement - If

			// The upward scan walks rCashflowArray through 0.01, 0.02, ..., 1.0, and rounding to 4
			// places keeps the sums on the grid. Once it reaches 1 it turns and walks the reversed
			// list down from 0.99, comparing first with the last upward value, taken at 1.
			if (vGridTestValue >= vConstPos1 && vSearchUpward == vConstTrue)
			{
			vGridStepCount = (Int32)(1);
			vSearchUpward = (Boolean)(vConstFalse);
			vSearchDownward = (Boolean)(vConstTrue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// Getting back to 0 on the way down means no sign change anywhere, so the period keeps
			// -1.
			if (vGridTestValue <= vConstZero && vSearchDownward == vConstTrue)
			{
			vNumberOfRealSolutions = (Int32)(AsHelper.ToInt(0));
			vConductTest = (Double)(AsHelper.ToDouble(-1));
			break;
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vSearchUpward == vConstTrue)
			{
			vGridTestValue = (Double)(AsHelper.ToDouble(AsHelper.Round(vGridTestValue + vGridSize, 4)));
			var vGridPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vGridTestValue, rCashflowArray, rPeriodToIllustrate));
			vArrGridTestValue.Add(vGridTestValue);
			vArrGridPolynomialValue.Add(vGridPolynomialValue);
			var vSignProduct = (Double)(vPreviousPolynomialValue * vGridPolynomialValue);

			#region Conditional statement - If

			// A product of 0 or less brackets a root in [g-0.01, g]. For example, values 2.4 at
			// 0.90 and -1.1 at 0.91 give the bracket [0.90, 0.91].
			if (vSignProduct <= vConstZero)
			{
			vConductTest1 = (Boolean)(vConstTrue);
			vNumberOfRealSolutions = (Int32)(AsHelper.ToInt(1));
			vLowerBoundIRR = (Double)(vGridTestValue - vGridSize);
			vUpperBoundIRR = (Double)(vGridTestValue);
			break;
			}

			#endregion Branch: End If
			vPreviousPolynomialValue = (Double)(vGridPolynomialValue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vSearchDownward == vConstTrue)
			{
			vGridTestValue = (Double)(AsHelper.ToDouble(AsHelper.Round(vGridTestValue - vGridSize, 4)));
			var vGridPolynomialValue0 = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vGridTestValue, rCashflowArrayShift, rPeriodToIllustrate));
			vArrGridTestValue.Add(vGridTestValue);
			vArrGridPolynomialValue.Add(vGridPolynomialValue0);
			var vSignProduct0 = (Double)(vPreviousPolynomialValue * vGridPolynomialValue0);

			#region Conditional statement - If

			// On the downward pass the bracket lies above the new point, so it is [g, g+0.01].
			if (vSignProduct0 <= vConstZero)
			{
			vConductTest2 = (Boolean)(vConstTrue);
			vNumberOfRealSolutions = (Int32)(AsHelper.ToInt(1));
			vLowerBoundIRR = (Double)(vGridTestValue);
			vUpperBoundIRR = (Double)(vGridTestValue + vGridSize);
			break;
			}

			#endregion Branch: End If
			vPreviousPolynomialValue = (Double)(vGridPolynomialValue0);
			}

			#endregion Branch: End If
			}
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// Refinement runs only when one search path is set and holds a bracketed root.
			if ((vNumberOfRealSolutions == 1 || vPreviousNumberOfSolutions == 1 && vNumberOfRealSolutions == 0) && (vConductTest1 == vConstTrue || vConductTest2 == vConstTrue))
			{
			#region Output parameter initialization

			// These lists record each rate estimate and the bounds, with their polynomial values,
			// as they are accepted.
			var vArrIRREstimate = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrIRREstimate.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrUpperIRR = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrUpperIRR.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrUpperIRRPolynomialValue = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrUpperIRRPolynomialValue.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrLowerIRR = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrLowerIRR.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			#region Output parameter initialization

			var vArrLowerIRRPolynomialValue = (List<Double?>)(new List<double?>(AsHelper.ToInt(0)));
			vArrLowerIRRPolynomialValue.AddRange(Enumerable.Repeat((double?)(0), AsHelper.ToInt(0)));
			#endregion Output parameter initialization

			var vPolynomialCoeff = new List<double?>();
			var vLowerIRRExact = (Double)(vConstZero);
			var vLowerIRR = (Double)(vConstZero);
			var vLowerIRRPolynomialValue = (Double)(vConstZero);
			var vUpperIRRExact = (Double)(vConstZero);
			var vUpperIRR = (Double)(vConstZero);
			var vUpperIRRPolynomialValue = (Double)(vConstZero);

			#region Conditional statement - If

			// r = 1/x - 1 reverses order, so the upper x gives the lower rate. Each bound is
			// snapped outward to the 0.0001 grid. With [0.8875, 0.94375], 1/0.94375 - 1 = 0.05960
			// gives 0.0596, and 1/0.8875 - 1 = 0.12676 gives 0.1268.
			if (vConductTest1 == vConstTrue)
			{
			vPolynomialCoeff = (List<Double?>)(AsHelper.DeepClone(rCashflowArray));
			vLowerIRRExact = (Double)(1d / vUpperBoundIRR - 1d);
			vLowerIRR = (Double)(AsHelper.ToDouble(AsHelper.Round(vLowerIRRExact / vTCExitThreshold, 0)));
			vLowerIRR = (Double)(vLowerIRR * vTCExitThreshold);

			#region Conditional statement - If

			// When rounding lands above the exact lower rate it steps down one grid unit, so the
			// rounded interval still contains the exact one.
			if (vLowerIRRExact < vLowerIRR)
			{
			vLowerIRR = (Double)(vLowerIRR - vTCExitThreshold);
			}

			#endregion Branch: End If
			// The value paired with the lower rate is taken at the upper x for the same reason; in
			// the example it is 100 - 110*0.94375 = -3.8125.
			vLowerIRRPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vUpperBoundIRR, vPolynomialCoeff, rPeriodToIllustrate));
			vUpperIRRExact = (Double)(vUnsetBoundValue);

			#region Conditional statement - If

			// A lower x of 0 means the rate has no finite upper bound, so it keeps the -1 unset
			// marker. -1/0.0001 is whole, so the rounding below leaves it at -1.
			if (vLowerBoundIRR > vConstZero)
			{
			vUpperIRRExact = (Double)(1d / vLowerBoundIRR - 1d);
			}

			#endregion Branch: End If
			vUpperIRR = (Double)(AsHelper.ToDouble(AsHelper.Round(vUpperIRRExact / vTCExitThreshold, 0)));
			vUpperIRR = (Double)(vUpperIRR * vTCExitThreshold);

			#region Conditional statement - If

			if (vUpperIRRExact > vUpperIRR)
			{
			vUpperIRR = (Double)(vUpperIRR + vTCExitThreshold);
			}

			#endregion Branch: End If
			// In the example the value at the lower x is 100 - 110*0.8875 = 2.375, opposite in
			// sign to the lower-rate value.
			vUpperIRRPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vLowerBoundIRR, vPolynomialCoeff, rPeriodToIllustrate));
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// On the reversed path r = x - 1 preserves order, so each rate bound is paired with
			// the value at its own end of the bracket.
			if (vConductTest2 == vConstTrue)
			{
			vPolynomialCoeff = (List<Double?>)(AsHelper.DeepClone(rCashflowArrayShift));
			vLowerIRRExact = (Double)(vLowerBoundIRR - 1d);
			vLowerIRR = (Double)(AsHelper.ToDouble(AsHelper.Round(vLowerIRRExact / vTCExitThreshold, 0)));
			vLowerIRR = (Double)(vLowerIRR * vTCExitThreshold);

			#region Conditional statement - If

			if (vLowerIRRExact < vLowerIRR)
			{
			vLowerIRR = (Double)(vLowerIRR - vTCExitThreshold);
			}

			#endregion Branch: End If
			vLowerIRRPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vLowerBoundIRR, vPolynomialCoeff, rPeriodToIllustrate));
			vUpperIRRExact = (Double)(vUpperBoundIRR - 1d);
			vUpperIRR = (Double)(AsHelper.ToDouble(AsHelper.Round(vUpperIRRExact / vTCExitThreshold, 0)));
			vUpperIRR = (Double)(vUpperIRR * vTCExitThreshold);

			#region Conditional statement - If

			if (vUpperIRRExact > vUpperIRR)
			{
			vUpperIRR = (Double)(vUpperIRR + vTCExitThreshold);
			}

			#endregion Branch: End If
			vUpperIRRPolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vUpperBoundIRR, vPolynomialCoeff, rPeriodToIllustrate));
			}

			#endregion Branch: End If

			#region ArrayInsertValue

			vArrLowerIRR.Add(vLowerIRR);
			vArrLowerIRRPolynomialValue.Add(vLowerIRRPolynomialValue);
			vArrUpperIRR.Add(vUpperIRR);
			vArrUpperIRRPolynomialValue.Add(vUpperIRRPolynomialValue);
			#endregion ArrayInsertValue
			var vIRRGap = (Double)(vUpperIRR - vLowerIRR);
			// Bisection on the rate itself, at most 100 steps. If no exit below is reached the
			// period keeps -1.
			for (int vStepForLoop3 = 0; vStepForLoop3 < (100); vStepForLoop3++)
			{
			var vIRREstimate = (Double)(vConstZero);

			#region Conditional statement - If

			// With no upper bound, the estimate jumps to at least 100 and then, as each same-sign
			// result raises the lower rate, grows tenfold until a sign change sets an upper bound.
			if (vConductTest1 == vConstTrue && vUpperIRR == vUnsetBoundValue)
			{
			vIRREstimate = (Double)(AsHelper.MaxOf(10d * vLowerIRR, 100d));
			}

			#endregion Branch: End If

			#region Conditional statement - Otherwise

			if ((vConductTest1 == vConstFalse && vConductTest2 == vConstTrue) || (vConductTest1 == vConstTrue && !(vUpperIRR == vUnsetBoundValue)))
			{
			vIRREstimate = (Double)(0.5 * (vLowerIRR + vUpperIRR));
			}

			#endregion Branch: End Otherwise
			// Snaps the estimate to the 0.0001 grid and nudges it off a bound it equals, so each
			// probe is a new point. In the example the first estimate is (0.0596+0.1268)/2 =
			// 0.0932.
			vIRREstimate = (Double)(AsHelper.ToDouble(AsHelper.Round(vIRREstimate / vTCExitThreshold, 0)));
			vIRREstimate = (Double)(vIRREstimate * vTCExitThreshold);

			#region Conditional statement - If

			if (vIRREstimate == vLowerIRR)
			{
			vIRREstimate = (Double)(vIRREstimate + vTCExitThreshold);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vIRREstimate == vUpperIRR)
			{
			vIRREstimate = (Double)(vIRREstimate - vTCExitThreshold);
			}

			#endregion Branch: End If

			#region ArrayInsertValue

			vArrIRREstimate.Add(vIRREstimate);
			#endregion ArrayInsertValue
			var vEstimateTestValue = (Double)(vConstZero);

			#region Conditional statement - If

			// The rate is converted back to the list's variable: 1/(1+r) for the discount-factor
			// list, 1+r for the reversed one.
			if (vConductTest1 == vConstTrue)
			{
			vEstimateTestValue = (Double)(1d / (1d + vIRREstimate));
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vConductTest2 == vConstTrue)
			{
			vEstimateTestValue = (Double)(1d + vIRREstimate);
			}

			#endregion Branch: End If
			var vEstimatePolynomialValue = (Double)(Function_CalcPolynomialValue.Execute(illusCtx, vEstimateTestValue, vPolynomialCoeff, rPeriodToIllustrate));
			// The sign is compared with the lower-rate value. For 0.0932, x = 0.91475 gives 100 -
			// 110*0.91475 = -0.62, the same sign as -3.8125, so 0.0932 becomes the lower rate. The
			// next estimate, 0.11, gives +0.90 and becomes the upper rate.
			var vEstimateSignProduct = (Double)(vLowerIRRPolynomialValue * vEstimatePolynomialValue);

			#region Conditional statement - If

			if (vEstimateSignProduct < vConstZero)
			{
			vUpperIRR = (Double)(vIRREstimate);
			vUpperIRRPolynomialValue = (Double)(vEstimatePolynomialValue);
			vArrUpperIRR.Add(vUpperIRR);
			vArrUpperIRRPolynomialValue.Add(vUpperIRRPolynomialValue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vEstimateSignProduct > vConstZero)
			{
			vLowerIRR = (Double)(vIRREstimate);
			vLowerIRRPolynomialValue = (Double)(vEstimatePolynomialValue);
			vArrLowerIRR.Add(vLowerIRR);
			vArrLowerIRRPolynomialValue.Add(vLowerIRRPolynomialValue);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			// An exact zero ends the search with that estimate as the rate.
			if (vEstimateSignProduct == vConstZero)
			{
			vConductTest = (Double)(vIRREstimate);
			break;
			}

			#endregion Branch: End If
			// The gap is rounded to 4 places so floating-point residue does not stop it from
			// reaching the threshold. Once the gap is at most 0.0001 with a set upper bound, the
			// end with the smaller absolute polynomial value wins, and ties go to the lower rate.
			vIRRGap = (Double)(AsHelper.ToDouble(AsHelper.Round(vUpperIRR - vLowerIRR, 4)));

			#region Conditional statement - If

			if (vIRRGap <= vTCExitThreshold && !(vUpperIRR == vUnsetBoundValue))
			{
			var vAbsUpperValue = (Double)(AsHelper.AbsOf(vUpperIRRPolynomialValue));
			var vAbsLowerValue = (Double)(AsHelper.AbsOf(vLowerIRRPolynomialValue));

			#region Conditional statement - If

			if (vAbsLowerValue <= vAbsUpperValue)
			{
			vConductTest = (Double)(vLowerIRR);
			}

			#endregion Branch: End If

			#region Conditional statement - If

			if (vAbsLowerValue > vAbsUpperValue)
			{
			vConductTest = (Double)(vUpperIRR);
			}

			#endregion Branch: End If
			break;
			}

			#endregion Branch: End If
			}
			}

			#endregion Branch: End If
			}

			#endregion Branch: End If

			#region Variable item assignment

			// Stores this period's rate or its -1 marker.
			rIRRArray[vIndexI] = (Double?)(vConductTest);
			#endregion Variable item assignment
			}

			#region Returning value back to the caller

			// Only the last period's result is returned; the per-period results are in rIRRArray.
			return (Double)(vConductTest);

			#endregion Returning value back to the caller

		}

        /// <summary>
        /// Resolved once from the Ninject kernel when the type initializes, and shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	}
}


#pragma warning restore 219
