/*
 * Computes the number of years to illustrate as maturity age minus effective issue age, so 100 and
 * 35 give 65, and an issue age above the maturity age gives a negative count.
 */
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;
using FendeVan.Engine.Library.Helpers.Interface;
using FendeVan.Engine.Library.Helpers;
using Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_SSPPL
{
    public static class Function_WLIllustrationCalcYearsToIllustrate
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        public static int Execute(IllustrationContext illusCtx,int MATURITY_AGE,int SegmentEffIssueAge)
        {
            int retVal=0;
            retVal = MATURITY_AGE-SegmentEffIssueAge;
            return retVal;
        }
     }
}
