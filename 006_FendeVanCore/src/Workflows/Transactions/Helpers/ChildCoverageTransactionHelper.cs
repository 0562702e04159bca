/*
 * Finds the first transaction of a parent coverage's first child coverage. It resolves
 * IChildCoverageHelper from the kernel on each call and returns null when that helper isn't bound,
 * when there are no children, or when the first child has no transactions.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Core.Workflows.Coverages.Helpers;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
    [Bind]
    public class ChildCoverageTransactionHelper : IChildCoverageTransactionHelper
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public ChildCoverageTransactionHelper(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        public async Task<Models.Transaction> Retrieve(int parentCoverageId)
        {
            // TryGet resolves the helper at call time; when no binding exists the result is null
            // and the method returns null.
            var childCoverageHelper = _fendeVanKernel.TryGet<IChildCoverageHelper>();

            if (childCoverageHelper == null)
            {
                return null;
            }

            var childCoverages = await childCoverageHelper.GetChildCoverages(parentCoverageId);

            if (!childCoverages.Any())
            {
                return null;
            }

            return childCoverages.First().Transactions.FirstOrDefault();
        }
    }
}
