/*
 * Holds the cov options produced by either filter request as an IQueryable, which callers can keep
 * composing with LINQ before enumerating.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class FilterCovOptionsByClientSpecificQueryResponse
    {
        public IQueryable<CovOptionProduct> CovOptions { get; set; }
    }
}
