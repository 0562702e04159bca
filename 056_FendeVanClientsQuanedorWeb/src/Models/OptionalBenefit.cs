/*
 * Extends the shared benefit fields with a coverage type, an applicability flag, one row per
 * insured client and a set of co-benefits, so a benefit carries its nested selections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class OptionalBenefit : OptionalBenefitBase
    {
        public CoverageType CoverageType { get; set; }

	    public bool IsApplicable { get; set; }

		public List<OptionalBenefitClientRow> ClientOptionalBenefitRows { get; set; }

        public IEnumerable<OptionalCoBenefit> CoBenefits { get; set; }
    }
}
