/*
 * Request for the create-or-update e-app handler: the policies, an optional portfolio, and whether
 * a newly created e-app is persisted.
 */
using System.Collections.Generic;
using ShortBus;

namespace FendeVan.Core.Workflows.NewBusiness.Command
{
    public class CreateOrUpdateEAppFromPoliciesCommand : IAsyncRequest<CreateOrUpdateEAppFromPoliciesCommandResponse>
    {
        public List<int> PolicyIds { get; set; }
        public int? PortfolioId { get; set; }
        public bool PersistEapp { get; set; }
    }
}
