using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Input for creating a temporary illustration.
    /// </summary>
    public class CreerIllustrationTemporaireRequete
    {
        /// <summary>
        /// Plateforme
        /// </summary>
        public string Plateforme { get; set; }

        /// <summary>
        /// Idenfiant du regroupement
        /// </summary>
        public int RegroupementId { get; set; }

        /// <summary>
        /// Type de couverture
        /// </summary>
        public CoverageLivesType TypeProtection { get; set; }

        /// <summary>
        /// Montant
        /// </summary>
        public decimal Montant { get; set; }

        /// <summary>
        /// Identifants des assurés
        /// </summary>
        public IEnumerable<int> AssureIds { get; set; }

        /// <summary>
        /// L'identifiant de la police maitre
        /// </summary>
        public int IdPolice { get; set; }
    }
}
