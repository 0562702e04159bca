/*
 * Extends Portfolio with a status column and a search column that Update derives from Name through
 * RetirerCaracteresSpeciaux; the search value changes only when Update is called.
 */
using FendeVan.Core.Models;
using FendeVan.Clients.Quanedor.Core.Tools.Extensions;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using FendeVan.Clients.Quanedor.Core.Interfaces;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    public class IPAPortfolioEx : Portfolio, IRecherche
    {
        #region PROPRIETES
        [Column("NomIllustrationRecherche")]
        [MaxLength(100)]
        public string IPA_NomIllustrationRecherche { get; set; }

        [Column("StatutIllustration")]
        public int StatutIllustration { get; set; }
        #endregion

        #region METHODES
        /// <summary>
        /// Call before saving so the search name follows Name; result must fit 100
        /// characters.
        /// </summary>
        public void Update()
        {
            // Replaces any previous search value; if Name changes later, this column stays stale
            // until Update runs again.
            IPA_NomIllustrationRecherche = this.Name.RetirerCaracteresSpeciaux();
        }
        #endregion METHODES
    }
}
