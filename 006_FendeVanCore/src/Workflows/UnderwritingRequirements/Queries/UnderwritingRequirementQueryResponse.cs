/*
 * Result of an underwriting requirement query: the matching condition ids plus the requirements
 * linked to them.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.UnderwritingRequirements.Queries
{
    public class UnderwritingRequirementQueryResponse : QueryResponse
    {
        /// <summary>
        /// Both lists start empty so handlers can call AddRange without a null check.
        /// </summary>
        public UnderwritingRequirementQueryResponse()
        {
            UnderwritingRequirementConditionId = new List<int>();
            UnderwritingRequirements = new List<UnderwritingRequirement>();
        }

        public List<int> UnderwritingRequirementConditionId { get; set; }

        public List<UnderwritingRequirement> UnderwritingRequirements { get; set; }
    }
}
