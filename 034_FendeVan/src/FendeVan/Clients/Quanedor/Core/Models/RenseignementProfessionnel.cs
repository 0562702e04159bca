using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour les renseignements professionnels.
    /// </summary>
    [Table("IEBT2008_RenseignementProfessionnel")]
    public class RenseignementProfessionnel
    {
        #region Properties

        /// <summary>
        /// L'ident. unique du renseignement professionnel.
        /// </summary>
        [Key]
        [Column("IdRenseignementProfessionnel")]
        public int IdRenseignementProfessionnel { get; set; }

        /// <summary>
        /// Les propri炊t炊s de la profession associ炊e.
        /// </summary>
        [Column("IdProfession")]
        [ForeignKey("IdProfession")]
        public virtual Core.Models.Profession Profession { get; set; }

        /// <summary>
        /// L'identifiant de la relation vers la profession.
        /// </summary>
        [Column("IdProfession")]
        public int? IdProfession { get; set; }

        /// <summary>
        /// La classe choisie associ炊e au calcul des primes d'assurance des
        /// renseignements professionnels.
        /// </summary>
        [Column("Classe")]
        [MaxLength(2)]
        public string Classe { get; set; }

        /// <summary>
        /// Le nombre d'heures choisi associ炊es aux renseignements professionnel
        /// c炊libataire.
        /// </summary>
        [Column("ChoixHeureSemaine")]
        public int? ChoixHeureSemaine { get; set; }

        /// <summary>
        /// Valeur indiquant si les renseignements professionnels sont parentaux.
        /// </summary>
        [Column("EstParental")]
        public bool? EstParental { get; set; }

        /// <summary>
        /// La classe relev炊e des renseignements professionnels.
        /// </summary>
        [Column("ClasseRelevee")]
        [MaxLength(2)]
        public string ClasseRelevee { get; set; }

        /// <summary>
        /// Le revenu.
        /// </summary>
        public decimal? Revenu { get; set; }

        /// <summary>
        /// Le crit炊re d'admissibilit炊 choisi.
        /// </summary>
        [Column("CritereAdmissibilite")]
        public int? CritereAdmissibilite { get; set; }

        /// <summary>
        /// Les polices associ炊es ・ ce renseignement professionnel.
        /// </summary>
        public virtual ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        /// <summary>
        /// La situation dans l'emploi.
        /// </summary>
        [Column("SituationEmploi")]
        public int? SituationEmploi { get; set; }

        /// <summary>
        /// Valeur indiquant s'il y a une majoration du revenu.
        /// </summary>
        [Column("MajorationRevenu")]
        public bool? MajorationRevenu { get; set; }

        /// <summary>
        /// Valeur indiquant si le domicile est l'endroit principale du travail.
        /// </summary>
        [Column("ChoixTravailDomicile")]
        public int? ChoixTravailDomicile { get; set; }

        /// <summary>
        /// Valeur indiquant si le client re輟oit de la client鑞e.
        /// </summary>
        [Column("RecoitClientele")]
        public bool? RecoitClientele { get; set; }

        /// <summary>
        /// Valeur indiquant si le candidat b輑迂ficie de l'assurance emploi.
        /// </summary>
        [Column("CouvertAssuranceEmploi")]
        public bool? CouvertAssuranceEmploi { get; set; }

        /// <summary>
        /// Valeur indiquant si le candidat b輑迂ficie du r驕耨me d'indemnisation.
        /// </summary>
        [Column("CouvertRegimeIndemnisation")]
        public bool? CouvertRegimeIndemnisation { get; set; }

        /// <summary>
        /// Valeur indiquant s'il y a regroupement de contrat.
        /// </summary>
        [Column("RegroupeContrat")]
        public bool? RegroupeContrat { get; set; }

        /// <summary>
        /// Le crit炊re d'admissibilit炊 du risque essentiel.
        /// </summary>
        [Column("ChoixAdmissibiliteEssentiel")]
        public int? ChoixAdmissibiliteEssentiel { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="RenseignementProfessionnel"/>.
        /// Constructeur pas d炊faut.
        /// </summary>
        public RenseignementProfessionnel() { }

        #endregion
    }
}
