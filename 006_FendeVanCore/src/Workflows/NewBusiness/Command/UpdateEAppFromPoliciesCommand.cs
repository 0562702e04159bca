/*
 * Request to refresh an existing e-app from the given policies, optionally naming the portfolio
 * the e-app belongs to.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class UpdateEAppFromPoliciesCommand : IAsyncRequest<UpdateEAppFromPoliciesCommandResponse>
    {
        public List<int> PolicyIds { get; set; }
        public int? PortfolioId { get; set; }
    }
}
