using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for the statistics report form. Both dates are nullable but Required, so an empty
    /// posted date fails validation with message IPA0002 instead of binding to DateTime.MinValue.
    /// </summary>
    public class StatistiquesViewModel
    {
        /// <summary>
        /// Constructeur permettant l'initilisation rapide des champs obligatoires.
        /// </summary>
        public StatistiquesViewModel()
        {
            // The default window covers the last seven days up to now, for example from the 3rd to
            // the 10th of a month. The summary report is checked by default so a form submitted
            // unchanged asks for at least one report.
            DateDebut = DateTimeIPA.Now.AddDays(-7);
            DateFin = DateTimeIPA.Now;
            RapportSommaire = true;
        }

        /// <summary>
        /// Date du début auquel l'utilisateur case un rapport statistiques
        /// </summary>
        [Display(Name = "statistiques_debut", ResourceType = typeof(Labels))]
        [DataType(DataType.Date)]
        [UIHint(TemplateType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessageResourceType = typeof(Labels), ErrorMessageResourceName = "message_IPA0002")]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Date de fin auquel l'utilisateur case un rapport statistiques
        /// </summary>
        [Display(Name = "statistiques_fin", ResourceType = typeof(Labels))]
        [DataType(DataType.Date)]
        [UIHint(TemplateType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        [Required(ErrorMessageResourceType = typeof(Labels), ErrorMessageResourceName = "message_IPA0002")]
        public DateTime? DateFin { get; set; }

        /// <summary>
        /// Liste des réseaux pour lesquels l'utilisateur peut sélectionner un réseau
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        [Display(Name = "representant_reseau", ResourceType = typeof(Labels))]
        public int? ReseauId { get; set; }

        /// <summary>
        /// Case à cocher du type de rapport sélectionnée
        /// </summary>
        [Display(Name = "statistiques_rapport_excel_1", ResourceType = typeof(Labels))]
        [UIHint(TemplateType.Boolean)]
        public bool RapportSommaire { get; set; }

        /// <summary>
        /// Case à cocher du type de rapport sélectionnée
        /// </summary>
        [Display(Name = "statistiques_rapport_excel_2", ResourceType = typeof(Labels))]
        [UIHint(TemplateType.Boolean)]
        public bool RapportProtections { get; set; }

        /// <summary>
        /// Case à cocher du type de rapport sélectionnée
        /// </summary>
        [Display(Name = "statistiques_rapport_excel_3", ResourceType = typeof(Labels))]
        [UIHint(TemplateType.Boolean)]
        public bool RapportAgents { get; set; }

        /// <summary>
        /// Cette liste correspond aux réseaux disponibles pour être sélectionnés par l'utilisateur connecté
        /// </summary>
        public Dictionary<string, string> ListeReseaux { get; set; }
    }
}
