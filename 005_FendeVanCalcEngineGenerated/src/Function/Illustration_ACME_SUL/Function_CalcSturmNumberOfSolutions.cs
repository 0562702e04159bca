/*
 * Counts the distinct real roots of a polynomial between LowX and HighX with a Sturm sequence
 * built by Function_CalcSturmSequence. It reads the length from "SequenceLength" and the
 * polynomials from keys "0", "1" and so on. Each polynomial is evaluated at both endpoints, with
 * 0, 1 and -1 handled specially and points above 1 evaluated through the reversed polynomial at
 * 1/x. Sign changes among the nonzero values at LowX add to RootCount and those at HighX subtract,
 * so RootCount ends as the change count at LowX minus that at HighX. A final parity check against
 * the original polynomial's endpoint signs returns -1 when the two disagree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject;
using Ninject.Parameters;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using System.Linq.Expressions;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
	public static class Function_CalcSturmNumberOfSolutions
	{
		// Accessible properties
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static int Execute(
			IllustrationContext illusCtx, 
			Dictionary<string, object> SturmsSequenceCollection, 
			double LowX, 
			double HighX
			)
		{
			// Zero declaration

			double NegativeInfinity = 0;
			double NA = 0;
			int KilledProcess = 0;
			double One = 0;
			double Zero = 0;
			int ZeroIndex = 0;
			int NegativeOneIndex = 0;
			double NegativeOne = 0;
			string Checked = string.Empty;
			string Unchecked = string.Empty;
			bool IsChecked = false;
			bool IsUnchecked = false;
			string Code_01 = string.Empty;
			string Code_00 = string.Empty;
			int True = 0;
			int False = 0;
			string NASub = string.Empty;
			double Pi = 0.0;
			int DoubleFloatStringLengthWithDecimal = 0;
			double SturmNumberofZeros = 0;
			double CoefficientModulusMin = 0;
			int SturmLength = 0;
			List<double?> ExponentsArray = new List<double?>() { };
			double Y1 = 0;
			double Y2 = 0;
			double PartialProductStorage1 = 0;
			double PartialProductStorage2 = 0;
			int RootCount = 0;
			int RootDivision = 0;
			string SecondRoot = string.Empty;
			List<double?> CurrentSturmPolinomial = new List<double?>() { };
			double SturmSequenceCollectionKeyValueDouble = 0;
			List<double?> NextSturmPolinomial = new List<double?>() { };
			int KeyPolinomialDegree = 0;
			int CurrentSturmPolinomialDegree = 0;
			int LastDegree = 0;
			int CoefficientIndex = 0;
			double CurrentCoefficient = 0;
			int ExcessDegree = 0;
			int SturmMax = 0;
			int ExcessIterations = 0;
			double EndpointProduct = 0;

			// Populate zero values

			NegativeInfinity = -1;
			NA = AsHelper.ToDouble(999999999999);
			KilledProcess = AsHelper.ToInt(1);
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
			NASub = Convert.ToString("NA");
			Pi = AsHelper.ToDouble(3.141592);
			DoubleFloatStringLengthWithDecimal = AsHelper.ToInt(2);

			// Initialize all values

			SturmNumberofZeros = Zero;
			CoefficientModulusMin = Zero;
			// SequenceLength bounds the loop; if a key from "0" to SequenceLength - 1 holds no
			// list, the as-cast gives null and the Count read below throws NullReferenceException.
			SturmLength = AsHelper.ToInt(AsHelper.ItemAtIndex(SturmsSequenceCollection, "SequenceLength"));
			ExponentsArray = new List<double?>(AsHelper.ToInt(0));
			ExponentsArray.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
			ExponentsArray = AsHelper.ItemAtIndex(SturmsSequenceCollection, "ExponentsArrayKey") as List<double?>;
			Y1 = Zero;
			Y2 = Zero;
			PartialProductStorage1 = Zero;
			PartialProductStorage2 = Zero;
			RootCount = ZeroIndex;

			for (int j = 0; j < SturmLength; j++)
			{
				RootDivision = j;
				SecondRoot = AsHelper.ToText(RootDivision);
				CurrentSturmPolinomial = new List<double?>(AsHelper.ToInt(0));
				CurrentSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
				CurrentSturmPolinomial = AsHelper.ItemAtIndex(SturmsSequenceCollection, SecondRoot) as List<double?>;

				SturmSequenceCollectionKeyValueDouble = Zero;
				KeyPolinomialDegree = CurrentSturmPolinomial.Count;
				NextSturmPolinomial = new List<double?>(AsHelper.ToInt(KeyPolinomialDegree));
				NextSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(KeyPolinomialDegree)));
				CurrentSturmPolinomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, CurrentSturmPolinomial, ref SturmSequenceCollectionKeyValueDouble);
				LastDegree = CurrentSturmPolinomialDegree + 1;

				// Builds the reversed polynomial x^d p(1/x): coefficient k moves to index d - k,
				// so [-1,0,1] with d = 2 becomes [1,0,-1]. For x > 1, evaluating it at 1/x gives
				// p(x)/x^d, which has p(x)'s sign while the argument stays below 1.
				for (int k = 0; k < LastDegree; k++)
				{
					CoefficientIndex = k;
					CurrentCoefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex(CurrentSturmPolinomial, CoefficientIndex));
					ExcessDegree = LastDegree - CoefficientIndex - 1;
					NextSturmPolinomial[ExcessDegree] = CurrentCoefficient;
				}

				// LowX of 0 reads the constant term and LowX of 1 sums all entries, neither one
				// needing an evaluation call.
				if (LowX == 0)
				{
					Y1 = AsHelper.ToDouble(AsHelper.ItemAtIndex(CurrentSturmPolinomial, ZeroIndex));
				}

				if (LowX == 1)
				{
					Y1 = CurrentSturmPolinomial.Sum().Value;
				}

				if (LowX == NegativeInfinity)
				{
					// At negative infinity the value comes from the degree call's output
					// parameter, the leading coefficient, negated for odd degree.
					Y1 = (CurrentSturmPolinomialDegree % 2 == 0) ? SturmSequenceCollectionKeyValueDouble : -SturmSequenceCollectionKeyValueDouble;
				}

				// Other LowX values below 1, including negatives other than -1, are evaluated
				// directly; values above 1 use the reversed polynomial at 1/LowX.
				if (LowX != 0 && LowX != 1 && LowX != NegativeInfinity)
				{
					if (LowX < 1)
					{
						Y1 = Function_CalcPolynomialValue.Execute(illusCtx, LowX, CurrentSturmPolinomial, ExponentsArray);
					}

					if (LowX > 1)
					{
						Y1 = Function_CalcPolynomialValue.Execute(illusCtx, One / LowX, NextSturmPolinomial, ExponentsArray);
					}
				}

				if (HighX == 0)
				{
					Y2 = AsHelper.ToDouble(AsHelper.ItemAtIndex(CurrentSturmPolinomial, ZeroIndex));
				}

				if (HighX == 1)
				{
					Y2 = CurrentSturmPolinomial.Sum().Value;
				}

				// For HighX of -1 the degree call writes straight into Y2 through its ref
				// parameter, with no sign flip for odd degree.
				if (HighX == NegativeInfinity)
				{
					CurrentSturmPolinomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, CurrentSturmPolinomial, ref Y2);
				}

				if (HighX != 0 && HighX != 1 && HighX != NegativeInfinity)
				{
					if (HighX < 1)
					{
						Y2 = Function_CalcPolynomialValue.Execute(illusCtx, HighX, CurrentSturmPolinomial, ExponentsArray);
					}

					if (HighX > 1)
					{
						Y2 = Function_CalcPolynomialValue.Execute(illusCtx, One / HighX, NextSturmPolinomial, ExponentsArray);
					}
				}

				//This if Nx, Ny is to determin the number of zeros in interval (a,b]
				if (RootDivision > 0)
				{
					// Compares with the last nonzero value seen, so a zero in the sequence is
					// passed over rather than counted. For x^2 - 1 with the sequence x^2 - 1, 2x,
					// 1 and LowX = 0, the values are -1, 0, 1: at j = 1 the 0 counts nothing, and
					// at j = 2 the 1 against the stored -1 adds one.
					if (Y1 > Zero && PartialProductStorage1 < Zero || Y1 < Zero && PartialProductStorage1 > Zero)
					{
						RootCount++;
					}

					// With HighX = 2 all three values are positive, so nothing is subtracted and
					// RootCount is 1.
					if (Y2 > Zero && PartialProductStorage2 < Zero || Y2 < Zero && PartialProductStorage2 > Zero)
					{
						RootCount--;
					}
				}

				// Zero values leave the stored sign unchanged; both stores start at 0, so no
				// change counts until a nonzero value has been stored.
				if (Y1 != Zero)
				{
					PartialProductStorage1 = Y1;
				}

				if (Y2 != Zero)
				{
					PartialProductStorage2 = Y2;
				}
			}

			// SturmMax equals RootCount only when RootCount is even. The checks below therefore
			// compare the count's parity against the endpoint signs of the original polynomial.
			ExcessIterations = RootCount / 2;
			SturmMax = ExcessIterations * 2;
			CurrentSturmPolinomial = new List<double?>(AsHelper.ToInt(0));
			CurrentSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
			// The original polynomial under key "0" is evaluated directly at both endpoints,
			// without the 0, 1, -1 or reciprocal handling used in the loop.
			CurrentSturmPolinomial = AsHelper.ItemAtIndex(SturmsSequenceCollection, "0") as List<double?>;
			Y1 = Function_CalcPolynomialValue.Execute(illusCtx, LowX, CurrentSturmPolinomial, ExponentsArray);
			Y2 = Function_CalcPolynomialValue.Execute(illusCtx, HighX, CurrentSturmPolinomial, ExponentsArray);
			EndpointProduct = Y1 * Y2;

			// An odd count needs the original polynomial to change sign across the interval, so
			// same-signed endpoint values give -1. A product of zero skips both checks. In the x^2
			// - 1 example the values -1 and 3 give -3, and the odd count 1 stands.
			if (SturmMax != RootCount && EndpointProduct > Zero)
			{
				RootCount = NegativeOneIndex;
			}

			// An even count while the endpoints have opposite signs is contradictory, so -1 is
			// returned.
			if (SturmMax == RootCount && EndpointProduct < Zero)
			{
				RootCount = NegativeOneIndex;
			}

			return RootCount;
		}
	}
}
