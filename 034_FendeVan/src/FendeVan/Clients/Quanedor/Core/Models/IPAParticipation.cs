using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour la participation d'un contrat dividende.
    /// </summary>
    [Table("IEBT2006_Participation")]
    public class IPAParticipation
    {
        #region Properties

        /// <summary>
        /// L'identifiant du mod炊le.
        /// </summary>
        [Key]
        [Column("IdParticipation")]
        public int IdParticipation { get; set; }

        /// <summary>
        /// L'objet commercial de la police ou des police IPA associ炊(e)s 炊tant donn炊
        /// que cet 炊l炊ment de relation est utilis炊 ・ la fois dans le contrat temporaire
        /// (IPAPolicyEx) et final (IPAFinalPolicy). Ceci 炊vite d'avoir 炊 recr炊er un
        /// nouveau contrat de relation entre les contrats permanents et l'面l面ment.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        /// <summary>
        /// L'identifiant de l'option de participation et de rachat de dividendes.
        /// </summary>
        [Column("CodeOptionParticipation")]
        public CodeOptionParticipation CodeOptionParticipation { get; set; }

        /// <summary>
        /// La dur炊e de la prime suppl炊mentaire pour la police, 炊tant donn炊 que cette
        /// information n'est pas conserv炊e au mod炊le "IPAPolicyEx".
        /// </summary>
        [Column("CodeDureeSupplement")]
        public string CodeDureeSupplement { get; set; }

        /// <summary>
        /// Le montant de la prime suppl炊mentaire pour la police, 炊tant donn炊 que
        /// cette information n'est pas conserv炊e au mod炊le "IPAPolicyEx".
        /// </summary>
        [Column("MontantSupplement")]
        public decimal? MontantSupplement { get; set; }

        /// <summary>
        /// Valeur indiquant si le montant de la prime suppl炊mentaire est un montant
        /// maximum.
        /// </summary>
        [Column("EstMontantMaxSupplement")]
        public bool? EstMontantMaxSupplement { get; set; }

        /// <summary>
        /// L'identifiant du mode de paiement abr炊g炊.
        /// </summary>
        [Column("CodePaiementAbrege")]
        public CodePaiementAbrege CodePaiementAbrege { get; set; }

        /// <summary>
        /// Le type de dur炊e du paiement abr炊g炊.
        /// </summary>
        [Column("TypeDureePaiementAbrege")]
        public TypeDureePaiementAbrege? TypeDureePaiementAbrege { get; set; }

        /// <summary>
        /// La dur炊e du paiement abr炊g炊.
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
        /// Constructeur pas d炊faut.
        /// </summary>
        public IPAParticipation() { }

        #endregion
    }
}
