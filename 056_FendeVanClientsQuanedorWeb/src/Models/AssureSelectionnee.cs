using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente l'assuré sélectionné d'une protection et les choix offerts pour le remplacer
    /// </summary>
    public class AssureSelectionnee
    {
        /// <summary>
        /// Id de l'assuré sélectionné
        /// </summary>
        public int IdSelectionnee { get; set; }

        /// <summary>
        /// Classe de tarification sélectionnée
        /// </summary>
        public string ClasseSelectionnee { get; set; }

        /// <summary>
        /// Informations des assurés de la protection
        /// </summary>
        public List<InfoAssureViewModel> ListeInfoAssure { get; set; }

        /// <summary>
        /// Clients de la police (id, nom complet)
        /// </summary>
        public Dictionary<string, string> ListeAssures { get; set; }

        /// <summary>
        /// Classes de tarification offertes (identifiant, libellé)
        /// </summary>
        public Dictionary<string, string> ListeClasses { get; set; }

        /// <summary>
        /// Enfants de la police
        /// </summary>
        public List<InfoEnfantModel> ListeEnfants { get; set; }
    }
}
