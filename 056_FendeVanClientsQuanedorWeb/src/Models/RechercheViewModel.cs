using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Search screen model. It holds the illustrations found and the search state.
    /// </summary>
    public class RechercheViewModel
    {
        /// <summary>
        /// Liste des illustrations trouvées
        /// </summary>
        public List<RechercheIllustrationViewModel> Illustrations { get; set; }

        /// <summary>
        /// La sort order pour la recherche
        /// </summary>
        public string SortOrder { get; set; }

        /// <summary>
        /// Illustration ouverte, a serializer pour pour keeper en state
        /// </summary>
        public int? CurrentPolicyId { get; set; }

        /// <summary>
        /// Liste des produits disponibles pour la recherche (code, nom)
        /// </summary>
        public Dictionary<string, string> ListeProduits { get; set; }

        /// <summary>
        /// Indique si la recherche a atteint le nombre maximal de résultats
        /// </summary>
        public bool PossedeMaximumResultatPossible { get; set; }
    }
}
