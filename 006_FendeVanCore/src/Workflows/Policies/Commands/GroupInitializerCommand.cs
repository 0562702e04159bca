/*
 * Input for filling a policy from product configuration: the policy to populate, its configuration
 * and product definition, and optional client data applied to the first insured.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Policies.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class GroupInitializerCommand : IAsyncRequest<GroupInitializerCommandResponse>
    {
        public Policy Policy { get; set; }

        public PolicyProductConfiguration PolicyProductConfiguration { get; set; }

        public Models.ACORD2.PolicyProduct PolicyProduct { get; set; }

        public ClientInformation ClientInformation { get; set; }
    }
}
