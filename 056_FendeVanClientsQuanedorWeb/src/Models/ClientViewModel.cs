using VALVIVIO.IPA.Service.Core.Models.Tools;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using FendeVan.Core.Models.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class ClientViewModel
    {
        /// <summary>
        /// A public field that is not created here, so it is null unless the caller sets it.
        /// </summary>
        public Dictionary<string, string> StatutsFumeur;

        /// <summary>
        /// Birth date defaults to 35 years before the current DateTimeIPA date, with no time part.
        /// </summary>
        public ClientViewModel()
        {
            var dateNaissanceCom = DateTimeIPA.Now;
            dateNaissanceCom = dateNaissanceCom.AddYears(-35);
            this.DateNaissance = dateNaissanceCom.Date;
        }
     
        /// <summary>
        /// Clé unique de client associé à l'illustration
        /// </summary>
        public int ClientId { get; set; }

        /// <summary>
        /// Clé unique de la participation associée au client
        /// </summary>
        public int ParticipantId { get; set; }

        /// <summary>
        /// Clé unique de la participation associée au client
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Prénom du client
        /// </summary>
        [UIHint(DisplayType.String)]
        [Required]
        [MaxLength(25)]
        [AdditionalMetadata("MaxLength", 25)]
        [Display(Name = "client_prenom", ResourceType = typeof(Labels))]
        public string Prenom { get; set; }

        /// <summary>
        /// Lettre du second prénom du client
        /// </summary>
        [UIHint(DisplayType.String)]
        [MaxLength(1)]
        [AdditionalMetadata("MaxLength", 1)]
        [Display(Name = "client_initiale", ResourceType = typeof(Labels))]
        public string Initiale { get; set; }

        /// <summary>
        /// Nom de famille du client
        /// </summary>
        [UIHint(DisplayType.String)]
        [Required]
        [MaxLength(25)]
        [AdditionalMetadata("MaxLength", 25)]
        [Display(Name = "client_nom", ResourceType = typeof(Labels))]
        public string Nom { get; set; }

        /// <summary>
        /// Sexe du client
        /// </summary>
        [UIHint(DisplayType.RadioInline)]
        [Display(Name = "client_sexe", ResourceType = typeof(Labels))]
        public Sexe Sexe { get; set; }

        /// <summary>
        /// Statut classe fumeur
        /// </summary>
        [UIHint(DisplayType.ListeDeroulanteKeyValue)]
        [Display(Name = "client_statut", ResourceType = typeof(Labels))]
        public int Statut { get; set; }

        /// <summary>
        /// Date de naissance en format AAAAMMJJ
        /// </summary>
        [Display(Name = "client_date_naissance", ResourceType = typeof(Labels))]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UIHint(DisplayType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd-MM-yyyy}", ApplyFormatInEditMode = true)]
        [Required]
        public DateTime? DateNaissance { get; set; }

        /// <summary>
        /// Date a laquelle on est reste de la date de naissance du client
        /// </summary>
        [UIHint(DisplayType.Int32)]
        [Display(Name = "client_age", ResourceType = typeof(Labels))]
        public int Age { get; set; }

        /// <summary>
        /// L'age le plus proche
        /// </summary>
        [UIHint(DisplayType.Int32)]
        [Display(Name = "client_age_proche", ResourceType = typeof(Labels))]
        public int AgePlusProche { get; set; }



        /// <summary>
        /// When there is no initial, the name has no "X." part. For example, "Jean Tremblay"
        /// instead of "Jean L. Tremblay".
        /// </summary>
        public string NomComplet
        {
            get
            {
                if (string.IsNullOrEmpty(this.Initiale))
                {
                    return string.Format("{0} {1}", this.Prenom, this.Nom);
                }

                return string.Format("{0} {1}. {2}", this.Prenom, this.Initiale, this.Nom);
            }
        }
        //Utilisé pour la cotation spéciale
        public int idAjout { get; set; }

        public bool EstPreneur { get; set; }

        public bool EstNouveau { get; set; }

        public bool EstJuvenile
        {
            get
            {
                // Based on the nearest age, not on Age. A nearest age of 17 counts as juvenile and
                // 18 does not.
                return AgePlusProche < 18;
            }
        }

        public string ClasseSelectionnee { get; set; }
        }
}
