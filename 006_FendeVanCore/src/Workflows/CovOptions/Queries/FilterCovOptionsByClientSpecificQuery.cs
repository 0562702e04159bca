/*
 * Request that carries a list of cov option products and a list of coverages. The mediator routes
 * it to whichever handler is registered for it, and that handler answers with a
 * FilterCovOptionsByClientSpecificQueryResponse.
 */
using System.Linq.Expressions;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class FilterCovOptionsByClientSpecificQuery : IAsyncRequest<FilterCovOptionsByClientSpecificQueryResponse>
    {
        public List<CovOptionProduct> CovOptions { get; set; }
        public List<Coverage> Coverages { get; set; }
    }
}
