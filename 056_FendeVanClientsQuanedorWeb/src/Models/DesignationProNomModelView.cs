/*
 * Pairs a name with a two-letter language code for one designation id; MaxLength bounds both
 * strings.
 */
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class DesignationProNomModelView
    {
        [MaxLength(2)]
        public string IPA_CodeLangue { get; set; }
        [MaxLength(100)]
        public string IPA_Nom { get; set; }
        public int IPA_DesignationProId { get; set; }
    }
}
