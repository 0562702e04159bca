/*
 * Describes one insured client's line under an optional benefit: whether it is chosen, its amount,
 * the amounts that may be picked, and the child rows nested beneath it.
 */
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Types.UIEnums;
using FendeVan.Clients.Quanedor.Web.Properties;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class OptionalBenefitClientRow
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

        public bool IsRootBenefitChecked { get; set; }
        
        [UIHint(TemplateType.BoolCheckBox)]
        [Display(Name = nameof(Settings.EmptyString), ResourceType = typeof(Settings))]
        public bool Selected { get; set; }

		/// <summary>
		/// Nullable, so an empty amount binds as null rather than zero.
		/// </summary>
		[DataType(DataType.Currency)]
        [Display(Name = nameof(Settings.EmptyString), ResourceType = typeof(Settings))]
        public int? Amount { get; set; }

		public List<int> MontantsApplicables { get; set; }

        [UIHint(TemplateType.ListeDeroulanteKeyValue)]
        public TypeDetail TypeMontantGarantie { get; set; }

        /// <summary>
        /// Holds the per-client child lines, each with its own Selected checkbox.
        /// </summary>
        public List<OptionalBenefitChildClientRow> OptionalBenefitChildClientRows { get; set; }

        public bool EstApplicable { get; set; }
    }
}
