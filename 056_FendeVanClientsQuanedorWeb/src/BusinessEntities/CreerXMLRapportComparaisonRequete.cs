/*
 * Input for building the comparison report XML: a two-letter language code and the ids of the
 * illustrations to compare, as any sequence of ints.
 */
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.BusinessEntities
{
    public class CreerXMLRapportComparaisonRequete
    {
        /// <summary>
        /// Code de langue pour les produits apparaissant sur les cartes en format 2 caractères ("FR", "EN").
        /// </summary>
        public string langue { get; set; }

        /// <summary>
        /// Identifiants les illustrations à comparer.
        /// </summary>
        public IEnumerable<int> PolicyIDs { get; set; }
    }
}
