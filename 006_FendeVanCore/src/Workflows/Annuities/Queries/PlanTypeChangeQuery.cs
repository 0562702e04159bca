/*
 * Checks whether changing an annuity's plan type conflicts with its transactions and returns a
 * message key to show the user. The handler loads the annuity with its insured links and policy
 * insureds, then compares the current and requested plan types through IsRegisteredPlan. Leaving a
 * registered plan while a recurring RRIFMap withdrawal exists, or entering one while any
 * transaction exists, gives a warning key. Otherwise, and when the annuity is not found, the key
 * is an empty string.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Annuities.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Annuities.Queries
{
  public class PlanTypeChangeQuery : IAsyncRequest<PlanTypeChangeQueryResponse>
  {
    public int AnnuityId { get; set; }
    public string ConnectionId { get; set; }
    public AnnuityPlanType PlanType { get; set; }
  }

  [Bind]
  public class PlanTypeChangeQueryHandler : IAsyncRequestHandler<PlanTypeChangeQuery, PlanTypeChangeQueryResponse>
  {
    private readonly IFendeVanDbContextFactory _dbContextFactory;

    public PlanTypeChangeQueryHandler(IFendeVanDbContextFactory dbContextFactory)
    {
      _dbContextFactory = dbContextFactory;
    }

    public async Task<PlanTypeChangeQueryResponse> HandleAsync(PlanTypeChangeQuery query)
    {
      var annuity = await _dbContextFactory.Get(SchemaName.Common)
        .Annuities.Where(a => a.AnnuityId == query.AnnuityId)
        .Include(a => a.InsuredAnnuities)
        .Include(a => a.Policy.Insureds)
        .FirstOrDefaultAsync();

      if (annuity != null)
      {
        // For example, going from RRIF to a plan other than RRIF or RRSPToRRIF while a
        // RecurringWithdrawal with RRIFMap subtype exists returns the remove message.
        if (IsRegisteredPlan(annuity.PlanType) &&
            !IsRegisteredPlan(query.PlanType))
        {
          var transaction = annuity.Transactions.FirstOrDefault(c => c.TransactionType == TransactionType.RecurringWithdrawal && c.SubType == TransactionSubType.RRIFMap);
          if (transaction != null)
            return new PlanTypeChangeQueryResponse { MessageKey = "Coverage_Remove_RIFF_MAP_Message" };
        }

        // Any transaction at all triggers this, whatever its type.
        if (!IsRegisteredPlan(annuity.PlanType) &&
            IsRegisteredPlan(query.PlanType) &&
            annuity.Transactions.Any())
        {
          return new PlanTypeChangeQueryResponse { MessageKey = "Coverage_Ajust_Transactions_Message" };
        }
      }

      // An empty key means no warning, including moves between RRIF and RRSPToRRIF, since both
      // count as registered.
      return new PlanTypeChangeQueryResponse { MessageKey = string.Empty };
    }

    /// <summary>
    /// Only RRIF and RRSPToRRIF count as registered; null or any other plan type gives false.
    /// </summary>
    private bool IsRegisteredPlan(AnnuityPlanType? planType)
    {
      return planType == AnnuityPlanType.RRIF || planType == AnnuityPlanType.RRSPToRRIF;
    }
  }

  public class PlanTypeChangeQueryResponse : QueryResponse
  {
    public string MessageKey { get; set; }
  }
}
