/*
 * Holds two int-to-int maps, OrdonancementCalcul and OrdonancementProtections.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities
{
    public class OrdonancementsCouvertures
    {
        public Dictionary<int, int> OrdonancementCalcul { get; set; }
        public Dictionary<int, int> OrdonancementProtections { get; set; }
        /// <summary>
        /// Both maps start empty rather than null, so callers can add entries right after
        /// construction.
        /// </summary>
        public OrdonancementsCouvertures()
        {
            OrdonancementCalcul = new Dictionary<int, int>();
            OrdonancementProtections = new Dictionary<int, int>();
        }
    }
}
