using FendeVan.Clients.Quanedor.Core.Types.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour l'épargne d'un UL ou UL+.
    /// </summary>
    [Table("IEBT2003_Epargne")]
    public class IPAEpargne
    {
        #region Properties

        /// <summary>
        /// L'identifiant du modèle.
        /// </summary>
        [Key]
        [Column("IdEpargne")]
        public int IdEpargne { get; set; }

        /// <summary>
        /// L'objet commercial de la police ou des police IPA associé(e)s étant donné
        /// que cet élément de relation est utilisé à la fois dans le contrat temporaire
        /// (IPAPolicyEx) et final (IPAFinalPolicy). Ceci évite d'avoir à recréer un
        /// nouveau contrat de relation entre les contrats permanents et l'élément.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        /// <summary>
        /// Le mode de dépôt.
        /// </summary>
        [Column("ModeDepot")]
        public ModeDepot ModeDepot { get; set; }

        /// <summary>
        /// Le montant spécifié, applicable avec le mode de dépôt suivant : «Aucun».
        /// </summary>
        [Column("MontantSpecifie")]
        public decimal? MontantSpecifie { get; set; }

        /// <summary>
        /// La durée du dépôt de l'épargne, applicable avec le mode de dépôt
        /// suivant : «Egaux».
        /// </summary>
        [Column("DureeDepot")]
        public int? DureeDepot { get; set; }

        /// <summary>
        /// La valeur / Le montant de l'épargne, applicable avec le mode de
        /// dépôt suivant : «Fonds».
        /// </summary>
        [Column("ValeurFonds")]
        public decimal? ValeurFonds { get; set; }

        /// <summary>
        /// La durée du dépôt de l'épargne, applicable avec le mode de dépôt
        /// suivant : «Fonds».
        /// </summary>
        [Column("DureeFonds")]
        public int? DureeFonds { get; set; }

        /// <summary>
        /// Le taux d'imposition de l'épargne.
        /// </summary>
        [Column("TauxImpot")]
        public decimal TauxImpot { get; set; }

        /// <summary>
        /// Le taux de compte transitoire de l'épargne.
        /// </summary>
        [Column("TauxCompteTransitoire")]
        public decimal TauxCompteTransitoire { get; set; }

        /// <summary>
        /// Le pourcentage du montant final des dividendes avec lequel la rente est
        /// calculée pour le contrat dividende.
        /// </summary>
        [Column("TauxRendementInitial")]
        public decimal TauxRendementInitial { get; set; }

        /// <summary>
        /// Durée du calcul du pourcentage dont le montant final des dividendes est
        /// multiplié pour avoir le montant de rente échelonnée du contrat dividende.
        /// </summary>
        [Column("TauxRendementDuree")]
        public int TauxRendementDuree { get; set; }

        /// <summary>
        /// Le pourcentage final du montant des dividendes avec lequel la rente est
        /// calculée pour le contrat dividende.
        /// </summary>
        [Column("TauxRendementFinal")]
        public decimal? TauxRendementFinal { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut inclure les versements pour les calculs de la
        /// rente échelonnée.
        /// </summary>
        [Column("InclureVersements")]
        public bool InclureVersements { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut inclure les retraits pour les calculs de la rente
        /// échelonnée.
        /// </summary>
        [Column("InclureRetraits")]
        public bool InclureRetraits { get; set; }

        /// <summary>
        /// Valeur indiquant s'il faut calculer le retrait net à partir du retrait brut.
        /// </summary>
        [Column("CalculerRetraitNet")]
        public bool CalculerRetraitNet { get; set; }

        /// <summary>
        /// La liste des versements ou retraits définis pour cette épargne.
        /// </summary>
        [ForeignKey("IPA_EpargneId")]
        public virtual List<IPAVersementRetrait> IPAVersementRetraits { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAEpargne"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAEpargne() { }

        #endregion
    }
}
