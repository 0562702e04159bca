/*
 * Builds a Sturm sequence for a polynomial and returns it as a dictionary keyed by position as
 * text. Key "0" holds CoefficientsArray, and "1" holds its derivative: each coefficient times its
 * exponent, shifted down one index. Each later key k + 2 holds the negated remainder of polynomial
 * k divided by polynomial k + 1 through Function_CalcPolynomialLongDivision. ExponentsArray goes
 * under "ExponentsArrayKey" and a length under "SequenceLength", both read back by
 * Function_CalcSturmNumberOfSolutions. Generation stops after MaxSturmLength passes, or earlier
 * when a polynomial has reported degree 0 or no two coefficients of strictly opposite sign.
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
	public static class Function_CalcSturmSequence
	{
		// Accessible properties
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static Dictionary<string, object> Execute(
			IllustrationContext illusCtx, 
			int MaxSturmLength, 
			List<double?> CoefficientsArray, 
			List<double?> ExponentsArray
			)
		{
			// Zero declaration

			double NegativeInfinity = 0;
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
			double CoefficientModulusMin = 0;
			int Order = 0;
			Dictionary<string, object> SturmsSequenceCollection = new Dictionary<string, object>() { };
			string Key = string.Empty;
			List<double?> NextSturmPolinomial = new List<double?>() { };
			int IterationIndex = 0;
			List<double?> CurrentSturmPolinomial = new List<double?>() { };
			string CurrentString = string.Empty;
			List<double?> OneHigherSturmPolinomial = new List<double?>() { };
			int OneHigherIndex = 0;
			string OneHigherString = string.Empty;
			int CurrentSturmPolinomialDegree = 0;
			int OneHigherSturmPolinomialDegree = 0;
			double MaxInCurrentSturmPolinomial = 0;
			double MinInCurrentSturmPolinomial = 0;
			int CurrentMaxNumberOfDegrees = 0;
			List<double?> NextLongDivisionPolinomial = new List<double?>() { };
			string OutputString = string.Empty;
			List<double?> NextSturmSequenceElement = new List<double?>() { };
			int SchemaStep = 0;
			string NextString = string.Empty;
			List<double?> RemainderPolynomial = new List<double?>() { };

			// Populate zero values

			NegativeInfinity = AsHelper.ToDouble(999999999999);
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

			CoefficientModulusMin = Zero;
			Order = CoefficientsArray.Count;
			SturmsSequenceCollection = new Dictionary<string, object>() { };
			AsHelper.CollectionSetValue(SturmsSequenceCollection, "ExponentsArrayKey", ExponentsArray);
			Key = Convert.ToString("0");
			AsHelper.CollectionSetValue(SturmsSequenceCollection, Key, CoefficientsArray);

			NextSturmPolinomial = new List<double?>(AsHelper.ToInt(Order));
			NextSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(Order)));
			// The derivative list is trimmed to the shorter of the coefficient and exponent lists,
			// and each entry becomes coefficient times exponent.
			AsHelper.Resize<double?>(ref NextSturmPolinomial, AsHelper.GetMinLength(new IList[] { CoefficientsArray, ExponentsArray }));

			for (int i = 0; i < NextSturmPolinomial.Count; i++)
			{
				NextSturmPolinomial[i] = CoefficientsArray[i].Value * ExponentsArray[i].Value;
			}

			// Dropping index 0 and appending a zero moves each product down one power and keeps
			// the length. Example: [-1,0,1] with exponents [0,1,2] gives [0,0,2], then [0,2,0],
			// which is 2x.
			NextSturmPolinomial = AsHelper.DeepClone(NextSturmPolinomial);
			AsHelper.RemoveItems<double?>(NextSturmPolinomial, new List<int>() { 0 });
			NextSturmPolinomial.Add(Zero);

			// Place the CoefficientsArray polynomial 
			// and its derivative into the SturmsSequenceCollection as the first item

			Key = Convert.ToString("1");
			AsHelper.CollectionSetValue(SturmsSequenceCollection, Key, NextSturmPolinomial);

			RemainderPolynomial = new List<double?>(AsHelper.ToInt(0));
			RemainderPolynomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
			RemainderPolynomial.Add(MaxSturmLength);

			// Each pass j reads polynomials j and j + 1, so key j + 1 must already be present; the
			// result is written to key j + 2 for the next pass.
			for (int j = 0; j < MaxSturmLength; j++)
			{
				IterationIndex = j;
				CurrentSturmPolinomial = new List<double?>(AsHelper.ToInt(0));
				CurrentSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
				CurrentString = AsHelper.ToText(IterationIndex);
				CurrentSturmPolinomial = AsHelper.ItemAtIndex(SturmsSequenceCollection, CurrentString) as List<double?>;
				OneHigherSturmPolinomial = new List<double?>(AsHelper.ToInt(0));
				OneHigherSturmPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(0)));
				OneHigherIndex = IterationIndex + 1;
				OneHigherString = AsHelper.ToText(OneHigherIndex);
				OneHigherSturmPolinomial = AsHelper.ItemAtIndex(SturmsSequenceCollection, OneHigherString) as List<double?>;

				CurrentSturmPolinomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, CurrentSturmPolinomial, ref CoefficientModulusMin);
				OneHigherSturmPolinomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, OneHigherSturmPolinomial, ref CoefficientModulusMin);

				// Max times Min is non-negative when the coefficients are all >= 0 or all <= 0,
				// zeros included; such a polynomial, or one of reported degree 0, ends the
				// sequence. The 2x example [0,2,0] gives 2 * 0 = 0 and stops at once.
				MaxInCurrentSturmPolinomial = OneHigherSturmPolinomial.Max().Value;
				MinInCurrentSturmPolinomial = OneHigherSturmPolinomial.Min().Value;



				if (OneHigherSturmPolinomialDegree == Zero || (MaxInCurrentSturmPolinomial * MinInCurrentSturmPolinomial >= Zero))
				{
					// This exit sets IterationIndex to -1, so the stored SequenceLength is -1 + 3
					// = 2 whichever pass reached it.
					IterationIndex = NegativeOneIndex;
					// We have a special case when we just have one more to add 
					break;
				}

				RemainderPolynomial.Add(OneHigherSturmPolinomialDegree);
				NextLongDivisionPolinomial = new List<double?>(AsHelper.ToInt(Order));
				NextLongDivisionPolinomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(Order)));
				// NextLongDivisionPolinomial is passed by ref and comes back as the remainder. For
				// x^3 - x, [0,-1,0,1] over 3x^2 - 1, [-1,0,3,0], the remainder is [0,-2/3,0,0], if
				// degrees 3, 2 and 1 are reported.
				OutputString = Function_CalcPolynomialLongDivision.Execute(illusCtx, CurrentSturmPolinomial, OneHigherSturmPolinomial, ref NextLongDivisionPolinomial);
				SchemaStep = IterationIndex + 2;
				NextString = AsHelper.ToText(SchemaStep);
				NextSturmSequenceElement = new List<double?>(AsHelper.ToInt(Order));
				NextSturmSequenceElement.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(Order)));
				AsHelper.Resize<double?>(ref NextSturmSequenceElement, AsHelper.GetMinLength(new IList[] { NextLongDivisionPolinomial }));

				// Each entry is negated, since a Sturm sequence continues with minus the
				// remainder; the example stores [0,2/3,0,0] under key "2".
				for (int i = 0; i < NextSturmSequenceElement.Count; i++)
				{
					NextSturmSequenceElement[i] = NegativeOne * NextLongDivisionPolinomial[i].Value;
				}

				AsHelper.CollectionSetValue(SturmsSequenceCollection, NextString, NextSturmSequenceElement);
				MaxInCurrentSturmPolinomial = NextSturmSequenceElement.Max().Value;
				MinInCurrentSturmPolinomial = NextSturmSequenceElement.Min().Value;

				// A negated remainder without opposite-signed coefficients ends the sequence with
				// IterationIndex still j, so SequenceLength is j + 3, covering keys "0" to j + 2.
				// In the example [0,2/3,0,0] gives a product of 0 and SequenceLength 3.
				if (MaxInCurrentSturmPolinomial * MinInCurrentSturmPolinomial >= Zero)
				{
					break;
				}
			}

			// A full run leaves IterationIndex at MaxSturmLength - 1, giving MaxSturmLength + 2;
			// with MaxSturmLength of 0 or less the loop does not run and the value is 3.
			CurrentMaxNumberOfDegrees = IterationIndex + 3;
			AsHelper.CollectionSetValue(SturmsSequenceCollection, "SequenceLength", CurrentMaxNumberOfDegrees);

			return SturmsSequenceCollection;
		}
	}
}
