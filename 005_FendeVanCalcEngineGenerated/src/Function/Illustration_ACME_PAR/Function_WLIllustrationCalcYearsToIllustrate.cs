/*
 * Returns the number of years to illustrate, as the gap between the maturity age and the segment's
 * effective issue age.
 */
using Ninject;
using FendeVan.Engine.Library;
using FendeVan.Engine.Library.Infrastructure.Ninject;

namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_PAR  {
    using FendeVan.Engine.Library.Helpers.Interface;
    
    public static class Function_WLIllustrationCalcYearsToIllustrate {
	    private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();
	    
	    public static int Execute(IllustrationContext illusCtx, int MATURITY_AGE, int SegmentEffIssueAge) {
	        int result = 0;
	        // The result is not clamped. Maturity age 100 and issue age 35 give 65, and an issue
	        // age above the maturity age gives a negative count.
	        result = (MATURITY_AGE - SegmentEffIssueAge);

	        return result;
	    }
    }
}
