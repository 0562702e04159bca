/*
 * Holds the fields that benefits and co-benefits share: the coverage id goes into a hidden input,
 * and the checkbox label name is read from a settings resource.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class OptionalBenefitBase
    {
        [HiddenInput(DisplayValue = false)]
        public int? CoverageId { get; set; }

		[Display(Name = nameof(Properties.Settings.EmptyString), ResourceType = typeof(Properties.Settings))]
        public bool Selected { get; set; }

		public string Description { get; set; }

		public int ProductCode { get; set; }

        public CoverageProductCode Type { get; set; }

        public string UniqueIdentifier { get; set; }

	}
}
