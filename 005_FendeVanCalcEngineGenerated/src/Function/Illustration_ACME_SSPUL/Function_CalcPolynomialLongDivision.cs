/*
 * Divides one coefficient list by another through repeated leading-term subtraction and leaves the
 * remainder in the ref argument, where index i holds the coefficient of x to the i. Each pass gets
 * the remainder's degree from Function_CalcPolynomialDegree. It shifts a copy of the denominator
 * up by the degree gap, scales it so its coefficient at the remainder's degree matches, subtracts
 * it, and clears that leading slot. Passes stop when the remainder's degree falls below the
 * denominator's, or after as many passes as the numerator has entries. The string result is always
 * "NA".
 */
using FendeVan.Engine.Library;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalcPolynomialLongDivision
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static string Execute(IllustrationContext illusCtx, List<double?> NumeratorPolynomial, List<double?> DenominatorPolynomial, ref List<double?> RemainderPolynomial)
        {
            double zeroAmt = 0;
            int zeroInt = 0;
            string guarPremStrategyCode = "NA";
            double DegreeRemainder = zeroAmt;
            // After each subtraction, remainder coefficients smaller than 1e-8 in magnitude are
            // snapped to zero, so rounding residue does not keep the degree from dropping.
            double Epsilon = AsHelper.Pow(10, -8.0);
            int DenominatorPolynomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, DenominatorPolynomial, ref DegreeRemainder);
            // The remainder starts as a deep copy of the numerator, and whatever list the caller
            // passed in is replaced rather than filled.
            RemainderPolynomial = AsHelper.DeepClone<double?>(NumeratorPolynomial);
            int numeratorPolyCnt = NumeratorPolynomial.Count;
            List<double?> arrQNumerator = new List<double?>(numeratorPolyCnt);
            arrQNumerator.AddRange(Enumerable.Repeat((double?)zeroAmt, numeratorPolyCnt));
            {
                int divisionCounter = zeroInt;
                // The counter caps the passes at the numerator's length, so the loop ends even if
                // the degree never drops.
                while (divisionCounter < numeratorPolyCnt)
                {
                    int RemainderPolynomialDegree = Function_CalcPolynomialDegree.Execute(illusCtx, RemainderPolynomial, ref DegreeRemainder);
                    if (RemainderPolynomialDegree < DenominatorPolynomialDegree)
                    {
                        break;
                    }
                    List<double?> DenominatorShifted = AsHelper.DeepClone<double?>(DenominatorPolynomial);
                    int k = RemainderPolynomialDegree - DenominatorPolynomialDegree;
                    // Each pass drops the entry at position numeratorPolyCnt-1 and inserts a zero
                    // at the front, which moves every coefficient up one power and keeps the
                    // length. Example: denominator [1,1,0] (1+x) with k=1 becomes [0,1,1], that is
                    // x+x^2.
                    for (int i = zeroInt; i < k; i++)
                    {
                        DenominatorShifted = AsHelper.DeepClone<double?>(DenominatorShifted);
                        AsHelper.RemoveItems(DenominatorShifted, new List<int>(){numeratorPolyCnt-1});
                        DenominatorShifted = AsHelper.DeepClone<double?>(DenominatorShifted);
                        AsHelper.InsertItemAt(DenominatorShifted, zeroInt, zeroAmt);
                    }
                    double NumeratorValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, RemainderPolynomialDegree));
                    double DenominatorValue = AsHelper.ToDouble(AsHelper.ItemAtIndex(DenominatorShifted, RemainderPolynomialDegree));
                    // If the shifted denominator has a zero at the remainder's degree, the ratio
                    // falls back to the numerator coefficient itself rather than dividing by zero.
                    double EquationRatio = NumeratorValue;
                    if (DenominatorValue != zeroAmt)
                    {
                        EquationRatio = NumeratorValue / DenominatorValue;
                    }
                    arrQNumerator[k] = EquationRatio;
                    // Subtraction runs over the shorter of the two lists. Worked case: dividing
                    // [2,3,1] by [1,1,0], the first pass has ratio 1 and leaves [2,2,0]; the
                    // second pass has k=0 and ratio 2 and leaves [0,0,0].
                    AsHelper.Resize(ref RemainderPolynomial, AsHelper.GetMinLength(new IList[]{RemainderPolynomial, DenominatorShifted}));
                    for (int idx = 0; idx < RemainderPolynomial.Count; idx++)
                    {
                        RemainderPolynomial[idx] = RemainderPolynomial[idx].Value - DenominatorShifted[idx].Value * EquationRatio;
                    }
                    int j2 = zeroInt;
                    for (; j2 < RemainderPolynomialDegree; j2++)
                    {
                        int m = j2;
                        double v = AsHelper.ToDouble(AsHelper.ItemAtIndex(RemainderPolynomial, m));
                        double absolute = AsHelper.AbsOf(v);
                        if (absolute < Epsilon)
                        {
                            RemainderPolynomial[m] = zeroAmt;
                        }
                    }
                    // The leading slot is set to exactly zero so that the next pass sees a lower
                    // degree.
                    RemainderPolynomial[RemainderPolynomialDegree] = zeroAmt;
                    divisionCounter++;
                }
            }
            return guarPremStrategyCode;
        }
    }
}
