/*
 * Builds the case-summary list of annuities for one policy. The handler loads the policy from the
 * common schema, walks its annuities, makes sure each insured-annuity link with InsuredId 0 has
 * its Insured loaded, and asks the mediator for the policy's insureds through
 * CaseSummaryInsuredsQuery. Each annuity then becomes one CaseSummaryAnnuityInformation whose
 * Clients is that insured list, and the rows are returned in the policy's annuity order.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Annuities.Common;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Insureds.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Annuities.Extensions;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class CaseSummaryAnnuitiesQuery : IAsyncRequest<CaseSummaryAnnuitiesQueryResponse>
  {
    public int PolicyId { get; set; }
  }

  [Bind]
  public class CaseSummaryAnnuitiesQueryHandler : IAsyncRequestHandler<CaseSummaryAnnuitiesQuery, CaseSummaryAnnuitiesQueryResponse>
  {
    #region [ Injections ]

    private readonly IFendeVanDbContextFactory _dbContextFactory;
    private readonly IMediator _mediator;

    public CaseSummaryAnnuitiesQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
    {
      _dbContextFactory = dbContextFactory;
      _mediator = mediator;
    }

    #endregion

    /// <summary>
    /// The Logging attribute and virtual method let an interceptor wrap this call.
    /// </summary>
    [Logging]
    public virtual async Task<CaseSummaryAnnuitiesQueryResponse> HandleAsync(CaseSummaryAnnuitiesQuery query)
    {
      var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Common);

      // Only the policy row is queried; its Annuities and their InsuredAnnuities come from
      // navigation properties when read below.
      var policy = await dbContext.Policies.FirstOrDefaultAsync(c => c.PolicyId == query.PolicyId);

      var annuities = policy.Annuities;

      var summaryAnnuities = new List<CaseSummaryAnnuityInformation>();

      foreach (var annuity in annuities)
      {
        foreach (var insuredAnnuity in annuity.InsuredAnnuities)
        {
          // An id of 0 means the link has no key value set, so the Insured is loaded by reference
          // through the context's change tracker instead.
          if (insuredAnnuity.InsuredId == 0)
          {
            dbContext.Entry<InsuredAnnuity>(insuredAnnuity).Reference(r => r.Insured).Load();
          }
        }


        // Sent once per annuity with the same policy id, so every row gets the full insured list
        // of the policy.
        var insureds = (await _mediator.RequestAsync(new CaseSummaryInsuredsQuery
        {
          PolicyId = policy.PolicyId
        }))
          .Data.Insureds;

        var annuityInfo = new CaseSummaryAnnuityInformation
        {
          AnnuityId = annuity.AnnuityId,
          Index = (annuity.IndexOfAnnuity() ?? 0) + 1,
          AnnuityLivesType = annuity.AnnuityLivesType,
          PlanType = annuity.PlanType,
          Clients = insureds
        };

        summaryAnnuities.Add(annuityInfo);
      }

      return new CaseSummaryAnnuitiesQueryResponse
      {
        Annuities = summaryAnnuities
      };
    }
  }

  public class CaseSummaryAnnuitiesQueryResponse : QueryResponse
  {
    public List<CaseSummaryAnnuityInformation> Annuities { get; set; }
  }
}
