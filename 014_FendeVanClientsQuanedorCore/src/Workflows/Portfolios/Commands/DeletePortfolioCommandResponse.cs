/*
 * Carries, for each requested portfolio id, whether its deletion succeeded; false means it was
 * refused or failed.
 */
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Portfolios.Commands
{
    public class DeletePortfolioCommandResponse : CommandResponse
    {
        public Dictionary<int, bool> DeleteStatus { get; set; }
    }
}
