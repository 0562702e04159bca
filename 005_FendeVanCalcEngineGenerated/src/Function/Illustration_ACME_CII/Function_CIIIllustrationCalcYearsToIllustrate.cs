/// <summary>
/// Version : 2.3.0.0
/// </summary>
namespace FendeVan.CalcEngine.Generated.Function.Illustration_ACME_CII
{
    using System;
    using FendeVan.Engine.Library;
    using FendeVan.Engine.Library.Helpers.Interface;
    using FendeVan.Engine.Library.Infrastructure.Ninject;
    using Ninject;
    /// <summary>
    /// Holds one static method that turns a maturity age and an issue age into a year count.
    /// </summary>
    public static class Function_CIIIllustrationCalcYearsToIllustrate
    {
        private static readonly IAsHelper AsHelper = NinjectKernelHelper.GetKernel().Get<IAsHelper>();

        /// <summary>
        /// Subtracts the issue age from the maturity age, e.g. 100 and 45 give 55.
        /// </summary>
        public static int Execute(IllustrationContext illusCtx, int MATURITY_AGE, int SegmentEffIssueAge)
        {
            #region Variable_Declaration
            int ReturnInteger = default(System.Int32);
            #endregion
            // No clamping is done: an issue age above the maturity age gives a negative count.
            ReturnInteger = MATURITY_AGE - SegmentEffIssueAge;
            return ReturnInteger;
        }
    }
}
