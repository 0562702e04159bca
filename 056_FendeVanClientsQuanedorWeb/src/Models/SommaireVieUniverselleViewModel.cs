/*
 * Holds seven decimal amounts for a summary view. Each one carries the same currency annotations,
 * so all seven are formatted alike.
 */
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireVieUniverselleViewModel
    {
        /// <summary>
        /// {0:C} takes the symbol and decimal places from the current culture.
        /// ApplyFormatInEditMode makes edit fields show that same formatted text, so posted values
        /// may come back carrying the currency symbol.
        /// </summary>
        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal VersementBase { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal VersementForfaitaire { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal CoutAssuranceTotale { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal Taxe { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal Epargne { get; set; }

        /// <summary>
        /// This value and MaximumPremiereAnnee are independent properties, and nothing here relates
        /// one to the other.
        /// </summary>
        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal MinimumPremiereAnnee { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal MaximumPremiereAnnee { get; set; }

    }
}
