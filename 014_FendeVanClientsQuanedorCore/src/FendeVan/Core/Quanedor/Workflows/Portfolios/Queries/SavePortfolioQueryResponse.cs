/*
 * Carries the portfolio summary filled by the save portfolio query handler: ids, dates, the
 * portfolio name as Description, the client name and distinct product family codes, with errors
 * kept in the inherited Messages.
 */
using FendeVan.Core.Workflows.Common.Responses;
using System;
using System.Collections.Generic;

namespace FendeVan.Core.Quanedor.Workflows.Portfolios.Queries
{
    public class SavePortfolioQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }
        public string ClientName { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string Description { get; set; }
        public IList<string> PolicyProductCodes { get; set; }
        public int? PoliceId { get; set; }
    }
}
