/*
 * Result of the decision messages query; the constructor creates the list so handlers can append
 * messages without null checks.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Workflows.ApplicationDecision.Queries
{
    public class ApplicationDecisionMessagesQueryResponse
    {
        public List<ValidationMessage> Messages { get; set; }

        public ApplicationDecisionMessagesQueryResponse()
        {
            Messages = new List<ValidationMessage>();
        }
    }
}
