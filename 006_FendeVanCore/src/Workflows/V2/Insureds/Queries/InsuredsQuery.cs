using FendeVan.Core.Models.Constants;
using Ninject;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries
{
    /// <summary>
    /// Insureds Query
    /// </summary>
    public class InsuredsQuery : IAsyncRequest<InsuredsQueryResponse>
    {
        /// <summary>
        /// Gets or Sets <see cref="PolicyId"/>
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Gets or Sets <see cref="RoleCodeTypeList"/>
        /// </summary>
        public List<RoleCodeType> RoleCodeTypeList { get; set; }
    }

    /// <summary>
    /// Insureds Query Handler
    /// </summary>
    [Bind]
    public class InsuredsQueryHandler : IAsyncRequestHandler<InsuredsQuery, InsuredsQueryResponse>
    {
        // Private Members
        // ##################################
        private readonly IInsuredsQueryHelper _insuredsQueryHelper;
               
        /// <summary>
        /// Initializes a new instance of <see cref="InsuredsQueryHandler"/>.
        /// </summary>
        public InsuredsQueryHandler(IInsuredsQueryHelper insuredsQueryHelper)
        {
            // The helper does the filtering by policy and role codes; this handler only passes the
            // query through.
            _insuredsQueryHelper = insuredsQueryHelper;
        }

        /// <summary>
        /// Handles insureds query
        /// </summary>
        /// <param name="query">Insureds query</param>
        /// <returns></returns>
        public virtual async Task<InsuredsQueryResponse> HandleAsync(InsuredsQuery query)
        {
            // The role code list is passed through as given, including null or empty, so how those
            // are treated depends on the helper.
            return new InsuredsQueryResponse
            {
                InformationList = await _insuredsQueryHelper.Get(query.PolicyId, query.RoleCodeTypeList)
            };
        }
    }

    /// <summary>
    /// Insureds Query Response
    /// </summary>
    public class InsuredsQueryResponse
    {
        /// <summary>
        /// Gets or Sets <see cref="InformationList"/>
        /// </summary>
        public List<InsuredInformation> InformationList { get; set; }
    }
}
