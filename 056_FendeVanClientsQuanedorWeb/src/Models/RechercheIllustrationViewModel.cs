using System;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente une ligne du résultat de la recherche d'illustrations
    /// </summary>
    public class RechercheIllustrationViewModel
    {
        /// <summary>
        /// L'identifiant de l'illustration
        /// </summary>
        public int IdIllustration { get; set; }

        /// <summary>
        /// L'identifiant du portefeuille
        /// </summary>
        public int IdPortfolio { get; set; }

        /// <summary>
        /// Nom de l'illustration
        /// </summary>
        public string NomIllustration { get; set; }

        /// <summary>
        /// Nom du preneur
        /// </summary>
        public string NomPreneur { get; set; }

        /// <summary>
        /// Date de dernière modification
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Indique si l'illustration est une cotation spéciale
        /// </summary>
        public bool EstCotationSpeciale { get; set; }

        /// <summary>
        /// Catégorie du produit
        /// </summary>
        public string CategorieProduit { get; set; }

        /// <summary>
        /// Nom du représentant
        /// </summary>
        public string NomRepresentant { get; set; }

        /// <summary>
        /// Statut de l'illustration
        /// </summary>
        public int StatutIllustration { get; set; }

        /// <summary>
        /// Indique si l'illustration appartient à l'agent courant
        /// </summary>
        public bool AppartientAgentCourant { get; set; }

        /// <summary>
        /// Nom du fichier zip
        /// </summary>
        public string NomFichierZip { get; set; }
    }
}
