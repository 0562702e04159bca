/*
 * Generic search response holding a sequence of T results, a separately set count and a flag, with
 * no check that the count matches the sequence.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries
{
    using System.Collections.Generic;

    using FendeVan.Core.Workflows.Common.Responses;

    public class RechercherIllustrationsQueryResponse<T> : QueryResponse
    {
        public int NombreResultats { get; set; }

        public IEnumerable<T> Resultats { get; set; }

        public bool PossedeMaximumResultatPossible { get; set; }
    }
}
