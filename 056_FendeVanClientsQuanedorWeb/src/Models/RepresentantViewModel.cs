using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente la carte d'affaire du représentant. La province, le centre financier, le réseau et
    /// la désignation sont des choix de la page (_RepresentantPartial), pas des champs de l'éditeur.
    /// </summary>
    public class RepresentantViewModel
    {
        /// <summary>
        /// L'identifiant de la fiche du représentant
        /// </summary>
        public int IdFicheRepresentant { get; set; }

        /// <summary>
        /// L'identifiant du représentant (agent)
        /// </summary>
        public int IdRepresentant { get; set; }

        /// <summary>
        /// Prénom
        /// </summary>
        public string Prenom { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        public string Nom { get; set; }

        /// <summary>
        /// Téléphone au bureau
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Poste téléphonique
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// Cellulaire
        /// </summary>
        public string Cellulaire { get; set; }

        /// <summary>
        /// Télécopieur
        /// </summary>
        public string Telecopieur { get; set; }

        /// <summary>
        /// Courriel
        /// </summary>
        public string Courriel { get; set; }

        /// <summary>
        /// Cabinet (compagnie)
        /// </summary>
        public string Cabinet { get; set; }

        /// <summary>
        /// Adresse, ligne 1
        /// </summary>
        public string AdresseLigne1 { get; set; }

        /// <summary>
        /// Adresse, ligne 2
        /// </summary>
        public string AdresseLigne2 { get; set; }

        /// <summary>
        /// Ville
        /// </summary>
        public string Ville { get; set; }

        /// <summary>
        /// Province
        /// </summary>
        [ScaffoldColumn(false)]
        public Province? Province { get; set; }

        /// <summary>
        /// Code postal
        /// </summary>
        public string CodePostal { get; set; }

        /// <summary>
        /// L'identifiant du centre financier ou de la direction régionale
        /// </summary>
        [ScaffoldColumn(false)]
        public int? CentreFinancierDirectionRegionaleId { get; set; }

        /// <summary>
        /// Code du réseau
        /// </summary>
        [ScaffoldColumn(false)]
        public int? CodeReseau { get; set; }

        /// <summary>
        /// L'identifiant de la désignation professionnelle
        /// </summary>
        [ScaffoldColumn(false)]
        public int? DesignationProfessionnelleId { get; set; }

        /// <summary>
        /// Rôle de l'utilisateur
        /// </summary>
        public string Role { get; set; }

        /// <summary>
        /// Indique si le champ assureur est affiché
        /// </summary>
        public bool AfficherAssureur { get; set; }

        /// <summary>
        /// Liste des réseaux (id, nom)
        /// </summary>
        public Dictionary<string, string> ListeReseaux { get; set; }

        /// <summary>
        /// Liste des centres financiers (id, nom)
        /// </summary>
        public Dictionary<string, string> ListeCentresFinanciers { get; set; }

        /// <summary>
        /// Liste des désignations professionnelles (id, nom)
        /// </summary>
        public Dictionary<string, string> ListeDesignationsProfessionnelles { get; set; }
    }
}
