/*
 * Loads the stored source and target results for a compare run. It picks the first request marked
 * Source and the first marked Target, and takes one policy from the source request's portfolio and
 * product. It loads that policy entity from the FendeVan context and asks the results helper twice
 * with the same entity, once with each request's persistence settings. If either role is missing,
 * nothing is loaded and the result is returned with its lists as constructed.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Tools.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using FendeVan.Core.Workflows.Tools.Common;
using FendeVan.Core.Workflows.Tools.Commands.Helpers;

namespace FendeVan.Core.Workflows.Tools.Queries.Helpers
{
    [Bind]
    public class CalcToolGetListResultHelper : ICalcToolGetListResultHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IGetCalcToolPolicyHelper _getCalcToolPolicyHelper;
        private readonly IGetCalcResultsHelper _getCalcResultsHelper;
        private readonly Repositories.Services.ICurrentInformationService _currentInformationService;

        #region Ctor and dependencies

        public CalcToolGetListResultHelper(
            IFendeVanDbContextFactory dbContextFactory,
            IGetCalcToolPolicyHelper getCalcToolPolicyHelper,
            IGetCalcResultsHelper getCalcResultsHelper,
            Repositories.Services.ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _getCalcToolPolicyHelper = getCalcToolPolicyHelper;
            _getCalcResultsHelper = getCalcResultsHelper;
            _currentInformationService = currentInformationService;
        }

        #endregion

        #region API

        public async Task<CalcToolCompareResult> GetCalcToolCompareResult(List<CalcRequestInformation> calcRequestInformations)
        {
            var returnValue = new CalcToolCompareResult();

            var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);

            // Requests without a compare code are ignored, as are any further requests after the
            // first of each role.
            var sourceCalcRequestInfo = calcRequestInformations.FirstOrDefault(x => x.CompareCode.HasValue && x.CompareCode.Value == CompareCode.Source);
            var targetCalcRequestInfo = calcRequestInformations.FirstOrDefault(x => x.CompareCode.HasValue && x.CompareCode.Value == CompareCode.Target);
            if (sourceCalcRequestInfo == null || targetCalcRequestInfo == null)
            {
                return returnValue;
            }

            // The target request's portfolio and product are not used, so both result sets come
            // from the source's policy and differ only by PersistenceInformation.
            var policyId = await _getCalcToolPolicyHelper.Get(new Core.Workflows.Tools.Common.CalcToolPolicyInformation
            {
                PortfolioId = sourceCalcRequestInfo.PortfolioId,
                ProductCode = sourceCalcRequestInfo.ProductCode
            });

            // FirstOrDefaultAsync yields null when no policy matches, and that null is passed to
            // the results helper as is.
            var policyEntity = await dbContext.Policies.Where(p => p.PolicyId == policyId).FirstOrDefaultAsync();
            returnValue.SourceResults = await _getCalcResultsHelper.Get(policyEntity, sourceCalcRequestInfo.PersistenceInformation);
            returnValue.TargetResults = await _getCalcResultsHelper.Get(policyEntity, targetCalcRequestInfo.PersistenceInformation);

            return returnValue;
        }
        #endregion

    }
}
