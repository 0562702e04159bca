/*
 * Defines a mediator request for the policy product codes the current user may use in a given
 * jurisdiction and product version, with one handler serving both the asynchronous and the
 * synchronous pipeline. The handler passes the jurisdiction and version codes straight to the
 * product codes helper. That helper applies the user's product permissions and the version and
 * jurisdiction filters.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web;
using FendeVan.Core.Repositories;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.PolicyProducts.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.PolicyProducts.Queries
{
    public class PolicyProductCodesQuery : IAsyncRequest<IEnumerable<string>>, IRequest<IEnumerable<string>>
    {
        #region Public Properties

        /// <summary>
        /// Compared exactly against each product's jurisdiction approvals. A product with no
        /// approvals passes whatever value is given.
        /// </summary>
        public string JurisdictionCode { get; set; }

        /// <summary>
        /// Null or blank selects only products without a version code, not every product.
        /// </summary>
        public string ProductVersionCode { get; set; }

        public int? ProductPermissionMode { get; set; }

        #endregion
    }

    [Bind]
    public class PolicyProductCodesQueryHandler : IAsyncRequestHandler<PolicyProductCodesQuery, IEnumerable<string>>, IRequestHandler<PolicyProductCodesQuery, IEnumerable<string>>
    {
        #region Constructors
        private readonly IPolicyProductCodesQueryHelper _policyProductCodesQueryHelper;

        public PolicyProductCodesQueryHandler(IPolicyProductCodesQueryHelper policyProductCodesQueryHelper)
        {
            _policyProductCodesQueryHelper = policyProductCodesQueryHelper;
        }

        #endregion

        [Logging]
        public async Task<IEnumerable<string>> HandleAsync(PolicyProductCodesQuery query)
        {
            // Passes the jurisdiction first, matching the helper's parameter order. The helper's
            // deferred sequence is returned without being enumerated.
            return await _policyProductCodesQueryHelper.GetPolicyProductCodesAsync(query.JurisdictionCode, query.ProductVersionCode);
        }

        [Logging]
        public IEnumerable<string> Handle(PolicyProductCodesQuery query)
        {
            // Synchronous path. The helper itself blocks on the permission request, so this
            // handler never awaits.
            return _policyProductCodesQueryHelper.GetPolicyProductCodes(query.JurisdictionCode, query.ProductVersionCode);
        }
    }
}
