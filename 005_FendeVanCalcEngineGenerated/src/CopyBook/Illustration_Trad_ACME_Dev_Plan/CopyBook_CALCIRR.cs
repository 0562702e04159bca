/*
 * Computes an internal rate of return on net estate value from the per-year total death benefit
 * and full-year policy cost arrays, storing the single result in IRROnNetEstateValue. The same
 * call also fills TotalIRRonDeathArray by reference. That array is then resized and every element
 * floored at zero.
 */
using Ninject;
using Ninject.Parameters;
using FendeVan.CalcEngine.Generated.Util;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Tools.Interface;
using FendeVan.Engine.Library.Rate.Interface;
using FendeVan.Engine.Library.Rate;

namespace FendeVan.CalcEngine.Generated.CopyBook.Illustration_Trad_ACME_Dev_Plan
{
    public class CopyBook_CALCIRR : FendeVan.Engine.Library.Interface.ICopybook
    {
        public void Process(FendeVan.Engine.Library.IllustrationContext illusCtx, FendeVan.CalcEngine.Generated.Context.Illustration_Trad_ACME_Dev_Plan.GeneratedContext genCtx)
        {
            IAsHelper helper = FendeVan.Engine.Library.Infrastructure.Ninject.NinjectKernelHelper.GetAsHelper();

            // The death benefit array's length sets how many elements the IRR function works
            // through.
            genCtx.NumOfArrayElements = genCtx.TotalPolicyDeathBenefitArray.Count;

            genCtx.IRROnNetEstateValue = FendeVan.CalcEngine.Generated.Function.Illustration_Trad_ACME_Dev_Plan.Function_ULIllustrationCalcIRR.Execute(illusCtx, genCtx.NumOfArrayElements
                                                                                                                                                                    , genCtx.TotalPolicyDeathBenefitArray
                                                                                                                                                                    , genCtx.FullYearPolicyCostArray
                                                                                                                                                                    , ref genCtx.TotalIRRonDeathArray);

            // The array is resized in place before the clamping loop, so the loop's bound is the
            // resized count.
            helper.Resize(ref genCtx.TotalIRRonDeathArray, helper.GetMinLength(genCtx.TotalIRRonDeathArray));
            for (int j = 0; j < genCtx.TotalIRRonDeathArray.Count; j++)
            {
                // Negative yearly IRRs become zero while positive ones pass through; for example
                // -0.03 becomes 0 and 0.05 stays 0.05.
                genCtx.TotalIRRonDeathArray[j] = helper.MaxOf(0, helper.ToDouble(genCtx.TotalIRRonDeathArray[j]));
            }
        }
    }
}
