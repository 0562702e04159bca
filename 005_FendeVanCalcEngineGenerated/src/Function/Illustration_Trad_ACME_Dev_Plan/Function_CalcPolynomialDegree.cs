/*
 * Finds a polynomial's degree from a list of coefficients stored lowest power first, and returns
 * the highest nonzero coefficient through the ref parameter. The other polynomial functions in
 * this group call it to find how many terms matter.
 */
using System;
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

public static class Function_CalcPolynomialDegree {
  static public int Execute(IllustrationContext illusCtx, List<double?> Array, ref double HigherDegreeCoef) {
    int degree;
    int count;
    int i;
    double coefficient;
    int index;

    // If no coefficient is nonzero, including when the list is empty, the result stays -1 and the
    // ref value stays 0.
    HigherDegreeCoef = 0;
    degree = -1;
    count = Array.Count;
    for (index = 0; index < count; index++) {
      i = index;
      coefficient = AsHelper.ToDouble(AsHelper.ItemAtIndex((System.Collections.IList) Array, i));
      // Every entry is scanned and the last nonzero one wins, e.g. [2, 0, 5, 0] gives degree 2 and
      // coefficient 5. The test is exact, so a tiny rounding leftover counts as nonzero.
      if (coefficient != 0.0) {
        degree = i;
        HigherDegreeCoef = coefficient;
      }
    }

    return degree;
  }

  private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
}

#pragma warning restore 109, 72, 105, 120, 60, 43, 36, 168, 169, 219, 414, 108 
}
