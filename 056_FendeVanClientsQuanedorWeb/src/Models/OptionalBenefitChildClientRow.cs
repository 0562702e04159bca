/*
 * Describes one client's selectable line nested under a benefit's client row; the client and
 * coverage ids go into hidden inputs and the checkbox template draws Selected.
 */
using FendeVan.Clients.Quanedor.Web.Properties;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class OptionalBenefitChildClientRow
    {
        [HiddenInput(DisplayValue = false)]
        public int ClientID { get; set; }

        /// <summary>
        /// Nullable, so a row can exist with no coverage id.
        /// </summary>
        [HiddenInput(DisplayValue = false)]
        public int? CoverageID { get; set; }

        public string UniqueIdentifier { get; set; }

        public string FullName { get; set; }

        [UIHint(TemplateType.BoolCheckBox)]
        [Display(Name = nameof(Settings.EmptyString), ResourceType = typeof(Settings))]
        public bool Selected { get; set; }
    }
}
