/*
 * Finds by bisection the rate at which the final illustration year's death benefit, discounted
 * over pIllusYear years, equals the present value of the premiums paid at the start of each year.
 */
using System;
using System.Collections.Generic;

using Ninject;

using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Helpers;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Tools;


namespace FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan
{
    public static class FunctionHelper
    {
        public static double CalculateIRR(IllustrationContext illusCtx, int pIllusYear, List<Nullable<double>> pDeathBenefitArray, List<Nullable<double>> pIRRpolicyPremiumArray)
        {
    var helper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
    double Result = 0;
    double LowBound = 0;
    double HighBound = 0;
    double BenefitNPV = 0;
    int BenefitIndex = 0;
    double SummedBenefits = 0;
    int Year_Index = 0;
    int PremiumIndex = 0;
    double Premium = 0;
    double BenefitResult = 0;
    double ConstrainedRate = 0;
    int Convergence_Index = 0;
Result = helper.ToDouble(0);
LowBound = helper.ToDouble(0);
// This is integer division, done before the conversion to double. With pIllusYear = 3 the bound is
// 1666, and with 0 it throws DivideByZeroException.
HighBound = 5000 / pIllusYear;
BenefitNPV = helper.ToDouble(0);
BenefitIndex = pIllusYear - 1;
// Despite its name, this holds one value: the death benefit at index pIllusYear − 1.
SummedBenefits = helper.ToDouble(helper.ItemAtIndex(pDeathBenefitArray, BenefitIndex));
ConstrainedRate = helper.ToDouble(0);
for (  Convergence_Index = 0; Convergence_Index < 100; Convergence_Index++  )
{
ConstrainedRate = ((HighBound + LowBound) / 2);
BenefitNPV = (SummedBenefits / helper.Pow(1 + ConstrainedRate, pIllusYear));
BenefitResult = helper.ToDouble(0);
for (  Year_Index = 0; Year_Index < pIllusYear; Year_Index++  )
{
PremiumIndex = Year_Index;
Premium = 0;
Premium = helper.ToDouble(helper.ItemAtIndex(pIRRpolicyPremiumArray, PremiumIndex));
// The exponent reduces to Year_Index, so the year 0 premium is undiscounted and each later premium
// is discounted one more year.
BenefitResult = BenefitResult + (Premium / helper.Pow(1 + ConstrainedRate, Year_Index + 1 - 1));
}
var ConvergenceTest = BenefitNPV - BenefitResult;
// The loop stops once the two present values agree within 1e-13. Otherwise, after 100 halvings,
// the last midpoint is returned as the result.
if ((ConvergenceTest < 0.0000000000001) && (ConvergenceTest > -1 * 0.0000000000001))
{
break;
}
else
{
// When the discounted benefit exceeds the premiums the rate is too low, so the lower bound rises,
// and the reverse lowers the upper bound. For example, with one year, a benefit of 1100 and a
// premium of 1000, the first midpoint of 2500 gives a ConvergenceTest of about 0.44 − 1000, so
// HighBound drops to 2500. The search closes in on 0.1.
if (ConvergenceTest > 0)
{
LowBound = ConstrainedRate;
}
if (ConvergenceTest < 0)
{
HighBound = ConstrainedRate;
}
}
;
}
Result = ConstrainedRate;
            return Result;
        }
    }
}
