using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour les renseignements professionnels.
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
        /// Les propriétés de la profession associée.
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
        /// La classe choisie associée au calcul des primes d'assurance des
        /// renseignements professionnels.
        /// </summary>
        [Column("Classe")]
        [MaxLength(2)]
        public string Classe { get; set; }

        /// <summary>
        /// Le nombre d'heures choisi associées aux renseignements professionnel
        /// célibataire.
        /// </summary>
        [Column("ChoixHeureSemaine")]
        public int? ChoixHeureSemaine { get; set; }

        /// <summary>
        /// Valeur indiquant si les renseignements professionnels sont parentaux.
        /// </summary>
        [Column("EstParental")]
        public bool? EstParental { get; set; }

        /// <summary>
        /// La classe relevée des renseignements professionnels.
        /// </summary>
        [Column("ClasseRelevee")]
        [MaxLength(2)]
        public string ClasseRelevee { get; set; }

        /// <summary>
        /// Le revenu.
        /// </summary>
        public decimal? Revenu { get; set; }

        /// <summary>
        /// Le critère d'admissibilité choisi.
        /// </summary>
        [Column("CritereAdmissibilite")]
        public int? CritereAdmissibilite { get; set; }

        /// <summary>
        /// Les polices associées à ce renseignement professionnel.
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
        /// Valeur indiquant si le client reçoit de la clientèle.
        /// </summary>
        [Column("RecoitClientele")]
        public bool? RecoitClientele { get; set; }

        /// <summary>
        /// Valeur indiquant si le candidat bénéficie de l'assurance emploi.
        /// </summary>
        [Column("CouvertAssuranceEmploi")]
        public bool? CouvertAssuranceEmploi { get; set; }

        /// <summary>
        /// Valeur indiquant si le candidat bénéficie du régime d'indemnisation.
        /// </summary>
        [Column("CouvertRegimeIndemnisation")]
        public bool? CouvertRegimeIndemnisation { get; set; }

        /// <summary>
        /// Valeur indiquant s'il y a regroupement de contrat.
        /// </summary>
        [Column("RegroupeContrat")]
        public bool? RegroupeContrat { get; set; }

        /// <summary>
        /// Le critère d'admissibilité du risque essentiel.
        /// </summary>
        [Column("ChoixAdmissibiliteEssentiel")]
        public int? ChoixAdmissibiliteEssentiel { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="RenseignementProfessionnel"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public RenseignementProfessionnel() { }

        #endregion
    }
}
