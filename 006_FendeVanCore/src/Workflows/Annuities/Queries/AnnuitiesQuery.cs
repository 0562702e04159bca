/*
 * ShortBus request for all annuities of one policy, answered with a QueryResponse holding one
 * AnnuityQueryInfo per annuity.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class AnnuitiesQuery : IAsyncRequest<AnnuitiesQueryResponse>
  {
    public int PolicyId { get; set; }
  }

  public class AnnuitiesQueryResponse : QueryResponse
  {
    public List<AnnuityQueryInfo> Annuities { get; set; }
  }
}
