/*
 * Pairs a client-side case id with its Portfolio and a flag asking for a forced overwrite.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Engines.Synchronization.Requests
{
    public class SynchronizeCase
    {
        public int ClientCaseId { get; set; }
        public Portfolio Portfolio { get; set; }
        public bool ForceOverwrite { get; set; }
    }
}
