using System;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Preneur (individu ou entreprise) affiché dans la liste des clients et des preneurs.
    /// </summary>
    public class PreneurViewModel
    {
        /// <summary>
        /// Identifiant du preneur (participant, assuré ou entreprise selon la source)
        /// </summary>
        public int PreneurId { get; set; }

        /// <summary>
        /// Identifiant de l'assuré lié au participant
        /// </summary>
        public int? InsuredId { get; set; }

        /// <summary>
        /// Indique si le client est preneur de la police
        /// </summary>
        public bool EstPreneur { get; set; }

        /// <summary>
        /// Nom du preneur
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Prénom du preneur
        /// </summary>
        public string Prenom { get; set; }

        /// <summary>
        /// Initiale du preneur
        /// </summary>
        public string Initiale { get; set; }

        /// <summary>
        /// Âge du preneur
        /// </summary>
        public int? Age { get; set; }

        /// <summary>
        /// Date de naissance du preneur
        /// </summary>
        public DateTime? DateNaissance { get; set; }

        /// <summary>
        /// Nom de l'assuré preneur de l'entreprise
        /// </summary>
        public string NomAssurePreneur { get; set; }
    }
}
