/*
 * Evaluates a coefficient list at X, where index i holds the coefficient of X to the i, summing
 * terms only up to the degree reported by Function_CalcPolynomialDegree.
 */
using FendeVan.Engine.Library;
using System.Collections.Generic;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using Ninject;
using Ninject.Parameters;
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPUL
{
    public static class Function_CalcPolynomialValue
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
        public static double Execute(IllustrationContext illusCtx, double X, List<double?> CoefficientsArray, List<double?> ExponentsArray)
        {
            int indexOfFirst = 1;
            double enumSequenceAdjustment = 1;
            double zeroAmt = 0;
            int zeroInt = 0;
            double ResultantValue = zeroAmt;
            double DegreeRemainder = zeroAmt;
            int ArrayDegree = Function_CalcPolynomialDegree.Execute(illusCtx, CoefficientsArray, ref DegreeRemainder);
            // Numerator holds the running power of X. It starts at X^0 = 1 and is multiplied by X
            // after each term, so no Pow call is needed. Example: X=2 with [1,0,3] gives 1 + 0*2 +
            // 3*4 = 13.
            double Numerator = enumSequenceAdjustment;
            int itr = ArrayDegree + (int)(indexOfFirst);
            for (int i = zeroInt; i < itr; i++)
            {
                int j = i;
                double CoefficientAmt = AsHelper.ToDouble(AsHelper.ItemAtIndex(CoefficientsArray, j));
                ResultantValue += CoefficientAmt * Numerator;
                Numerator *= X;
            }
            return ResultantValue;
        }
    }
}
