/*
 * Defines a ShortBus query keyed by a policy id and the response for a transaction grid, which
 * holds per-type transaction flags, plan type, maturity age and the policy's case transactions.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CaseTransactions.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTransactions.Queries.TalbeRio
{
    public class GetTransactionGridQuery : IAsyncRequest<GetTransactionGridQueryResponse>
    {
        /// <summary>
        /// Not nullable, so it defaults to 0 when unset, unlike the PolicyId of
        /// GetCaseTransactionsInformationsQuery.
        /// </summary>
        public int PolicyId { get; set; }
    }

    public class GetTransactionGridQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }
        public Dictionary<CaseTransactionType, bool> TransactionTypes { get; set; }
        public bool ShowTransactionsSubText { get; set; }
        public AnnuityPlanType PlanType { get; set; }
        public int MaturityAge { get; set; }
        public List<CaseTransactionInformation> CaseTransactions { get; set; }
    }
}
