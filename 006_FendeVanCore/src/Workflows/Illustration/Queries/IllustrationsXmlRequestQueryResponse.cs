/*
 * Carries the query result: each policy id mapped to its stored illustration request XML.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
  public class IllustrationsXmlRequestQueryResponse : QueryResponse
  {
    public Dictionary<int, string> CalcRequests { get; set; }
  }
}
