/*
 * Defines the request and response for fetching one coverage's details. The request carries only
 * the coverage id. The response holds a single CoverageQueryInformation, which the handler fills
 * in, or leaves null when the mapper returns nothing for the loaded coverage.
 */
using FendeVan.Core.Models;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Extensions;
using FendeVan.Core.Workflows.Coverages.Helpers;
using FendeVan.Core.Workflows.Coverages.Mappers;
using FendeVan.Core.Workflows.Coverages.Queries.Helpers;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Workflows.Insureds.Queries.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Managers.CoverageProducts;
using FendeVan.Shared.Infrastructure;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using System.Data.Entity;


namespace FendeVan.Core.Workflows.Coverages.Queries
{
    public class CoverageQuery : IAsyncRequest<CoverageQueryResponse>
    {
        public int CoverageId { get; set; }
    }

    public class CoverageQueryResponse : QueryResponse
    {
        /// <summary>
        /// Stays null when the handler's mapper returns null, and in that case none of the
        /// enrichment fields are set, so callers must check it before reading.
        /// </summary>
        public CoverageQueryInformation Coverage { get; set; }
    }
}
