/*
 * A search request for illustrations that carries the criteria (names, illustration name, birth
 * date as text, product, representative names, policy id), the caller's agent number and access
 * flags, and the schema to search. It is a SearchQuery sent through ShortBus as an async request
 * answered with RechercherIllustrationsInfo results, and PossedeUnChampAvecInformation tells
 * whether any criterion was filled in.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Queries;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Recherche.Queries
{
    public class RechercherIllustrationsQuery : SearchQuery, IAsyncRequest<RechercherIllustrationsQueryResponse<RechercherIllustrationsInfo>>
    {
        public SchemaName SourceSchema { get; set; }

        public string Nom { get; set; }

        public string Prenom { get; set; }

        public string NomIllustration { get; set; }

        public int AgentConnecte { get; set; }

        public string DateNaissance { get; set; }

        public string Produit { get; set; }

        public string NomRepresentant { get; set; }

        public string PrenomRepresentant { get; set; }

        public bool AAccesIllustrationTousReseau { get; set; }

        public bool AAccesIllustrationMonReseau { get; set; }

        public int? IdPolice { get; set; }

        /// <summary>
        /// True when any of the seven text criteria is neither null nor empty, or IdPolice has a
        /// value; whitespace counts as filled, so Nom = " " gives true. SourceSchema,
        /// AgentConnecte, the access flags and EstRecherchePourZip play no part.
        /// </summary>
        public bool PossedeUnChampAvecInformation
        {
            get
            {
                return (!string.IsNullOrEmpty(Nom) ||
                       !string.IsNullOrEmpty(Prenom) ||
                       !string.IsNullOrEmpty(NomIllustration) ||
                       !string.IsNullOrEmpty(DateNaissance) ||
                       !string.IsNullOrEmpty(Produit) ||
                       !string.IsNullOrEmpty(NomRepresentant) ||
                       !string.IsNullOrEmpty(PrenomRepresentant)) || 
                       IdPolice.HasValue;

            }
        }
        public bool EstRecherchePourZip { get; set; }


    }
}
