using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for one monthly benefit in the form. Both selected periods are strings bound to
    /// drop-down lists, so each must match a key in the matching list for the option to show as
    /// selected.
    /// </summary>
    public class PrestationViewModel
    {
        #region Proprietes

        /// <summary>
        /// Id de la rente
        /// </summary>
        public int ProtectionId { get; set; }

        /// <summary>
        /// Periode d'attente choisie
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        [Display(Name = "prestation_mensuelle_periode_attente", ResourceType = typeof(Properties.Labels))]
        public string PeriodeAttenteSelectionnee { get; set; }

        /// <summary>
        /// Periode d'indemnisation de la prestation
        /// </summary>
        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        [Display(Name = "prestation_mensuelle_periode_indemnisation", ResourceType = typeof(Properties.Labels))]
        public string PeriodeIndemnisationSelectionnee { get; set; }

        /// <summary>
        /// Liste des periodes d'attente
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ListePeriodeAttente { get; set; }

        /// <summary>
        /// Liste des periodes d'indemnisation
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ListePeriodeIndemnisation { get; set; }

        /// <summary>
        /// La rente mensuelle
        /// </summary>
        [DataType(DataType.Currency)]
        [Display(Name = "prestation_mensuelle_rente_mensuelle", ResourceType = typeof(Properties.Labels))]
        public int Montant { get; set; }

        /// <summary>
        /// Indique si le lien pour supprimer la prestation est cache
        /// </summary>
        public bool CacherLienSupprimer;

        /// <summary>
        /// Option Sous-titre
        /// </summary>
        public string SousTitre { get; set; }

        #endregion Proprietes
    }
}
