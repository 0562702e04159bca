/*
 * Carries the data for setting a case during synchronization: the agent code, the action location,
 * and the portfolio content as the obsolete Portfolio and AdditionalEntities or as the
 * PortfolioEntities list.
 */
using System;
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Engines.Synchronization.Requests
{
    public class SyncSetCaseRequest
    {
        [Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
        public Portfolio Portfolio { get; set; }

        public string AgentCode { get; set; }

        [Obsolete("We should use the PortfolioEntities together with the new persistence engine")]
        public dynamic AdditionalEntities { get; set; }

        public List<dynamic> PortfolioEntities { get; set; }
        /// <summary>
        /// Two levels of lookup: entity type, then int id, giving a Guid.
        /// </summary>
        public Dictionary<Type, Dictionary<int, Guid>> MappingIdentifiers { get; set; }
        public SynchronizationActionLocation SynchronizationActionLocation { get; set; }
    }
}
