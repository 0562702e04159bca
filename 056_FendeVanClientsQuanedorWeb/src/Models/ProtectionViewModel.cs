using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente une protection de l'écran du produit
    /// </summary>
    public class ProtectionViewModel
    {
        /// <summary>
        /// Montant de la protection
        /// </summary>
        public int Montant { get; set; }

        /// <summary>
        /// Indique si l'offre préférentielle est choisie
        /// </summary>
        public bool OffrePreferentiel { get; set; }

        /// <summary>
        /// Indique si la protection est admissible à l'offre préférentielle
        /// </summary>
        public bool OffrePreferentielActif { get; set; }

        /// <summary>
        /// Id de la protection
        /// </summary>
        public int ProtectionId { get; set; }

        /// <summary>
        /// Famille de produits sélectionnée
        /// </summary>
        public string FamilleSelectionnee { get; set; }

        /// <summary>
        /// Durée de la protection
        /// </summary>
        public int? Duree { get; set; }

        /// <summary>
        /// Indique si un assuré peut être ajouté à la protection
        /// </summary>
        public bool PeutAjouterAssure { get; set; }

        /// <summary>
        /// Indique si un assuré peut être retiré de la protection
        /// </summary>
        public bool PeutRetirerAssure { get; set; }

        /// <summary>
        /// Catégorie de la protection
        /// </summary>
        public string Categorie { get; set; }

        /// <summary>
        /// Produit sélectionné
        /// </summary>
        public string ProduitSelectionne { get; set; }

        /// <summary>
        /// Type de protection sélectionné
        /// </summary>
        public string ProtectionSelectionnee { get; set; }

        /// <summary>
        /// Groupe de produits sélectionné
        /// </summary>
        public string GroupeProduitSelectionne { get; set; }

        /// <summary>
        /// Familles de produits offertes
        /// </summary>
        public Dictionary<string, string> ListeFamilles { get; set; }

        /// <summary>
        /// Produits offerts
        /// </summary>
        public Dictionary<string, string> ListeProduits { get; set; }

        /// <summary>
        /// Types de protection offerts
        /// </summary>
        public Dictionary<string, string> ListeProtections { get; set; }

        /// <summary>
        /// Situations familiales offertes
        /// </summary>
        public Dictionary<string, string> ListeSituationsFamiliales { get; set; }

        /// <summary>
        /// Situation familiale sélectionnée
        /// </summary>
        public string SituationFamiliale { get; set; }

        /// <summary>
        /// Âge maximum d'un enfant assuré
        /// </summary>
        public int AgeMaximumEnfant { get; set; }

        /// <summary>
        /// Province de l'illustration
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Indique si la protection est une transformation
        /// </summary>
        public bool EstTransformation { get; set; }

        /// <summary>
        /// Indique si la protection est autonome
        /// </summary>
        public bool EstStandAlone { get; set; }

        /// <summary>
        /// Code du produit supplémentaire sélectionné
        /// </summary>
        public string CodeProduitSupplementaire { get; set; }

        /// <summary>
        /// Produits supplémentaires offerts
        /// </summary>
        public Dictionary<string, string> ListeCodesProduitSupplementaire { get; set; }

        /// <summary>
        /// Indique si le rabais est appliqué
        /// </summary>
        public bool AppliquerRabais { get; set; }

        /// <summary>
        /// Assurés de la protection
        /// </summary>
        public List<AssureSelectionnee> AssuresInfo { get; set; }

        /// <summary>
        /// Options de la protection
        /// </summary>
        public List<OptionViewModel> Options { get; set; }

        /// <summary>
        /// Âge équivalent de la cotation
        /// </summary>
        public string AgeEquivalent { get; set; }

        /// <summary>
        /// Sexe équivalent de la cotation
        /// </summary>
        public string SexeEquivalent { get; set; }

        /// <summary>
        /// Statut fumeur équivalent de la cotation
        /// </summary>
        public string StatutFumeurEquivalent { get; set; }
    }

    /// <summary>
    /// Représente les informations d'un enfant
    /// </summary>
    public class InfoEnfantModel
    {
        /// <summary>
        /// Id du client (enfant)
        /// </summary>
        public int IdClient { get; set; }

        /// <summary>
        /// Représente l'âge du client
        /// </summary>
        [Display(Name = nameof(Labels.protection_age), ResourceType = typeof(Labels))]
        public int Age { get; set; }

        /// <summary>
        /// Représente le sexe du client
        /// </summary>
        [Display(Name = nameof(Labels.protection_sexe), ResourceType = typeof(Labels))]
        public string Sexe { get; set; }

        /// <summary>
        /// Smoker status as the abbreviated UI enum, labelled from resources.
        /// </summary>
        [Display(Name = nameof(Labels.protection_statut), ResourceType = typeof(Labels))]
        public Types.UIEnums.StatutFumeurAbrg Statut { get; set; }

        /// <summary>
        /// Représente le nom du client.
        /// </summary>
        public string Nom { get; set; }
    }

    /// <summary>
    /// Représente la classe d'un montant de prime
    /// </summary>
    public class MontantPrime
    {
        /// <summary>
        /// Représente la prime annuelle de l'illustration
        /// </summary>
        public decimal PrimeAnnuelle { get; set; }

        /// <summary>
        /// Représente la prime modale de l'illustration
        /// </summary>
        public decimal PrimeModale { get; set; }
    }
}
