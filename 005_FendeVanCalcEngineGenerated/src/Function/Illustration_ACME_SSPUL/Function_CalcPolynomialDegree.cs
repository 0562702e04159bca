/*
 * Finds the highest position in a coefficient list that holds a non-zero value and hands that
 * value back through the ref parameter, so a caller gets a polynomial's degree and leading
 * coefficient in one pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalcPolynomialDegree
    {
        /// <summary>
        /// Resolved once from the Ninject kernel when the class is first used, then shared by every
        /// call.
        /// </summary>
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Returns the index of the last non-zero coefficient and passes that coefficient back.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, List<double?> Array, ref double HigherDegreeCoef)
        {
            int C1;
            int CSingleCount;
            int dflCounter;
            double dfParsedValue;
            int H2;

            // Defaults for an empty or all-zero list: the method then returns -1 and the
            // coefficient stays 0.
            HigherDegreeCoef = AsHelper.ToDouble((object) 0);
            CSingleCount = AsHelper.ToInt(-1);
            C1 = Array.Count;
            for (H2 = 0; H2 < C1; H2++)
            {
                dflCounter = H2;
                dfParsedValue = AsHelper.ToDouble((object)AsHelper.ItemAtIndex((IList)Array, dflCounter));
                // There is no early exit, so each later non-zero entry overwrites an earlier one:
                // for [3, 0, 5, 0] the result is 2 with coefficient 5.
                if (dfParsedValue != 0)
                {
                    CSingleCount = dflCounter;
                    HigherDegreeCoef = dfParsedValue;
                }
            }
            return CSingleCount;
        }
    }
}
