/*
 * Defines a ShortBus request asking which coverage option products apply to one insured, and its
 * handler. The handler passes the query's InsuredId and optional ParentCoverageProductCode to the
 * injected helper and puts the list the helper returns into the response, with no filtering or
 * checks of its own.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries
{
  public class ApplicableCovOptionProductsForInsuredQuery : IAsyncRequest<ApplicableCovOptionProductsForInsuredQueryResponse>
  {
    public int InsuredId { get; set; }
    /// <summary>
    /// Optional; it reaches the helper unchanged, null included.
    /// </summary>
    public CoverageProductCode? ParentCoverageProductCode { get; set; }
  }

  public class ApplicableCovOptionProductsForInsuredQueryResponse
  {
    public System.Collections.Generic.List<CovOptionProductInformation> CovOptionProducts { get; set; }
  }

  [Bind]
  public class ApplicableCovOptionProductsForInsuredQueryHandler :
    IAsyncRequestHandler<ApplicableCovOptionProductsForInsuredQuery, ApplicableCovOptionProductsForInsuredQueryResponse>
  {
    private readonly IApplicableCovOptionProductsHelper _applicableCovOptionProductsHelper;

    public ApplicableCovOptionProductsForInsuredQueryHandler(IApplicableCovOptionProductsHelper applicableCovOptionProductsHelper)
    {
      _applicableCovOptionProductsHelper = applicableCovOptionProductsHelper;
    }

    /// <summary>
    /// The response list is whatever GetByInsured returns, so an empty or null result reaches the
    /// caller as is.
    /// </summary>
    public async Task<ApplicableCovOptionProductsForInsuredQueryResponse> HandleAsync(ApplicableCovOptionProductsForInsuredQuery query)
    {
      var response = new ApplicableCovOptionProductsForInsuredQueryResponse
      {
        CovOptionProducts = await _applicableCovOptionProductsHelper.GetByInsured(query.InsuredId, query.ParentCoverageProductCode)
      };
      return response;
    }
  }
}
