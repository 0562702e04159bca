/*
 * Defines a ShortBus request for the coverage option products available under one parent coverage
 * product, and its handler. The handler forwards the parent code to the injected helper's Get and
 * returns that list in a new response object.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Common;
using FendeVan.Core.Workflows.V2.CovOptionProducts.Queries.Helpers;
using ShortBus;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.CovOptionProducts.Queries
{
  public class AvailableCovOptionProductsQuery : IAsyncRequest<AvailableCovOptionProductsQueryResponse>
  {
    /// <summary>
    /// Not nullable, unlike the insured query, so a value is always sent; one left unset reaches
    /// the helper as the enum's default.
    /// </summary>
    public CoverageProductCode ParentCoverageProductCode { get; set; }
  }

  public class AvailableCovOptionProductsQueryResponse
  {
    public System.Collections.Generic.List<CovOptionProductInformation> CovOptionProducts { get; set; }
  }

  [Bind]
  public class AvailableCovOptionProductsQueryHandler :
    IAsyncRequestHandler<AvailableCovOptionProductsQuery, AvailableCovOptionProductsQueryResponse>
  {
    private readonly IAvailableCovOptionProductsHelper _availableCovOptionProductsHelper;

    public AvailableCovOptionProductsQueryHandler(IAvailableCovOptionProductsHelper availableCovOptionProductsHelper)
    {
      _availableCovOptionProductsHelper = availableCovOptionProductsHelper;
    }

    /// <summary>
    /// Virtual, so a subclass can override the lookup.
    /// </summary>
    public virtual async Task<AvailableCovOptionProductsQueryResponse> HandleAsync(AvailableCovOptionProductsQuery query)
    {
      var response = new AvailableCovOptionProductsQueryResponse
      {
        CovOptionProducts = await _availableCovOptionProductsHelper.Get(query.ParentCoverageProductCode)
      };
      return response;
    }
  }
}
