/*
 * Shape of a synchronization request: an agent code and the cases to synchronize.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Engines.Synchronization.Requests
{
    public interface ISynchronizationRequest
    {
        string AgentCode { get; set; }
        IList<SynchronizeCase> Cases { get; set; }
    }
}
