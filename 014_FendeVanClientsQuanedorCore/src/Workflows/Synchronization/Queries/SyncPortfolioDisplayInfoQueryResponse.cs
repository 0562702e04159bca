/*
 * Carries the sync display records back to the caller. The constructor starts the list empty, so
 * it can be added to or read without a null check.
 */
using VALVIVIO.IPA.Service.Core.Models.Models.Synchronization;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries
{
    public class SyncPortfolioDisplayInfoQueryResponse : QueryResponse
    {
        public SyncPortfolioDisplayInfoQueryResponse()
        {
            this.DisplayInformations = new List<IPASyncCaseDisplayInformation>();
        }

        public IList<IPASyncCaseDisplayInformation> DisplayInformations { get; set; }
    }
}
