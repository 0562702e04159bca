using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Modele de renseignements professionnels
    /// </summary>
    public class RenseignementsProfessionnelsModaleViewModel
    {
        /// <summary>
        /// Construit
        /// </summary>
        public RenseignementsProfessionnelsModaleViewModel()
        {
            // The list of professions starts empty instead of null, so a view can loop over it
            // before any search has run. Classes, situations and solo-essentiel choices have no
            // such start and may still be null.
            ListeProfessions = new List<ProfessionViewModel>();
        }

        #region Profession

        /// <summary>
        /// Profession selectionnee
        /// </summary>
        public string ProfessionSelectionnee { get; set; }

        /// <summary>
        /// Liste les professions
        /// </summary>
        public List<ProfessionViewModel> ListeProfessions { get; set; }

        #endregion

        #region Classe

        /// <summary>
        /// Classe de la profession selectionnee
        /// </summary>
        public string ClasseSelectionnee { get; set; }

        /// <summary>
        /// Classe a utiliser pour le releve
        /// </summary>
        public string ClasseReleve { get; set; }

        /// <summary>
        /// Id de la profession
        /// </summary>
        public int? ProfessionSelectionneeId { get; set; }

        /// <summary>
        /// Industrie de la classe selectionne
        /// </summary>
        public string IndustrieSelectionnee { get; set; }
        #endregion

        /// <summary>
        /// Liste des classes accesible
        /// </summary>
        public List<string> ListeClasses { get; set; }

        /// <summary>
        /// Utilise pour la valeur residuelle de la classe
        /// </summary>
        public PolicyProductType Famille { get; set; }

        /// <summary>
        /// Permet d'avoir un classe de depart
        /// </summary>
        public string ClasseDefaut { get; set; }

        /// <summary>
        /// Permet de connatre le nombre d'heure de la profession original
        /// </summary>
        public int AdmissibiliteNombreHeureDefaut { get; set; }

        /// <summary>
        /// Permet de connaitre la valeur original de la femme enceinte
        /// </summary>
        public bool FemmeEnceinteDefaut { get; set; }

        /// <summary>
        /// Choix de l'utilisateur 
        /// </summary>
        public int? ChoixHeureSemaine { get; set; }
        
        /// <summary>
        /// Indique si on peut calculer une prime parental
        /// </summary>
        public bool? EstParental { get; set; }

        /// <summary>
        /// Revenu du client pour la prime parental
        /// </summary>
        [DataType(DataType.Currency)]
        [Display(Name = "professionnels_revenu", ResourceType = typeof(Properties.Labels))]
        public int? Revenu { get; set; }

        /// <summary>
        /// Revenu maximum pour la prime parental
        /// </summary>
        public int RevenuMax { get; set; }

        /// <summary>
        /// Revenu minimum pour la prime parental
        /// </summary>
        public int RevenuMin { get; set; }

        /// <summary>
        /// Situation marital choisis par l'utilisateur pour le calcul de la prime parental
        /// </summary>
        public List<int> Situation { get; set; }

        /// <summary>
        /// Indique si la majoration est active lors du calcul de l'impot
        /// </summary>
        public bool? Majoration { get; set; }

        /// <summary>
        /// Choix du travail au domicile 
        /// </summary>
        public int? ChoixTravailDomicile { get; set; }
        
        /// <summary>
        /// Indique si le client recoit de la clientele
        /// </summary>
        public bool? RecoitClientele { get; set; }

        /// <summary>
        /// Indique si l'agent a regroupe le contrat
        /// </summary>
        public bool? RegroupeContrat { get; set; }

        /// <summary>
        /// Indique si le client est couvert par l'assurance emploi
        /// </summary>
        public bool? CouvertAssuranceEmploi { get; set; }

        /// <summary>
        /// Indique si le client est couvert par le regime d'indemnisation
        /// </summary>
        public bool? CouvertRegimeIndemnisation { get; set; }

        /// <summary>
        /// Choix de l'utilisateur pour l'admissibilite solo a essentiel
        /// </summary>
        public List<int?> AdmissibiliteSoloEssentiel { get; set; }
    }
}
