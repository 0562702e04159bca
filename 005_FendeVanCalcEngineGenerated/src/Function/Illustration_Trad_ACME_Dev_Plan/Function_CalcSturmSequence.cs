using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan
{
   /// <summary>
   /// Builds a Sturm sequence as a dictionary: key "0" holds the polynomial, "1" its derivative,
   /// "2" onward the negated remainders, plus "ExponentsArrayKey" and "SequenceLength".
   /// Coefficients are indexed by the exponent list passed in.
   /// </summary>
   public static class Function_CalcSturmSequence
    {
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
		
		public static System.Collections.Generic.Dictionary<string, dynamic> Execute(FendeVan.Engine.Library.IllustrationContext illusCtx,
			// Maximum Sequence length, must be >= higher degree polynomial of all polynomials in sequence (Must be larger than 1)

			int MaxSturmLength,

			// Array with the coefficients of the polynomial

			System.Collections.Generic.List<double?> CoefficientsArray,

			// Array with the exponents of the polynomial

			System.Collections.Generic.List<double?> ExponentsArray

			)
		{
						double ILLUSBIG = AsHelper.ToDouble(999999999999m);

						int ARRAYSTART = AsHelper.ToInt(1);

						double IONE = AsHelper.ToDouble(1m);

						double ZERO = AsHelper.ToDouble(0m);

						int IZERO = AsHelper.ToInt(0);

						int IMINUSONE = AsHelper.ToInt(-1);

						double IMINUSONED = AsHelper.ToDouble(-1m);

						string CHECKED = Convert.ToString("CHECKED");

						string UNCHECKED = Convert.ToString("UNCHECKED");

						bool ILLUSTRUE = AsHelper.ToBool(true);

						bool ILLUSFALSE = AsHelper.ToBool(false);

						string LeaveAMS = Convert.ToString("01");

						string IllsYrTimeDiff_01 = Convert.ToString("00");

						int i_01 = AsHelper.ToInt(1);

						int i_00 = AsHelper.ToInt(0);

						string NA = Convert.ToString("NA");

						double PI_value = AsHelper.ToDouble(3.141592m);

						int TWO = AsHelper.ToInt(2);

						double errCode_00 = ZERO;

						int CoefficientsArray_length_00 = CoefficientsArray.Count;

						// A sturm sequence is a sequence of polynomials used to bracket roots, but
						// each sequence is calculated for a given polynomial
						// So this array will carry in the sturm sequences for all polynomials in a given portfolio

///<ArrayDefinition guid="GUID-0E11CF3E-BDDD-dc4d-9e8e-f09e7f9dcc13"/>
						System.Collections.Generic.Dictionary<string, dynamic> SturmSeqPolynomialArray_01 = new Dictionary<string, dynamic>();
						AsHelper.CollectionSetValue(SturmSeqPolynomialArray_01, "ExponentsArrayKey" ,ExponentsArray);

// Add Array Headers
						string ArrayHeaderStr_00 = Convert.ToString("0");
						AsHelper.CollectionSetValue(SturmSeqPolynomialArray_01, ArrayHeaderStr_00 ,CoefficientsArray);

// precalculate the derivative polynomial

// The derivative is an array with the same length of CoefficientsArray
///<ArrayDefinition guid="GUID-FC847ECC-D4FD-2242-8383-707115DBB315"/>
						System.Collections.Generic.List<double?> LUCyclofDerivativeArray_01 = new List<double?>(AsHelper.ToInt(CoefficientsArray_length_00));
						LUCyclofDerivativeArray_01.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(CoefficientsArray_length_00)));
						AsHelper.Resize(ref LUCyclofDerivativeArray_01, AsHelper.GetMinLength(new IList[]{CoefficientsArray, ExponentsArray}));
						for(int outerCounter_00 = 0; outerCounter_00 < LUCyclofDerivativeArray_01.Count; outerCounter_00++)
							{
							// Each coefficient times its exponent gives the derivative coefficient
							// still sitting at the old exponent's slot. For example, 3x^2 stored
							// at index 2 becomes 6 at index 2.
							LUCyclofDerivativeArray_01[outerCounter_00] = (double) CoefficientsArray[outerCounter_00] * (double) ExponentsArray[outerCounter_00];
							} // end of loop outer

						LUCyclofDerivativeArray_01 = AsHelper.DeepClone(LUCyclofDerivativeArray_01);

// remove the constant part
						AsHelper.RemoveItems(LUCyclofDerivativeArray_01, new List<int> { 0 });

						// Keeps the derivative the same length as the polynomial, so later
						// divisions and evaluations can pair it with the same exponent list.
						LUCyclofDerivativeArray_01.Add(new double?(ZERO));
						ArrayHeaderStr_00 = Convert.ToString("1");
						AsHelper.CollectionSetValue(SturmSeqPolynomialArray_01, ArrayHeaderStr_00, LUCyclofDerivativeArray_01);

// => add the derivative of the minimum polynomial

// fill array with zeroes
///<ArrayDefinition guid="GUID-0AAADD3F-012E-f94d-8dda-43eae06ce057"/>
						System.Collections.Generic.List<double?> Sturmseqlengtharray_01 = new List<double?>(AsHelper.ToInt(0));
						Sturmseqlengtharray_01.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));

// ADD NEW ELEMENTS
						Sturmseqlengtharray_01.Add(new double?(AsHelper.ToDecimal(MaxSturmLength)));
						int counter1_01 = 0;
						// Entry i and i+1 are divided to make entry i+2. The loop stops early when
						// a divisor is constant or does not mix signs, so MaxSturmLength caps the
						// sequence.
						for(int outerCounter_01 = i_00; outerCounter_01 < MaxSturmLength; outerCounter_01++)
						{
						counter1_01 = outerCounter_01;

///<ArrayDefinition guid="GUID-37141113-d0e5-cd4a-b2f9-8a6ec9472445"/>
						System.Collections.Generic.List<double?> SeqIminus1Polynomial = new List<double?>(AsHelper.ToInt(0));
						SeqIminus1Polynomial.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));
						string ArrayStr_01_1 = (AsHelper.ToText(counter1_01));
						SeqIminus1Polynomial = (List<double?>)AsHelper.ItemAtIndex(SturmSeqPolynomialArray_01, ArrayStr_01_1);

///<ArrayDefinition guid="GUID-cdd80068-2c73-4b4c-844a-56764192f6ec"/>
						System.Collections.Generic.List<double?> SeqIPolynomial = new List<double?>(AsHelper.ToInt(0));
						SeqIPolynomial.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(0)));
						int incounter1_01 = counter1_01 + i_01;
						string ArrayStr_01_2 = AsHelper.ToText(incounter1_01);
						SeqIPolynomial = (List<double?>)AsHelper.ItemAtIndex(SturmSeqPolynomialArray_01, ArrayStr_01_2);

						// The second argument is the coefficient list itself. The ref receives the
						// highest nonzero coefficient, which is written into errCode_00 and not
						// used afterwards.
						int SeqIminus1Galois_degree = Function_CalcPolynomialDegree.Execute(illusCtx, SeqIminus1Polynomial, ref errCode_00);

						int SeqIGalois_degree = Function_CalcPolynomialDegree.Execute(illusCtx, SeqIPolynomial, ref errCode_00);

// Sturmproperty : SeqIminus1Polynomial has higher degree or is a nonzero constant term	using degree of X coefficient as lead coefficient
						double SeqIGalois_leadcoef = (double)SeqIPolynomial.Max();
						double SeqIGalois_leadexppos = (double)SeqIPolynomial.Min();
						if(SeqIGalois_degree == 0 || SeqIGalois_leadcoef*SeqIGalois_leadexppos >= ZERO)
							{
							// Setting -1 here makes the recorded length come out as 2, the
							// polynomial and its derivative only.
							counter1_01 = IMINUSONE;
							break;
							}
						Sturmseqlengtharray_01.Add(new double?(AsHelper.ToDecimal(SeqIGalois_degree)));

// LongDivision is an array with the same length of Seqilength
						System.Collections.Generic.List<double?> LongDivisionQuotientArray_01 = new List<double?>(AsHelper.ToInt(CoefficientsArray_length_00));
						LongDivisionQuotientArray_01.AddRange(Enumerable.Repeat(new double?(ZERO), AsHelper.ToInt(CoefficientsArray_length_00)));

						// The long-division routine fills the remainder list through the ref
						// argument. The returned string is not used.
						string Quotient_01 = Function_CalcPolynomialLongDivision.Execute(illusCtx, SeqIminus1Polynomial, SeqIPolynomial, ref LongDivisionQuotientArray_01);
						int inSeqi_02 = counter1_01 + TWO;
						string ArrayStr_01_5 = AsHelper.ToText(inSeqi_02);

///<ArrayDefinition guid="GUID-3BE87164-D15C-8C42-BC43-6F37A4C44E19"/>
						System.Collections.Generic.List<double?> SeqiArray = new List<double?>(AsHelper.ToInt(CoefficientsArray_length_00));
						SeqiArray.AddRange(Enumerable.Repeat(new double?(0d), AsHelper.ToInt(CoefficientsArray_length_00)));
						AsHelper.Resize(ref SeqiArray, AsHelper.GetMinLength(new IList[]{LongDivisionQuotientArray_01}));
						for(int innerCounter_01 = 0; innerCounter_01 < SeqiArray.Count; innerCounter_01++)
							{
							// Sturm's rule takes the negative of each remainder as the next
							// sequence entry.
							SeqiArray[innerCounter_01] = -1 * (double) LongDivisionQuotientArray_01[innerCounter_01];
							} // end of loop inner
						AsHelper.CollectionSetValue(SturmSeqPolynomialArray_01, ArrayStr_01_5 ,SeqiArray);

// Sturmproperty : LongDivisionQuotientArray can't be all zeros
					SeqIGalois_leadcoef = (double)SeqiArray.Max();
					SeqIGalois_leadexppos = (double)SeqiArray.Min();
					// A remainder whose coefficients are all one sign, or zero, is stored but ends
					// the loop. No further division is done from it.
					if(SeqIGalois_leadcoef*SeqIGalois_leadexppos >= ZERO)
						{
// no more Sturm sequence elements
						break;
						}

						}
// End For
						int TotalSturmSequenceLengthInt_01 =  counter1_01 + 3;

						AsHelper.CollectionSetValue(SturmSeqPolynomialArray_01, "SequenceLength" ,TotalSturmSequenceLengthInt_01);
						return SturmSeqPolynomialArray_01;
		}
    }
}
