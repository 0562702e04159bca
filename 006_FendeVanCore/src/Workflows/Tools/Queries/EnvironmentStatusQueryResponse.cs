/*
 * Result of the environment status query: one ComponentStatus per checked component, in check
 * order.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Tools.Common;

namespace FendeVan.Core.Workflows.Tools.Queries
{
    public class EnvironmentStatusQueryResponse
    {
        public List<ComponentStatus> ComponentStatusList { get; set; }
    }
}
