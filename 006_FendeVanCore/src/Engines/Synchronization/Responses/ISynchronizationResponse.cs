/*
 * Shape of a synchronization response: the synchronized cases and the messages keyed by an int.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Engines.Synchronization.Responses
{
    public interface ISynchronizationResponse
    {
        IList<SynchronizedCase> Cases { get; set; }
        IDictionary<int, Message> Messages { get; set; }
    }
}
