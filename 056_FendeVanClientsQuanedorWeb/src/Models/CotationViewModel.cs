using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// ViewModel pour l'affichage complet du détail de prime d'une illustration
    /// </summary>
    public class CotationViewModel
    {
        /// <summary>
        /// View model for the full premium details of an illustration. The two check boxes only
        /// apply when the quote is a special policy quote.
        /// </summary>
        public bool EstCotationSpecialePolice { get; set; }

        [UIHint(TemplateType.Boolean)]
        [Display(Name = "cotation_speciale_frais_secondaire", ResourceType = typeof(Labels))]
        public bool AppliquerFraisPoliceSecondaire { get; set; }

        [UIHint(TemplateType.Boolean)]
        [Display(Name = "cotation_speciale_calcul_rabais", ResourceType = typeof(Labels))]
        public bool DesactiverCalculRabais { get; set; }

        /// <summary>
        /// Cotation des protections
        /// </summary>
        public IEnumerable<ProtectionCotationViewModel> ProtectionsCotation { get; set; }

        /// <summary>
        /// Plateforme de la police affiché dans la cotation
        /// </summary>
        public string Plateforme { get; set; }

        /// <summary>
        /// Famille de la police sur laquelle on affiche les informations de cotation
        /// </summary>
        public PolicyProductType? Famille { get; set; }

    }
}
