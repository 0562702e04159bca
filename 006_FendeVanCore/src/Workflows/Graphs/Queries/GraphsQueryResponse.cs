/*
 * Response carrying a list of graph entities, shared by the policy and annuity lookups.
 */
using FendeVan.Core.Models;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    public class GraphsQueryResponse
    {
#pragma warning disable 1591
        public List<Graph> Graphs { get; set; }
#pragma warning restore 1591
    }
}
