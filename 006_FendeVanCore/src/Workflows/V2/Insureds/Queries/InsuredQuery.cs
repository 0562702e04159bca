using FendeVan.Core.Models.DatabaseContexts;
using Ninject;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Insureds.Common;
using FendeVan.Core.Workflows.V2.Insureds.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.Insureds.Queries
{
    /// <summary>
    /// Insured Query
    /// </summary>
    public class InsuredQuery : IAsyncRequest<InsuredQueryResponse>
    {
        /// <summary>
        /// Gets or Sets <see cref="InsuredId"/>
        /// </summary>
        public int InsuredId { get; set; }
    }

    /// <summary>
    /// Insured Query Handler
    /// </summary>
    [Bind]
    public class InsuredQueryHandler : IAsyncRequestHandler<InsuredQuery, InsuredQueryResponse>
    {
        // Private Members
        // ##################################
        private readonly IInsuredQueryHelper _insuredQueryHelper;

        /// <summary>
        /// Initializes a new instance of <see cref="InsuredQueryHandler"/>.
        /// </summary>
        /// <param name="insuredQueryHelper">Insured query helper</param>
        public InsuredQueryHandler(IInsuredQueryHelper insuredQueryHelper)
        {
            // The handler only forwards the insured id; all querying and mapping happen in the
            // helper.
            _insuredQueryHelper = insuredQueryHelper;
        }

        /// <summary>
        /// Handles insured query
        /// </summary>
        /// <param name="query">Insured query</param>
        /// <returns></returns>
        public virtual async Task<InsuredQueryResponse> HandleAsync(InsuredQuery query)
        {
            // The helper throws when no insured has this id, so the response never carries null
            // information for a missing insured.
            return new InsuredQueryResponse
            {
                Information = await _insuredQueryHelper.Get(query.InsuredId)
            };
        }
    }

    /// <summary>
    /// Insured Query Response
    /// </summary>
    public class InsuredQueryResponse
    {
        /// <summary>
        /// Gets or Sets <see cref="Information"/>
        /// </summary>
        public InsuredInformation Information { get; set; }
    }
}
