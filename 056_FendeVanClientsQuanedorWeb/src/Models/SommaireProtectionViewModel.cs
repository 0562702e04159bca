/*
 * One coverage line in the summary: name, ids, coverage type, amount and premium, included flag,
 * insured persons, product code, sequence, PeriodeProlongation and detail text.
 */
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireProtectionViewModel
    {
        public string Nom { get; set; }
        public int CoverageId { get; set; }
        public int? ParentCoverageId { get; set; }
        public virtual bool EstConjointe { get; set; }
        public CoverageType TypeCouverture { get; set; }

        /// <summary>
        /// Montant is nullable, and a null amount shows as empty text. {0:C} applies the current
        /// culture's currency format, in edit mode too.
        /// </summary>
        [UIHint("Monetaire"), DataType(DataType.Currency), Display(Name = "Montant"), DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal? Montant { get; set; }
        public bool EstInclus { get; set; }

        [UIHint("Monetaire"), DataType(DataType.Currency), Display(Name = "Prime")]
        public decimal Prime { get; set; }
        public List<SommaireAssureViewModel> Assures { get; set; }
        public string ProductCode { get; set; }
        public int Sequence { get; set; }
        public string PeriodeProlongation { get; set; }

        public string Detail { get; set; }
    }
}
