/*
 * Divides one polynomial by another by long division, each list holding coefficients by power
 * (index i is the x^i term) as Function_CalcPolynomialDegree expects. Each pass takes the
 * remainder's leading term, shifts a copy of the denominator up to that degree, scales it to
 * match, subtracts it and records the scale in a local quotient list. The remainder is passed back
 * through RemainderPolynomial; the return value is the constant "NA".
 */
using FendeVan.Engine.Library;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
	public static  class Function_CalcPolynomialLongDivision
	{
		private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

		public static string Execute(IllustrationContext illusCtx, List<double?> NumeratorPolynomial, List<double?> DenominatorPolynomial, ref List<double?> RemainderPolynomial)
		{
		double EmpFudge = AsHelper.ToDouble(999999999999L);
		int Zeroth = AsHelper.ToInt(1);
		double One = AsHelper.ToDouble(1);
		double Zero = AsHelper.ToDouble(0);
		int ZeroI = AsHelper.ToInt(0);
		int MinusOneI = AsHelper.ToInt(-1);
		double MinusOneD = AsHelper.ToDouble(-1.0);
		string CHECKED = System.Convert.ToString("CHECKED");
		string UNCHECKED = System.Convert.ToString("UNCHECKED");
		bool True = AsHelper.ToBool(true);
		bool False = AsHelper.ToBool(false);
		string TGTVAR_NIL = System.Convert.ToString("01");
		string TGTVAR_NOT = System.Convert.ToString("00");
		int I1 = AsHelper.ToInt(1);
		int I0 = AsHelper.ToInt(0);
		string NA_String = System.Convert.ToString("NA");
		double AppConst_Pi = AsHelper.ToDouble(3.141592);
		int InvestType2I = AsHelper.ToInt(2);

        double tempNegFlt = Zero;
        // Remainder cells smaller than 1e-8 in magnitude are set to zero so rounding leftovers do
        // not hold the degree up.
        double ZeroTolerance = AsHelper.Pow(10d, -8d);
        // Only the denominator's degree is needed; its leading coefficient goes to a scratch
        // variable.
        int Var_DenomDegree = Function_CalcPolynomialDegree.Execute(illusCtx, DenominatorPolynomial, ref tempNegFlt);

        RemainderPolynomial = AsHelper.DeepClone(NumeratorPolynomial);
        int ArraySize = NumeratorPolynomial.Count;

        List<double?> QuotientPolynomial = new List<double?>(AsHelper.ToInt(ArraySize));
        QuotientPolynomial.AddRange(Enumerable.Repeat<double?>(Zero, AsHelper.ToInt(ArraySize)));

        //set QuotientPolynomial to (WriteArray ZERO to ArraySize)
        //(KOUNT ArraySize ASSIGN i)
        for (int i = 0; i < ArraySize; i++)
        {
            int RunInd = i; //i
            double InvTestIE = Zero;
            int Var_RemainderDegree = Function_CalcPolynomialDegree.Execute(illusCtx, RemainderPolynomial, ref tempNegFlt);
            // Stops once the remainder's degree is below the denominator's; with a nonzero
            // denominator, an all-zero remainder (degree -1) always stops here.
            if (Var_RemainderDegree < Var_DenomDegree)
            {
                break;
            }

            List<double?> TestPolyQuot = AsHelper.DeepClone(DenominatorPolynomial);
            int ShiftCnt = Var_RemainderDegree - Var_DenomDegree;
            // Each pass drops the last cell and inserts a zero at the front, multiplying by x.
            // Example: x - 1 as [-1, 1, 0] shifted once becomes [0, -1, 1].
            for (int m = 0; m < ShiftCnt; m++)
            {
                TestPolyQuot = AsHelper.DeepClone(TestPolyQuot);
                AsHelper.RemoveItems(TestPolyQuot, new List<int>(){ArraySize - 1}); //ArraySize - 1
                TestPolyQuot = AsHelper.DeepClone(TestPolyQuot);
                AsHelper.InsertItemAt(TestPolyQuot, 0, Zero); //0
            }

            double TestPolyQuotDegCoef = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, Var_RemainderDegree)); //at (RemainderPolynomial index RemainderDegree)
            double DenomDegCoef = AsHelper.ToDouble(AsHelper.ItemAtIndex(TestPolyQuot, Var_RemainderDegree)); //at (TestPolyQuot index RemainderDegree)
            InvTestIE = TestPolyQuotDegCoef;
            // If the shifted denominator has zero in that cell, the raw remainder coefficient is
            // used as the factor.
            if (DenomDegCoef != Zero)
            {
                InvTestIE = TestPolyQuotDegCoef / DenomDegCoef;
            }

            // Example: (x^2 - 1) / (x - 1): the first pass puts factor 1 in cell 1 and leaves
            // remainder [-1, 1, 0]; the second puts factor 1 in cell 0 and leaves [0, 0, 0], so
            // the quotient is x + 1.
            QuotientPolynomial[ShiftCnt] = InvTestIE; //at (QuotientPolynomial index ShiftTerm)
            // Trims the remainder to the shorter of the two lists so every index in the
            // subtraction exists in both; a null cell in either list throws from .Value.
            AsHelper.Resize(ref RemainderPolynomial, AsHelper.GetMinLength(new IList[] { RemainderPolynomial, TestPolyQuot }));
            // only till the length of the short array
            for (int m = 0; m < RemainderPolynomial.Count; m++)
            {
                RemainderPolynomial[m] = RemainderPolynomial[m].Value - TestPolyQuot[m].Value * InvTestIE;
            }

            // Only cells below the current degree are cleaned; the leading cell is set to zero
            // outright after this loop, which guarantees the degree drops and the division ends.
            for (int m = 0; m < Var_RemainderDegree; m++)
            {
                int RemainInd = m; //j
                double RemainAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, RemainInd)); //at (RemainderPolynomial index RemainInd)
                double AbsVal = AsHelper.AbsOf(RemainAmt);
                if (AbsVal < ZeroTolerance)
                {
                    RemainderPolynomial[RemainInd] = Zero; //0
                }
            }

            RemainderPolynomial[Var_RemainderDegree] = Zero; //set RemainderPolynomial [RemainderDegree] to (ZERO) DON'T DELETE - NEEDED
        }

        return NA_String;
		}
	}
}
