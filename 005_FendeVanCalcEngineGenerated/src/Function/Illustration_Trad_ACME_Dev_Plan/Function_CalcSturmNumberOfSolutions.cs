/*
 * Counts real roots of a polynomial between LowX and HighX from a Sturm sequence held in a
 * dictionary. Keys "0", "1", ... hold coefficient lists lowest power first, "SequenceLength" says
 * how many there are, and "ExponentsArrayKey" holds a list passed through to evaluation. Each
 * polynomial is evaluated at both ends, with shortcuts for 0, 1 and -1 and a reversed-coefficient
 * form for points above 1. Sign changes at LowX add to the count and those at HighX subtract from
 * it. The count is then checked against the signs of the first polynomial at the two ends, and
 * becomes -1 when the parity does not match.
 */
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

public static class Function_CalcSturmNumberOfSolutions {
  static public int Execute(IllustrationContext illusCtx, Dictionary<string, object> SturmsSequenceCollection, double LowX, double HighX) {
    double minusOne;
    double lowValue;
    double highValue;
    int sequenceLength;
    List<double?> ExponentsArray;
    double previousLowValue;
    double previousHighValue;
    int signChanges;
    int index;
    int sequenceIndex;
    string sequenceKey;
    List<double?> polynomial;
    double leadingCoefficient;
    int termCount;
    List<double?> reversedPolynomial;
    int degree;
    int coefficientCount;
    int coefficientIndex;
    int i;
    double coefficient;
    int reversedIndex;
    int halfSignChanges;
    int evenSignChanges;
    double lowFirstValue;
    double highFirstValue;
    double product;

    minusOne = -1;
    lowValue = 0;
    highValue = 0;
    // The sequence keys are the text forms of 0 to SequenceLength - 1, built with ToText inside
    // the loop.
    sequenceLength = AsHelper.ToInt(AsHelper.ItemAtIndex(SturmsSequenceCollection, "SequenceLength"));
    ExponentsArray = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, "ExponentsArrayKey");
    previousLowValue = 0;
    previousHighValue = 0;
    signChanges = 0;
    for (index = 0; index < sequenceLength; index++) {
      sequenceIndex = index;
      sequenceKey = AsHelper.ToText(sequenceIndex);
      polynomial = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, sequenceKey);
      leadingCoefficient = 0;
      termCount = polynomial.Count;
      // reversedPolynomial holds the same coefficients highest power first, padded with zeros up
      // to the original list length.
      reversedPolynomial = new List<double?>(termCount);
      reversedPolynomial.AddRange(Enumerable.Repeat<double?>(0.0, termCount));
      degree = Function_CalcPolynomialDegree.Execute(illusCtx, polynomial, ref leadingCoefficient);
      coefficientCount = degree + 1;
      for (coefficientIndex = 0; coefficientIndex < coefficientCount; coefficientIndex++) {
        i = coefficientIndex;
        coefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList) polynomial, i));
        // Example: [1, 2, 3] (degree 2) becomes [3, 2, 1]. Evaluating that at 1/x gives p(x)/x^2,
        // which has the same sign as p(x) for any nonzero x.
        reversedIndex = (coefficientCount - i) - 1;
        reversedPolynomial[reversedIndex] = coefficient;
      }

      // At 0 the value is the constant term; at 1 it is the sum of all coefficients.
      if (LowX == 0) {
        lowValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList) polynomial, 0));
      }

      if (LowX == 1.0) {
        lowValue = polynomial.Sum().Value;
      }

      // Shortcut: at -1 the leading coefficient, negated for odd degree, gives the sign as x goes
      // to minus infinity.
      if (LowX == minusOne) {
        lowValue = (degree % 2 == 0) ? leadingCoefficient : -leadingCoefficient;
      }

      // Other points below 1, negatives included, are evaluated directly. Points above 1 use the
      // reversed form at 1/LowX, which keeps the sign and keeps the argument below 1.
      if (LowX != 0 && LowX != 1.0 && LowX != minusOne) {
        if (LowX < 1.0) {
          lowValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, polynomial, ExponentsArray);
        }

        if (LowX > 1.0) {
          lowValue = Function_CalcPolynomialValue.Execute(illusCtx, 1.0 / LowX, reversedPolynomial, ExponentsArray);
        }
      }

      if (HighX == 0) {
        highValue = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList) polynomial, 0));
      }

      if (HighX == 1.0) {
        highValue = polynomial.Sum().Value;
      }

      if (HighX == minusOne) {
        // For HighX of -1, the degree call writes the leading coefficient straight into highValue
        // and also overwrites degree.
        degree = Function_CalcPolynomialDegree.Execute(illusCtx, polynomial, ref highValue);
      }

      if (HighX != 0 && HighX != 1.0 && HighX != minusOne) {
        if (HighX < 1.0) {
          highValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, polynomial, ExponentsArray);
        }

        if (HighX > 1.0) {
          highValue = Function_CalcPolynomialValue.Execute(illusCtx, 1.0 / HighX, reversedPolynomial, ExponentsArray);
        }
      }

      // Comparisons begin at the second polynomial. Each sign flip between neighbours adds one at
      // LowX and subtracts one at HighX, e.g. signs +,-,+ at low and +,+,+ at high give 2 - 0 = 2.
      if (sequenceIndex > 0) {
        if ((lowValue > 0 && previousLowValue < 0) || lowValue < 0 && previousLowValue > 0) {
          signChanges++;
        }

        if ((highValue > 0 && previousHighValue < 0) || highValue < 0 && previousHighValue > 0) {
          signChanges--;
        }
      }

      // A zero value does not replace the previous sign, so zeros in the sequence are skipped when
      // counting flips, as Sturm's theorem requires.
      if (!(lowValue == 0)) {
        previousLowValue = lowValue;
      }

      if (!(highValue == 0)) {
        previousHighValue = highValue;
      }
    }

    // Integer division rounds toward zero, so evenSignChanges equals signChanges only for an even
    // count, e.g. 3 gives 1 and then 2.
    halfSignChanges = signChanges / 2;
    evenSignChanges = halfSignChanges * 2;
    // The first polynomial, key "0", is evaluated directly at both ends, without the shortcuts,
    // for the parity check.
    polynomial = (List<double?>) AsHelper.ItemAtIndex(SturmsSequenceCollection, "0");
    lowFirstValue = Function_CalcPolynomialValue.Execute(illusCtx, LowX, polynomial, ExponentsArray);
    highFirstValue = Function_CalcPolynomialValue.Execute(illusCtx, HighX, polynomial, ExponentsArray);
    product = lowFirstValue * highFirstValue;
    // An odd count needs the first polynomial to change sign across the interval (product below
    // 0), and an even count needs it not to; a mismatch gives -1. A product of exactly 0 passes
    // both checks.
    if (evenSignChanges != signChanges && product > 0) {
      signChanges = -1;
    }

    if (evenSignChanges == signChanges && product < 0) {
      signChanges = -1;
    }

    return signChanges;
  }

  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
