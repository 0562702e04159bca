/*
 * Result of persisting a policy's IPAEpargne data: a validity flag and the validation messages
 * behind it.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence.Responses
{
    public class PersistIPAEpargneResponse
    {
        public bool IsValid { get; set; }
        public List<ValidationMessage> ValidationMessages { get; set; }
    }
}
