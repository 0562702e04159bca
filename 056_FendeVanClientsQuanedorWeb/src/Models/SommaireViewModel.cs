/*
 * Carries the full case summary for a policy. It holds premium periodicity and amounts, the
 * VueTrad and VueVieUniverselle sub-views, summary blocks, and validation and special messages. It
 * also holds the DebourseCie and DebourseActionnaire amounts with their percentages, and display
 * flags.
 */
using FendeVan.Clients.Quanedor.Web.Types;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class SommaireViewModel
    {
        /// <summary>
        /// Lists and sub-views start non-null so views can read them without checks;
        /// MessagesSpeciaux is not set here and starts null.
        /// </summary>
        public SommaireViewModel()
        {
            this.ValidationMessages = new List<CaseSummaryMessageViewModel>();
            this.VueTrad = new SommaireTradViewModel();
            this.VueVieUniverselle = new SommaireVieUniverselleViewModel();
            this.Blocs = new List<SommaireBlocViewModel>();
            this.EstComparaison = false;
        }

        public int IdPolice { get; set; }

        /// <summary>
        /// UIHint picks the "PeriodicitePrime" template for this field.
        /// </summary>
        [UIHint("PeriodicitePrime")]
        public PeriodicitePrime PeriodicitePrime { get; set; }


        public SommaireTradViewModel VueTrad { get; set; }

        [DataType(DataType.Currency)]
        [DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal PrimeModale { get; set; }

        public SommaireVieUniverselleViewModel VueVieUniverselle { get; set; }

        public bool PrimeAJour { get; set; }
        public List<SommaireBlocViewModel> Blocs { get; set; }

        public List<CaseSummaryMessageViewModel> ValidationMessages { get; set; }

        public bool IndicateurRMC { get; set; }

        public IEnumerable<CaseSummaryMessageViewModel> MessagesSpeciaux { get; set; }
        public int CodeRetour { get; set; }

        public string PolicyProductCode { get; set; }
        public bool EstComparaison { get; set; }
        public bool EstCPP { get; set; }

        /// <summary>
        /// These two amounts use the "Monetaire" template and {0:C}, which shows the culture's
        /// currency decimals, two in en-CA and fr-CA.
        /// </summary>
        [UIHint("Monetaire"), DataType(DataType.Currency), DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal DebourseCie { get; set; }
        [UIHint("Monetaire"), DataType(DataType.Currency), DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal DebourseActionnaire { get; set; }
        /// <summary>
        /// The percentages carry no display attributes and render as plain decimals.
        /// </summary>
        public decimal PourcentageDebourseCie { get; set; }
        public decimal PourcentageDebourseActionnaire { get; set; }

        [DataType(DataType.Currency), DisplayFormat(DataFormatString = "{0:C}", ApplyFormatInEditMode = true)]
        public decimal RabaisModalTotal { get; set; }
        public bool AfficherRenteMaximum { get; set; }
        /// <summary>
        /// {0:C0} rounds away the decimals: 1234.56 shows as "$1,235" in en-CA.
        /// </summary>
        [UIHint("Monetaire"), DataType(DataType.Currency), DisplayFormat(DataFormatString = "{0:C0}", ApplyFormatInEditMode = true)]
        public decimal MontantRenteMaximum { get; set; }

        public string FamilleInvalidite { get; set; }
        public int? SituationFamiliale { get; set; }
        public string NoReferenceAppariement { get; set; }
    }
}
