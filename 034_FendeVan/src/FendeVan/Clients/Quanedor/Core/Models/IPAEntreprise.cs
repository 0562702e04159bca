/*
 * Maps a legal entity attached to a policy through IPA_PolicyId and keeps a derived search column
 * next to its name. Update copies IPA_RaisonSocialeNom through RetirerCaracteresSpeciaux into
 * IPA_NomRecherche, so the search column reflects the current name only after Update has run.
 */
using FendeVan.Clients.Quanedor.Core.Interfaces;
using FendeVan.Clients.Quanedor.Core.Tools.Extensions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
	public class IPAEntreprise : IRecherche
    {
        #region PROPRIETES

        [Column("IdEntreprise")]
        public int IPA_EntrepriseId { get; set; }

        [Column("IdPolice")]
        public int IPA_PolicyId { get; set; }

        [Column("IPAPolicyEx")]
        public virtual IPAPolicyEx IPAPolicyEx { get; set; }

        [Column("RaisonSocialeNom")]
        public string IPA_RaisonSocialeNom { get; set; }

        [Column("TypeRaisonSociale")]
        public int IPA_TypeRaisonSociale { get; set; }

        [Column("EstPreneur")]
        [DefaultValue("false")]
        public bool IPA_EstPreneur { get; set; }

        [Column("NomRecherche")]
        [MaxLength(50)]
        public string IPA_NomRecherche { get; set; }

        #endregion

        #region METHODES

        /// <summary>
        /// Overwrites any earlier search value; nothing else in this class refreshes it.
        /// </summary>
        public void Update()
        {
            IPA_NomRecherche = IPA_RaisonSocialeNom.RetirerCaracteresSpeciaux();
        }

        #endregion METHODES
    }
}
