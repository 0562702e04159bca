/*
 * Variant of the filter request that carries one insured instead of a coverage list. It shares the
 * same response type, so callers read its result the same way.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class FilterCovOptionsWithInsuredByClientSpecificQuery : IAsyncRequest<FilterCovOptionsByClientSpecificQueryResponse>
    {
        public List<CovOptionProduct> CovOptions { get; set; }
        public Insured Insured { get; set; }
    }
}
