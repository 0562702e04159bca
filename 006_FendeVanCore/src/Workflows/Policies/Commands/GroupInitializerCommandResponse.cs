/*
 * Returns the policy after group initialization; the handler hands back the same instance it
 * received.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class GroupInitializerCommandResponse : CommandResponse
    {
        public Policy Policy { get; set; }
    }
}
