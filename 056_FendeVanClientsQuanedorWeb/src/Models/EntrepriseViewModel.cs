using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Entreprise cliente de la police, avec la liste des types de raison sociale offerts.
    /// </summary>
    public class EntrepriseViewModel
    {
        /// <summary>
        /// Identifiant de l'entreprise
        /// </summary>
        public int EntrepriseId { get; set; }

        /// <summary>
        /// Identifiant de la police
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Nom de la raison sociale
        /// </summary>
        public string RaisonSocialeNom { get; set; }

        /// <summary>
        /// Code du type de raison sociale
        /// </summary>
        public int TypeRaisonSociale { get; set; }

        /// <summary>
        /// Indique si l'entreprise est preneur de la police
        /// </summary>
        public bool EstPreneur { get; set; }

        /// <summary>
        /// Types de raison sociale (code, libellé), triés sur le libellé
        /// </summary>
        public Dictionary<string, string> ListeTypeRaisonSociale { get; set; }
    }
}
