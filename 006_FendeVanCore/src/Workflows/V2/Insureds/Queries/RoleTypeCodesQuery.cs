using FendeVan.Core.Models.Constants;
using Ninject;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries
{
    /// <summary>
    /// Role Type Codes Query
    /// </summary>
    public class RoleTypeCodesQuery : IAsyncRequest<RoleTypeCodesQueryResponse>
    {
        /// <summary>
        /// Gets or Sets <see cref="InsuredId"/>
        /// </summary>
        public int InsuredId { get; set; }
    }

    /// <summary>
    /// Role Type Codes Query Handler
    /// </summary>
    [Bind]
    public class RoleTypeCodesQueryHandler : IAsyncRequestHandler<RoleTypeCodesQuery, RoleTypeCodesQueryResponse>
    {
        // Private Members
        // ##################################
        private readonly IRoleTypeCodesQueryHelper _roleTypeCodesQueryHelper;

        /// <summary>
        /// Initializes a new instance of <see cref="RoleTypeCodesQueryHandler"/>.
        /// </summary>
        public RoleTypeCodesQueryHandler(IRoleTypeCodesQueryHelper roleTypeCodesQueryHelper)
        {
            // The helper is injected so the role code lookup can also share a caller's database
            // context elsewhere.
            _roleTypeCodesQueryHelper = roleTypeCodesQueryHelper;
        }

        /// <summary>
        /// Handles InsuredRoleCodeType query
        /// </summary>
        /// <param name="query">Role type codes query</param>
        /// <returns></returns>
        public virtual async Task<RoleTypeCodesQueryResponse> HandleAsync(RoleTypeCodesQuery query)
        {
            // Passing null for the context lets the helper open its own default-schema context for
            // this request.
            return new RoleTypeCodesQueryResponse
            {
                RoleTypeCodes = await _roleTypeCodesQueryHelper.Get(query.InsuredId, null)
            };
        }
    }

    /// <summary>
    /// Role Code Types Query Response
    /// </summary>
    public class RoleTypeCodesQueryResponse
    {
        /// <summary>
        /// Gets or Sets <see cref="RoleTypeCodes"/>
        /// </summary>
        public List<RoleCodeType> RoleTypeCodes { get; set; }
    }
}
