/*
 * Divides one polynomial by another, both stored as coefficient lists lowest power first, and
 * leaves the remainder in the ref parameter. Each pass takes the remainder's degree from
 * Function_CalcPolynomialDegree and shifts the divisor up to that degree. It then subtracts the
 * divisor scaled to cancel the leading term and zeroes terms that are nearly zero. Callers get the
 * remainder through the ref parameter; the return value is the fixed string "NA".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Interface;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan;
using Ninject;
using Ninject.Parameters;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan {
#pragma warning disable 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 

public static class Function_CalcPolynomialLongDivision {
  static public string Execute(IllustrationContext illusCtx, List<double?> NumeratorPolynomial, List<double?> DenominatorPolynomial, ref List<double?> RemainderPolynomial) {
    double leadingCoefficient;
    double epsilon;
    int denominatorDegree;
    int count;
    List<double?> quotient;
    int iteration;
    int remainderDegree;
    List<double?> shiftedDenominator;
    int shift;
    int shiftIndex;
    double remainderCoefficient;
    double denominatorCoefficient;
    double quotientTerm;
    int termIndex;
    int cleanIndex;
    double term;

    leadingCoefficient = 0;
    epsilon = Math.Pow(10, -8);
    // The divisor's degree is fixed for the whole loop; leadingCoefficient is then reused as
    // scratch by the degree calls inside the loop.
    denominatorDegree = Function_CalcPolynomialDegree.Execute(illusCtx, DenominatorPolynomial, ref leadingCoefficient);
    // The remainder starts as a new list copied from the numerator, so the caller's numerator list
    // is not changed.
    RemainderPolynomial = new List<double?>(NumeratorPolynomial);
    count = NumeratorPolynomial.Count;
    quotient = new List<double?>(count);
    quotient.AddRange(Enumerable.Repeat<double?>(0.0, count));
    // At most one pass runs per numerator entry, and each pass zeroes the current leading term, so
    // the degree drops every time.
    for (iteration = 0; iteration < count; iteration++) {
      remainderDegree = Function_CalcPolynomialDegree.Execute(illusCtx, RemainderPolynomial, ref leadingCoefficient);
      // The loop stops once the remainder's degree is below the divisor's; an all-zero remainder
      // has degree -1 and stops here as well.
      if (remainderDegree < denominatorDegree) {
        break;
      }

      shiftedDenominator = new List<double?>(DenominatorPolynomial);
      shift = remainderDegree - denominatorDegree;
      // Each step drops the entry at index count - 1 and puts a zero at the front, raising every
      // power by one. For example, with count 3, divisor [1, 1, 0] and remainder degree 2, one
      // step gives [0, 1, 1].
      for (shiftIndex = 0; shiftIndex < shift; shiftIndex++) {
        AsHelper.RemoveItems<double?>(shiftedDenominator, new List<int> { count - 1 });
        shiftedDenominator.Insert(0, 0.0);
      }

      remainderCoefficient = Convert.ToDouble(RemainderPolynomial[remainderDegree]);
      denominatorCoefficient = Convert.ToDouble(shiftedDenominator[remainderDegree]);
      quotientTerm = remainderCoefficient;
      // If the divisor coefficient at that position is 0, the quotient term is the remainder
      // coefficient itself, so no division by zero takes place.
      if (denominatorCoefficient != 0) {
        quotientTerm = remainderCoefficient / denominatorCoefficient;
      }

      quotient[shift] = quotientTerm;
      // The remainder is resized first, so the loop below indexes both lists only up to the
      // remainder's new length.
      AsHelper.Resize<double?>(ref RemainderPolynomial, AsHelper.GetMinLength(new System.Collections.IList[] { RemainderPolynomial, shiftedDenominator }));
      for (termIndex = 0; termIndex < RemainderPolynomial.Count; termIndex++) {
        RemainderPolynomial[termIndex] = RemainderPolynomial[termIndex].Value - shiftedDenominator[termIndex].Value * quotientTerm;
      }

      // Terms below the leading one whose magnitude is under epsilon (1e-8) become exactly 0, so
      // rounding residue does not count as nonzero in the next degree call.
      for (cleanIndex = 0; cleanIndex < remainderDegree; cleanIndex++) {
        term = Convert.ToDouble(RemainderPolynomial[cleanIndex]);
        if (Math.Abs(term) < epsilon) {
          RemainderPolynomial[cleanIndex] = 0.0;
        }
      }

      // The leading term is set to exactly 0 rather than left at the subtraction's rounded result,
      // so the next pass finds a lower degree.
      RemainderPolynomial[remainderDegree] = 0.0;
    }

    return Convert.ToString("NA");
  }

  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
