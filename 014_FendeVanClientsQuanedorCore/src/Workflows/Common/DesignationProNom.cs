/*
 * One name of a professional designation in one language, keyed by its own id, with a
 * two-character language code.
 */
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Common
{
    public class DesignationProNom
    {
        [Key]
        public int IPA_DesignationProNomId { get; set; }

        [MaxLength(2)]
        public string IPA_CodeLangue { get; set; }

        [MaxLength(100)]
        public string IPA_Nom { get; set; }

        public string IPA_DesignationProId { get; set; }
    }
}
