using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for a deposit. Montant is nullable so that an empty entry is kept apart from a
    /// deposit of zero. ValeurFond is an int, so a fund value loses its cents here.
    /// </summary>
    public class DepotViewModel
    {
        /// <summary>
        /// Mode choisi pour l'affichage des périodes de dépôts
        /// </summary>
        [Display(Name = "depot_mode", ResourceType = typeof(Labels))]
        public ModeDepot ModeDepot { get; set; }

        /// <summary>
        /// Montant du dépot
        /// </summary>
        [Display(Name = "depot_titre_depot", ResourceType = typeof(Labels))]
        [DataType(DataType.Currency)]
        public decimal? Montant { get; set; }

        /// <summary>
        /// Indique si le dépot est un montant spécifique
        /// </summary>
        public bool IndicateurMontant { get; set; }

        /// <summary>
        /// Montant du dépot en format pour les tables ou JQuery
        /// </summary>
        [Display(Name = "depot_valeur_fonds", ResourceType = typeof(Labels))]
        [DataType(DataType.Currency)]
        public int ValeurFond { get; set; }

        /// <summary>
        /// Période du dépot
        /// </summary>
        [Display(Name = "depot_periode_depot", ResourceType = typeof(Labels))]
        public int? Periode { get; set; }

        /// <summary>
        /// Période du dépot
        /// </summary>
        [Display(Name = "depot_annee", ResourceType = typeof(Labels))]
        public int AnneeDepot { get; set; }

        /// <summary>
        /// Indique si le dépot est une dépot forfaitaire
        /// </summary>
        public bool IndicateurVersForf { get; set; }

        /// <summary>
        /// The tax rate is shown with two decimals in both display and edit modes, so 0.3 shows as
        /// 0.30.
        /// </summary>
        [Display(Name = "depot_taux_impot", ResourceType = typeof(Labels))]
        [DisplayFormat(DataFormatString = "{0:F2}", ApplyFormatInEditMode = true)]
        [UIHint(TemplateType.Decimal)]
        public decimal TauxImpot { get; set; }

        /// <summary>
        /// Indique si la prime a le mode de paiement annuel
        /// </summary>
        public bool PrimeEstAnnuelle { get; set; }
    }
}
