using VALVIVIO.IPA.Service.Concept.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for a concept. Each selected string must match a key in its dictionary, because
    /// the view binds them as key/value drop-down lists.
    /// </summary>
    public class ConceptViewModel
    {
        public ConceptViewModel() { }

        /// <summary>
        /// Identifiant de la police
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int PolicyId { get; set; }

        /// <summary>
        /// Identifiant du concept
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int ConceptId { get; set; }

        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        [Display(Name = "strategie_regroupement_produit", ResourceType = typeof(Labels))]
        public string RegroupementSelectionne { get; set; }

        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        [Display(Name = "strategie_type_protection", ResourceType = typeof(Labels))]
        public string TypeProtectionSelectionne { get; set; }

        public Dictionary<string, string> ListeRegroupement { get; set; }

        public Dictionary<string, string> ListeTypeProtection { get; set; }

        /// <summary>
        /// Limits per insured for each protection type, keyed by string.
        /// </summary>
        public Dictionary<string, string> LimitesAssureTypeProteciton { get; set; }

        [DataType(DataType.Currency), Display(Name = "strategie_montant", ResourceType = typeof(Labels))]
        public int Montant { get; set; }

        [Display(Name = "strategie_assures", ResourceType = typeof(Labels))]
        public IEnumerable<ConceptAssureInfoModelView> ListeAssures { get; set; }

        /// <summary>
        /// Plateforme du produit
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public PlateFormeProduit Plateforme { get; set; }

        /// <summary>
        /// Flag pour savoir si on peut afficher le lien vers l'exportation de la cote
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public bool FichierComparaisonExiste { get; set; }

        /// <summary>
        /// Viewmodel qui contient les informations de la table DOSSIERCONCEPT
        /// </summary>
        public ConceptTractViewModel ConceptTractViewModel { get; set; }
    }
}
