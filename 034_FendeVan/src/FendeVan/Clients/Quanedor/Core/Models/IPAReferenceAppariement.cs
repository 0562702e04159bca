using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FendeVan.Clients.Quanedor.Core.Models
{
    /// <summary>
    /// Caractérise le modèle commercial pour une référence d'appariement.
    /// </summary>
    [Table("IEBT2009_ReferenceAppariement")]
    public class IPAReferenceAppariement
    {
        #region Properties

        /// <summary>
        /// L'identifiant de la référence d'appariement.
        /// </summary>
        [Key]
        [Column("IdReferenceAppariement")]
        public int IdReferenceAppariement { get; set; }

        /// <summary>
        /// Le numéro de la référence d'appariement.
        /// </summary>
        [Required]
        [MaxLength(15)]
        public string NumeroReferenceAppariement { get; set; }

        /// <summary>
        /// Le transit remunere.
        /// </summary>
        public string TransitRemunere { get; set; }

        /// <summary>
        /// Le transit source.
        /// </summary>
        public string TransitSource { get; set; }


        /// <summary>
        /// Code origine CAPSIL
        /// </summary>
        [MaxLength(2)]
        public string CodeOrigineCapsil { get; set; }
        /// <summary>
        /// Les polices associées à cette référence d'appariement.
        /// </summary>
        public virtual ICollection<IPAPolicyEx> IPAPolicyEx { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise les nouvelles instances de la classe <see cref="IPAReferenceAppariement"/>.
        /// Constructeur pas défaut.
        /// </summary>
        public IPAReferenceAppariement() { }

        #endregion
    }
}
