/*
 * Computes a default beginning year for a dividend option. It takes the maturity age of the base
 * product and subtracts the insured's effective issue age on the coverage's policy. Both helpers
 * are resolved from the kernel on each call instead of being injected.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.DividendOptions.Helpers
{
    [Bind]
    public class DefaultBeginningOfYearHelper : IDefaultBeginningOfYearHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public DefaultBeginningOfYearHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public int GetDefaultBeginningOfYear(Coverage coverage)
        {
            var policyProductHelper = _fendeVanKernel.Get<IPolicyProductHelper>();
            var insuredAgeHelper = _fendeVanKernel.Get<IInsuredAgeHelper>();

            // Example: a base maturity age of 100 and an effective issue age of 35 give 65. The
            // coverage must have its Policy loaded.
            return policyProductHelper.GetProductMaturityAge(CoverageProductCode.Base) - insuredAgeHelper.GetEffectiveIssueAge(coverage.Policy);
        }
    }
}
