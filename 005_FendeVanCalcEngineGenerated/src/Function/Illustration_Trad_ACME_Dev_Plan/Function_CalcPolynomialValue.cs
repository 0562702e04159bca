/*
 * Evaluates a polynomial at X from coefficients stored lowest power first, carrying the running
 * power of X from one term to the next. The Sturm root counter calls it both directly and with
 * reversed coefficients.
 */
using System.Collections.Generic;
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

public static class Function_CalcPolynomialValue {
  static public double Execute(IllustrationContext illusCtx, double X, List<double?> CoefficientsArray, List<double?> ExponentsArray) {
    double result;
    double leadingCoefficient;
    int degree;
    double power;
    int termCount;
    int i;
    double coefficient;
    int index;

    result = 0;
    leadingCoefficient = 0;
    // Only terms up to the degree are summed, so trailing zeros are skipped; a degree of -1 runs
    // no terms and returns 0.
    degree = Function_CalcPolynomialDegree.Execute(illusCtx, CoefficientsArray, ref leadingCoefficient);
    power = 1;
    termCount = degree + 1;
    // Example: coefficients [1, 2, 3] at X = 2 give 1*1 + 2*2 + 3*4 = 17.
    for (index = 0; index < termCount; index++) {
      i = index;
      coefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList) CoefficientsArray, i));
      result += coefficient * power;
      // After this step, power holds X raised to the index of the next term.
      power *= X;
    }

    return result;
  }

  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
