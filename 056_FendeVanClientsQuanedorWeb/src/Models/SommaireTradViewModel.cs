/*
 * Holds a modal premium and an annual premium; both are decimals annotated to display and edit as
 * currency.
 */
using FendeVan.Clients.Quanedor.Web.Properties;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireTradViewModel
    {
        /// <summary>
        /// {0:C} takes the currency symbol and decimals from the current culture.
        /// </summary>
        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal PrimeModale { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal PrimeAnnuelle { get; set; }
    }
}
