/*
 * Result shape for the flags query: calc flags mapping names to entity types, string adjustments,
 * and four dictionaries keyed by double with untyped values, plus the messages inherited from
 * QueryResponse.
 */
using System.Collections.Generic;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
  public class IllustrationResponseFlagsQueryResponse : QueryResponse
  {
    public Dictionary<string, EntityType> CalcFlags { get; set; }
    public Dictionary<string, string> Adjustments { get; set; }
    public Dictionary<double, object> InsuredRiskFlagAdjustments { get; set; }
    public Dictionary<double, object> InsuredAdbAdjustments { get; set; }
    public Dictionary<double, object> InsuredGibAdjustments { get; set; }
    public Dictionary<double, object> CovOptionsTDBWarnings { get; set; }
  }
}
