/*
 * Draws a straight line through (x1, y1) and (x2, y2) and solves it for the x at which the line
 * reaches Target.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SUL
{
    public static class Function_GetTrialAmountByLinearApproximation
    {
        public static double Execute(FendeVan.Engine.Library.IllustrationContext illusCtx, double Target, double x1, double y1, double x2, double y2)
        {
            double LocalVar_slope = default(double);
            double LocalVar_intercept = default(double);
            double Function_GetTrialAmountByLinearApproximation = default(double);
            #region Implementation
            // Equal x values, or a zero slope, give infinite or NaN results rather than an
            // exception. Example: points (1, 10) and (3, 30) with Target 20 give slope 10,
            // intercept 0 and result 2.
            LocalVar_slope = (y2 - y1) / (x2 - x1);
            LocalVar_intercept = y1 - x1 * LocalVar_slope;
            Function_GetTrialAmountByLinearApproximation = (Target - LocalVar_intercept) / LocalVar_slope;
            return Function_GetTrialAmountByLinearApproximation;
            #endregion Implementation
        }

        #region NinjectConfig
        private static readonly IAsHelper asHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        #endregion
    }
}
