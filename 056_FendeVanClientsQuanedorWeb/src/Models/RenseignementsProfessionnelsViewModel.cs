using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// View model for the occupation details section. The nullable booleans and integers keep "not
    /// answered" apart from false or zero, so a form posted without these fields leaves them null
    /// instead of forcing a default choice. Revenu is displayed with "{0:C0}", so 45000 shows as a
    /// whole currency amount with no cents.
    /// </summary>
    public class RenseignementsProfessionnelsViewModel
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public RenseignementsProfessionnelsViewModel() { }

        /// <summary>
        /// Liste des professions correspondant au terme de recherge
        /// </summary>
        [Display(Name = "renseignements_professionnels_nom_profession", ResourceType = typeof(Properties.Labels))]
        public string NomProfession { get; set; }

        /// <summary>
        /// Profession selectionnee
        /// </summary>
        public int? ProfessionSelectionneeId { get; set; }

        /// <summary>
        /// Classe de la profession selectionnee
        /// </summary>
        [Display(Name = "renseignements_professionnels_classe", ResourceType = typeof(Properties.Labels))]
        public string Classe { get; set; }

        /// <summary>
        /// Industrie de la profession selectionnee
        /// </summary>
        [Display(Name = "renseignements_professionnels_industrie", ResourceType = typeof(Properties.Labels))]
        public string Industrie { get; set; }

        /// <summary>
        /// Indique si on peut calculer la prime parentale
        /// </summary>
        public bool? EstParental { get; set; }

        /// <summary>
        /// Premier choix de.l'utilisateur lorsqu'il doit choisir entre majoration ou prime parentale
        /// </summary>
        public int? ChoixHeureSemaine { get; set; }

        /// <summary>
        /// Classe a utiliser lors du calcul du releve
        /// </summary>
        public string ClasseReleve { get; set; }

        /// <summary>
        /// Indique si on doit utiliser la classe pour relevement lors du calcul du releve
        /// </summary>
        public bool EstRelevable { get; set; }

        /// <summary>
        /// Revenu du client
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:C0}")]
        public int? Revenu { get; set; }

        /// <summary>
        /// indique si la majoration est activee lors du calcul de l'impot
        /// </summary>
        public bool? Majoration { get; set; }

        /// <summary>
        /// Situation du client
        /// </summary>        
        public int? Situation { get; set; }

        /// <summary>
        /// Choix du travail a domicile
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
        /// Indiqe si le client est couvert par l'asurance emploi
        /// </summary>
        public bool? CouvertAssuranceEmploi { get; set; }

        /// <summary>
        /// Indique si le client est couvert par le regiime d'indemnisation
        /// </summary>
        public bool? CouvertRegimeIndemnisation { get; set; }

        /// <summary>
        /// Liste du choix de l'utilisateur a propos des admissibilites solo-essentiel lors du calcul du maintien de la prime
        /// </summary>
        public List<int?> AdmissibiliteSoloEssentiel { get; set; }
    }
}
