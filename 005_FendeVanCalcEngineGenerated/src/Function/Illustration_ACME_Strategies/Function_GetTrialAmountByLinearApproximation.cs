/*
 * Solves the straight line through (x1, y1) and (x2, y2) for the x at which it reaches Target, a
 * one-step linear estimate.
 */
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_Strategies
{
public static class Function_GetTrialAmountByLinearApproximation 
{
            private static readonly IAsHelper AsHelper
                                                = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

                // Function Input Parameters
                //
    public static double Execute(IllustrationContext illusCtx, double Target, double x1, double y1, double x2, double y2)         
    {
//
// DECLARATIONS
//
                double slope;
                double intercept;
                double TrialAmount;

                   slope                        = (y2 - y1) / (x2 - x1);
                   intercept                    = y1 - (x1 * slope);
                   // Example: points (0, 10) and (10, 30) give slope 2, intercept 10 and, for
                   // Target 20, a result of 5. Equal x values or equal y values make the result
                   // not finite.
                   TrialAmount                  = (Target - intercept) / slope;
       return TrialAmount;
    }

} // End of Class
} // End of Namespace
