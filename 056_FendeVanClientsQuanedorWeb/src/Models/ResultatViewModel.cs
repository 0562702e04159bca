using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente le tableau des résultats de la projection
    /// </summary>
    public class ResultatViewModel
    {
        /// <summary>
        /// Plateforme du produit de l'illustration
        /// </summary>
        public string Plateforme { get; set; }

        /// <summary>
        /// Indique si l'illustration est à paiement abrégé
        /// </summary>
        public bool EstPaiementAbrege { get; set; }

        /// <summary>
        /// Nombre de lignes du tableau
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// Indique si l'illustration est un CPP
        /// </summary>
        public bool EstCPP { get; set; }

        /// <summary>
        /// Colonnes du tableau, dans leur ordre d'affichage
        /// </summary>
        public List<ResultatColonneViewModel> Colonnes { get; set; } = new List<ResultatColonneViewModel>();
    }
}
