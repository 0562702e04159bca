/*
 * Extends the shared Policy entity with policy-level columns and with links to related rows:
 * IPAEntreprise, IPAPlacement, IPAProjectionPerso and IPADocumentProposition as collections, and
 * optional single links to IPAEpargne, RenseignementProfessionnel, IPAParticipation and
 * IPAReferenceAppariement through nullable Id properties. The constructor prepares only the two
 * collections it creates.
 */
using FendeVan.Core.Models;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPAPolicyEx : Policy
    {
        /// <summary>
        /// Only IPA_PersonnesMorales and IPAPlacements start as empty lists, so items can be added
        /// to them on a new instance; ProjectionsPersonnalisees and IPA_DocumentProposition stay
        /// null until assigned or loaded.
        /// </summary>
        public IPAPolicyEx()
        {
            IPA_PersonnesMorales = new List<IPAEntreprise>();
            IPAPlacements = new List<IPAPlacement>();
        }

        /// <summary>
        /// DefaultValue is metadata only; on a new instance the property starts at 0 unless the
        /// caller or the database sets it.
        /// </summary>
        [Column("CodeProvince")]
        [DefaultValue((int)Types.Enums.ProvinceAcordCode.Quebec)]
        public int IPA_CodeProvince { get; set; }

        [Column("DernierNoPersonneMorale")]
        [DefaultValue(0)]
        public int IPA_DernierNoPersonneMorale { get; set; }

        [Column("PersonnesMorales")]
        public virtual ICollection<IPAEntreprise> IPA_PersonnesMorales { get; set; }

        [Column("EstCotationSpeciale")]
        public bool EstCotationSpeciale { get; set; }

        [Column("AppliquerFraisPoliceSecondaire")]
        public bool AppliquerFraisPoliceSecondaire { get; set; }

        [Column("DesactiverCalculRabais")]
        public bool DesactiverCalculRabais { get; set; }

        [Column("EstObsolete")]
        public bool EstObsolete { get; set; }

		[Column("EstPlateformeObsolete")]
		public bool EstPlateformeObsolete { get; set; }

		[Column("SituationFamiliale")]
		public int? SituationFamiliale { get; set; }

		#region "Epargne"

		/// <summary>
		/// The int? key makes the link optional: a null IdEpargne means the policy has no
		/// IPAEpargne row.
		/// </summary>
		[ForeignKey("IdEpargne")]
		public virtual IPAEpargne IPAEpargne { get; set; }

		[Column("IdEpargne")]
		public int? IdEpargne { get; set; }

		#endregion

		[ForeignKey("IdRenseignementProfessionnel")]
		[Column("IdRenseignementProfessionnel")]
		public virtual RenseignementProfessionnel RenseignementProfessionnel { get; set; }

		[Column("IdRenseignementProfessionnel")]
		public int? IdRenseignementProfessionnel { get; set; }

		#region "Participations (IPA)"
		[ForeignKey("IdParticipation")]
		public virtual IPAParticipation IPAParticipation { get; set; }

		[Column("IdParticipation")]
		public int? IdParticipation { get; set; }
		#endregion

		#region "Répartition Placements"
		/// <summary>
		/// IdPolice names the foreign key property on IPAPlacement, so each placement row points
		/// back to its policy.
		/// </summary>
		[ForeignKey("IdPolice")]
		public virtual ICollection<IPAPlacement> IPAPlacements { get; set; }
		#endregion

		#region "Projections Personnalisées"
		[ForeignKey("PoliceId")]
		public virtual ICollection<IPAProjectionPerso> ProjectionsPersonnalisees { get; set; }
		#endregion

    [Column("AppliquerRabais")]
    public bool? AppliquerRabais { get; set; }

    [ForeignKey("IdReferenceAppariement")]
    public virtual IPAReferenceAppariement ReferenceAppariement { get; set; }

    [Column("IdReferenceAppariement")]
    public int? IdReferenceAppariement { get; set; }

    [Column("DocumentProposition")]
    public virtual ICollection<IPADocumentProposition> IPA_DocumentProposition { get; set; }

    [Column("NumeroAbf")]
    public int? NumeroAbf { get; set; }


    [Column("IdParcours")]
    [StringLength(50)]
    public string IdParcours { get; set; }
  }
}
