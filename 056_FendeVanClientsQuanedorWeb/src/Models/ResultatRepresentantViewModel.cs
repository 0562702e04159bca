using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// One row of the advisor search results. NomComplet is stored as given and is not built from
    /// Nom and Prenom.
    /// </summary>
    public class ResultatRepresentantViewModel
    {
        /// <summary>
        /// Identifiant du représentant
        /// </summary>
        public int IdRepresentant { get; set; }
      
        /// <summary>
        /// Nom du représentant
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Prénom du représentant
        /// </summary>
        public string Prenom { get; set; }

        /// <summary>
        /// Nom complet du représentant
        /// </summary>
        public string NomComplet { get; set; }

        /// <summary>
        /// Courriel du représentant
        /// </summary>
        public string Courriel { get; set; }

        /// <summary>
        /// Code du centre financier (matricule du représentant)
        /// </summary>
        public string CentreFinancier { get; set; }

        /// <summary>
        /// Le réseaux du représentant
        /// </summary>
        public string Reseau { get; set; }
    }
}
