using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour la participation d'un contrat dividende.
    /// </summary>
    [Table("IEBT2006_Participation")]
    public class IPAParticipation
    {
        #region Properties

        /// <summary>
        /// L'identifiant du modèle.
        /// </summary>
        [Key]
        [Column("IdParticipation")]
        public int IdParticipation { get; set; }

        /// <summary>
        /// L'objet commercial de la police ou des police IPA associé(e)s étant donné
        /// que cet élément de relation est utilisé à la fois dans le contrat temporaire
        /// (IPAPolicyEx) et final (IPAFinalPolicy). Ceci évite d'avoir à recréer un
        /// nouveau contrat de relation entre les contrats permanents et l'élément.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        /// <summary>
        /// L'identifiant de l'option de participation et de rachat de dividendes.
        /// </summary>
        [Column("CodeOptionParticipation")]
        public CodeOptionParticipation CodeOptionParticipation { get; set; }

        /// <summary>
        /// La durée de la prime supplémentaire pour la police, étant donné que cette
        /// information n'est pas conservée au modèle "IPAPolicyEx".
        /// </summary>
        [Column("CodeDureeSupplement")]
        public string CodeDureeSupplement { get; set; }

        /// <summary>
        /// Le montant de la prime supplémentaire pour la police, étant donné que
        /// cette information n'est pas conservée au modèle "IPAPolicyEx".
        /// </summary>
        [Column("MontantSupplement")]
        public decimal? MontantSupplement { get; set; }

        /// <summary>
        /// Valeur indiquant si le montant de la prime supplémentaire est un montant
        /// maximum.
        /// </summary>
        [Column("EstMontantMaxSupplement")]
        public bool? EstMontantMaxSupplement { get; set; }

        /// <summary>
        /// L'identifiant du mode de paiement abrégé.
        /// </summary>
        [Column("CodePaiementAbrege")]
        public CodePaiementAbrege CodePaiementAbrege { get; set; }

        /// <summary>
        /// Le type de durée du paiement abrégé.
        /// </summary>
        [Column("TypeDureePaiementAbrege")]
        public TypeDureePaiementAbrege? TypeDureePaiementAbrege { get; set; }

        /// <summary>
        /// La durée du paiement abrégé.
        /// </summary>
        [Column("DureePaiementAbrege")]
        public int? DureePaiementAbrege { get; set; }

        /// <summary>
        /// Le taux d'imposition pour la participation.
        /// </summary>
        [Column("TauxImpot")]
        public decimal TauxImpot { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAParticipation"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAParticipation() { }

        #endregion
    }
}
