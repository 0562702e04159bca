using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for choosing which open illustrations to compare. IPAMaxIllustrationsComparer
    /// holds the largest number that can be compared at the same time.
    /// </summary>
    public class ComparerIllustrationViewModel
    {
        /// <summary>
        /// Liste de toutes les illustrations comparables de la session
        /// </summary>
        public IEnumerable<IllustrationSessionStorageViewModel> ListePolicesOuvertes { get; set; }

        /// <summary>
        /// Parametre du nombre maximum d'illustrations comparable en même temps
        /// </summary>
        public int IPAMaxIllustrationsComparer { get; set; }
    }
}
