using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caract炊rise le mod炊le commercial pour l'面pargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2003_Epargne")]
    public class IPAEpargne
    {
        #region Properties

        /// <summary>
        /// L'identifiant du mod炊le.
        /// </summary>
        [Key]
        [Column("IdEpargne")]
        public int IdEpargne { get; set; }

        /// <summary>
        /// L'objet commercial de la police ou des police IPA associ炊(e)s 炊tant donn炊
        /// que cet 炊l炊ment de relation est utilis炊 ・ la fois dans le contrat temporaire
        /// (IPAPolicyEx) et final (IPAFinalPolicy). Ceci 炊vite d'avoir ・ recr炊er un
        /// nouveau contrat de relation entre les contrats permanents et l'面l面ment.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        /// <summary>
        /// Le mode de d炊p健t.
        /// </summary>
        [Column("ModeDepot")]
        public ModeDepot ModeDepot { get; set; }

        /// <summary>
        /// Le montant sp炊cifi炊, applicable avec le mode de d炊p健t suivant : 炉Aucun・.
        /// </summary>
        [Column("MontantSpecifie")]
        public decimal? MontantSpecifie { get; set; }

        /// <summary>
        /// La dur炊e du d炊p健t de l'面pargne, applicable avec le mode de d炊p健t
        /// suivant : 炉Egaux・.
        /// </summary>
        [Column("DureeDepot")]
        public int? DureeDepot { get; set; }

        /// <summary>
        /// La valeur / Le montant de l'面pargne, applicable avec le mode de
        /// d炊p健t suivant : 炉Fonds・.
        /// </summary>
        [Column("ValeurFonds")]
        public decimal? ValeurFonds { get; set; }

        /// <summary>
        /// La dur炊e du d炊p健t de l'面pargne, applicable avec le mode de d炊p健t
        /// suivant : 炉Fonds・.
        /// </summary>
        [Column("DureeFonds")]
        public int? DureeFonds { get; set; }

        /// <summary>
        /// Le taux d'imposition de l'面pargne.
        /// </summary>
        [Column("TauxImpot")]
        public decimal TauxImpot { get; set; }

        /// <summary>
        /// Le taux de compte transitoire de l'面pargne.
        /// </summary>
        [Column("TauxCompteTransitoire")]
        public decimal TauxCompteTransitoire { get; set; }

        /// <summary>
        /// Le pourcentage du montant final des dividendes avec lequel la rente est
        /// calcul炊e pour le contrat dividende.
        /// </summary>
        [Column("TauxRendementInitial")]
        public decimal TauxRendementInitial { get; set; }

        /// <summary>
        /// Dur炊e du calcul du pourcentage dont le montant final des dividendes est
        /// multipli炊 pour avoir le montant de rente 炊chelonn炊e du contrat dividende.
        /// </summary>
        [Column("TauxRendementDuree")]
        public int TauxRendementDuree { get; set; }

        /// <summary>
        /// Le pourcentage final du montant des dividendes avec lequel la rente est
        /// calcul炊e pour le contrat dividende.
        /// </summary>
        [Column("TauxRendementFinal")]
        public decimal? TauxRendementFinal { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut inclure les versements pour les calculs de la
        /// rente 炊chelonn炊e.
        /// </summary>
        [Column("InclureVersements")]
        public bool InclureVersements { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut inclure les retraits pour les calculs de la rente
        /// 炊chelonn炊e.
        /// </summary>
        [Column("InclureRetraits")]
        public bool InclureRetraits { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut calculer le retrait net ・ partir du retrait brut.
        /// </summary>
        [Column("CalculerRetraitNet")]
        public bool CalculerRetraitNet { get; set; }

        /// <summary>
        /// La liste des versements ou retraits d炊finis pour cette 炊pargne.
        /// </summary>
        [ForeignKey("IPA_EpargneId")]
        public virtual List<IPAVersementRetrait> IPAVersementRetraits { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAEpargne"/>.
        /// Constructeur pas d炊faut.
        /// </summary>
        public IPAEpargne() { }

        #endregion
    }
}
