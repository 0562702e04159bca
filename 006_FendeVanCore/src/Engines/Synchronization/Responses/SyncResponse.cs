/*
 * Result of a synchronization: the synchronized cases, each pairing client and server case ids
 * with its portfolio, and messages keyed by int.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;

namespace FendeVan.Core.Engines.Synchronization.Responses
{
    public class SynchronizationResponse : ISynchronizationResponse
    {
        /// <summary>
        /// Both collections start empty rather than null, so callers can add to them straight away.
        /// </summary>
        public SynchronizationResponse()
        {
            Cases = new List<SynchronizedCase>();
            Messages = new Dictionary<int, Message>();
        }

        public IList<SynchronizedCase> Cases { get; set; }
        public IDictionary<int, Message> Messages { get; set; }
    }

    public class SynchronizedCase
    {
        public int ClientCaseId { get; set; }
        public int ServerCaseId { get; set; }
        public Portfolio Portfolio { get; set; }
    }
}
