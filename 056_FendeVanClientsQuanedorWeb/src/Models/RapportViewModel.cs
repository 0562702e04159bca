using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente l'écran de configuration du rapport de l'illustration
    /// </summary>
    public class RapportViewModel
    {
        /// <summary>
        /// Id du rapport
        /// </summary>
        public int ReportId { get; set; }

        /// <summary>
        /// Id de la police
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Id de la connexion qui demande le rapport
        /// </summary>
        public string ConnectionId { get; set; }

        /// <summary>
        /// Indique si le rapport est généré
        /// </summary>
        public bool RapportGenere { get; set; }

        /// <summary>
        /// Code du produit de l'illustration
        /// </summary>
        public string CodeProduit { get; set; }

        /// <summary>
        /// Note affichée avec le choix de la durée
        /// </summary>
        public string NoteChoixDuree { get; set; }

        /// <summary>
        /// Langue du rapport
        /// </summary>
        public Langue LangueRapport { get; set; }

        /// <summary>
        /// Options du rapport
        /// </summary>
        public List<ReportOption> ReportOptions { get; set; }
    }
}
