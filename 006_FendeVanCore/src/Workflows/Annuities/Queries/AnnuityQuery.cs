/*
 * Request for one annuity by optional policy or annuity id, usable by sync and async ShortBus
 * handlers.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class AnnuityQuery : IAsyncRequest<AnnuityQueryResponse>, IRequest<AnnuityQueryResponse>
  {
    public int? PolicyId { get; set; }
    public int? AnnuityId { get; set; }
  }

  public class AnnuityQueryResponse : QueryResponse
  {
    public AnnuityQueryInfo Annuity { get; set; }
    /// <summary>
    /// Three flags report money in the investment, income and estate classes.
    /// </summary>
    public bool MoneyInInvestmentClass { get; set; }
    public bool MoneyInIncomeClass { get; set; }
    public bool MoneyInEstateClass { get; set; }
    public string PolicyProductCode { get; set; }
  }
}
