using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Confirmation model for deleting one or more illustrations.
    /// </summary>
    public class RechercheSupprimerViewModel
    {
        /// <summary>
        /// Liste des illustrations concernés par la suppression
        /// </summary>
        public List<RechercheIllustrationViewModel> Illustrations { get; set; }
        /// <summary>
        /// Indique que l'illustration concernée possède une version à un autre agent
        /// </summary>
        public bool PossedeIllustrationAutreAgent { get; set; }

    }
}
