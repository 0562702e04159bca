/*
 * Outcome of a policy copy; the constructor starts Messages as an empty list, so callers can check
 * it without a null test.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Engines.Persistence.Responses
{
    public class PersistPolicyResponse
    {
        public bool IsValid { get; set; }
        public List<Message> Messages { get; set; }

        public PersistPolicyResponse()
        {
            Messages = new List<Message>();
        }
    }
}
