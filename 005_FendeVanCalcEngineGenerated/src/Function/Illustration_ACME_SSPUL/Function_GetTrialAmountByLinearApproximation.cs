/*
 * Solves for the x at which the straight line through (x1, y1) and (x2, y2) reaches Target.
 */
using System;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using Ninject;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    // ReSharper disable once InconsistentNaming
    public static class Function_GetTrialAmountByLinearApproximation
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static Double Execute(IllustrationContext illusCtx, Double Target, Double x1, Double y1, Double x2, Double y2)
        {
            double Slope_c = default(double);
            double YIntercept_c = default(double);
            Double TrialAmount_c = default(double);
            // For example, (0, 10) and (10, 30) with target 20 give slope 2, intercept 10 and
            // result 5. Equal x values or equal y values yield infinity or NaN, not an exception.
            Slope_c = (y2 - y1) / (x2 - x1);
            YIntercept_c = y1 - (x1 * Slope_c);
            TrialAmount_c = (Target - YIntercept_c) / Slope_c;
            return TrialAmount_c;
        }
    }
}
