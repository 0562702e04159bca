/*
 * Divides one polynomial by another by long division, with coefficients held in lists indexed by
 * power, so entry i is the coefficient of x^i. The ref RemainderPolynomial starts as the numerator
 * and is reduced step by step; the return value is the "NA" string. Each step asks
 * Function_CalcPolynomialDegree for the current remainder degree and shifts the denominator up to
 * that degree. It then subtracts a scaled copy so the leading term cancels, and snaps tiny
 * leftovers to zero. Function_CalcSturmSequence calls it to get each remainder it negates into the
 * next Sturm polynomial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Collections;
using System.Linq.Expressions;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_CalcPolynomialLongDivision
	{
		// Accessible properties
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static string Execute(
			IllustrationContext illusCtx, 
			List<double?> NumeratorPolynomial, 
			List<double?> DenominatorPolynomial, 
			ref List<double?> RemainderPolynomial
			)
		{
			// Zero declaration

			double NegativeInfinity = 0.0;
			int Order = 0;
			double One = 0.0;
			double Zero = 0.0;
			int ZeroIndex = 0;
			int NegativeOneIndex = 0;
			double NegativeOne = 0.0;
			string Checked = string.Empty;
			string Unchecked = string.Empty;
			bool IsChecked = false;
			bool IsUnchecked = false;
			string Code_01 = string.Empty;
			string Code_00 = string.Empty;
			int True = 0;
			int False = 0;
			string NA = string.Empty;
			double Pi = 0.0;
			int DoubleFloatStringLengthWithDecimal = 0;
			double CoefficientModulusMin = 0;
			int TotalDegree = 0;
			double CloseEnoughToZeroSnap = 0.0;
			int NumberOfLongDivisions = 0;
			int IterationIndex = 0;
			int RemainderDegree = 0;
			int DegreeDifference = 0;
			int ShiftIndex = 0;
			List<double?> CurrentDenominatorPolynomial = new List<double?>() { };
			double CurrentNumeratorPolynomialHighestOrderCoefficient = 0;
			double CurrentDenominatorPolynomialHighestOrderCoefficient = 0;
			double CurrentQuotient = 0;
			List<double?> LongDivisionQuotient = new List<double?>() { };
			int CurrentLongDivisionQuotientIndex = 0;
			double LongDivisionQuotientCoefficient = 0;
			double RemainderPolynomialCoefficientAbs = 0.0;
			int SnapIndex = 0;

			// Populate zero values

			NegativeInfinity = AsHelper.ToDouble(999999999999);
			Order = AsHelper.ToInt(1);
			One = AsHelper.ToDouble(1);
			Zero = AsHelper.ToDouble(0);
			ZeroIndex = AsHelper.ToInt(0);
			NegativeOneIndex = AsHelper.ToInt(-1);
			NegativeOne = AsHelper.ToDouble(-1);
			Checked = Convert.ToString("CHECKED");
			Unchecked = Convert.ToString("UNCHECKED");
			IsChecked = AsHelper.ToBool(true);
			IsUnchecked = AsHelper.ToBool(false);
			Code_01 = Convert.ToString("01");
			Code_00 = Convert.ToString("00");
			True = AsHelper.ToInt(1);
			False = AsHelper.ToInt(0);
			NA = Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			DoubleFloatStringLengthWithDecimal = AsHelper.ToInt(2);

			// Initialize all values

			CoefficientModulusMin = Zero;
			// TotalDegree is the denominator degree as Function_CalcPolynomialDegree reports it;
			// CoefficientModulusMin is passed by ref and may be rewritten by this and each later
			// degree call.
			TotalDegree = (int)(Function_CalcPolynomialDegree.Execute(illusCtx, DenominatorPolynomial, ref CoefficientModulusMin));
			RemainderPolynomial = AsHelper.DeepClone(NumeratorPolynomial);
			// Order is the numerator length; it caps the number of division steps, sizes the
			// quotient list, and its last index is the slot dropped when the denominator is
			// shifted.
			Order = NumeratorPolynomial.Count;
			LongDivisionQuotient = new List<double?>(AsHelper.ToInt(Order));
			LongDivisionQuotient.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(Order)));
			CloseEnoughToZeroSnap = AsHelper.Pow(10, -8);

			// At most Order steps run; the loop stops either at the break below or after Order
			// steps.
			for (NumberOfLongDivisions = 0; NumberOfLongDivisions < Order; NumberOfLongDivisions++)
			{
				IterationIndex = NumberOfLongDivisions;
				RemainderDegree = (int)(Function_CalcPolynomialDegree.Execute(illusCtx, RemainderPolynomial, ref CoefficientModulusMin));

				// Exit when there are no more degrees to divide by 
				// (ie., RemainderDegree is less than denominator degree)
				if (RemainderDegree < TotalDegree)
				{
					break;
				}

				CurrentDenominatorPolynomial = AsHelper.DeepClone(DenominatorPolynomial);

				// DegreeDifference is the power of x the quotient term carries and the number of
				// single shifts applied below. Example: numerator x^2 - 1 as [-1,0,1] over x + 1
				// as [1,1,0]; if degrees 2 and 1 are reported, the first step has DegreeDifference
				// 1.
				DegreeDifference = (int)(RemainderDegree - TotalDegree);

				// Each pass multiplies the denominator by x while keeping the list length: the
				// entry at index Order - 1 is removed and a zero is inserted at index 0, so
				// [1,1,0] becomes [0,1,1].
				for (ShiftIndex = 0; ShiftIndex < DegreeDifference; ShiftIndex++)
				{
					CurrentDenominatorPolynomial = AsHelper.DeepClone(CurrentDenominatorPolynomial);

					AsHelper.RemoveItems<double?>(CurrentDenominatorPolynomial, new List<int>() { Order - 1 });

					CurrentDenominatorPolynomial = AsHelper.DeepClone(CurrentDenominatorPolynomial);

					AsHelper.InsertItemAt(CurrentDenominatorPolynomial, ZeroIndex, Zero);
				}

				// Both leading coefficients are read at RemainderDegree, because after the shift
				// the denominator's leading term sits at that index.
				CurrentNumeratorPolynomialHighestOrderCoefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, RemainderDegree));
				CurrentDenominatorPolynomialHighestOrderCoefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex(CurrentDenominatorPolynomial, RemainderDegree));

				CurrentQuotient = CurrentNumeratorPolynomialHighestOrderCoefficient;

				// If the shifted denominator's coefficient there is exactly zero, the quotient
				// falls back to the numerator's leading coefficient undivided, which avoids a
				// division by zero.
				if (!(CurrentDenominatorPolynomialHighestOrderCoefficient == 0.0))
				{
					CurrentQuotient = CurrentNumeratorPolynomialHighestOrderCoefficient / CurrentDenominatorPolynomialHighestOrderCoefficient;
				}

				// In the example the first step stores 1 at quotient index 1; the next step, with
				// remainder [-1,-1,0] and no shift, stores -1 at index 0, giving x - 1 with
				// remainder [0,0,0].
				LongDivisionQuotient[DegreeDifference] = CurrentQuotient;
				// The remainder is trimmed to the shorter of itself and the shifted denominator,
				// so the subtraction below indexes both lists within range.
				AsHelper.Resize<double?>(ref RemainderPolynomial, AsHelper.GetMinLength(new IList[] { RemainderPolynomial, CurrentDenominatorPolynomial }));
				for (int innerLoopIndex = 0; innerLoopIndex < RemainderPolynomial.Count; innerLoopIndex++)
				{
					// .Value throws InvalidOperationException on a null entry in range. First step
					// of the example: [-1,0,1] - 1 * [0,1,1] = [-1,-1,0].
					RemainderPolynomial[innerLoopIndex] = RemainderPolynomial[innerLoopIndex].Value - CurrentDenominatorPolynomial[innerLoopIndex].Value * CurrentQuotient;
				}

				// Only indices below RemainderDegree are visited; any with absolute value under
				// CloseEnoughToZeroSnap, 1e-8, are cleared.
				for (SnapIndex = 0; SnapIndex < RemainderDegree; SnapIndex++)
				{
					CurrentLongDivisionQuotientIndex = SnapIndex;
					LongDivisionQuotientCoefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, CurrentLongDivisionQuotientIndex));
					RemainderPolynomialCoefficientAbs = AsHelper.AbsOf(LongDivisionQuotientCoefficient);

					if (RemainderPolynomialCoefficientAbs < CloseEnoughToZeroSnap)
					{
						RemainderPolynomial[CurrentLongDivisionQuotientIndex] = Zero;  // This is needed in case a value is very small because of rounding error
					}
				}

				RemainderPolynomial[RemainderDegree] = Zero; // The highest degree term cancels out, so make it zero to avoid rounding errors
			}

			return NA;
		}
	}
}
