/*
 * Data passed back by the owner waiver query: the waiver coverage and its insured, the chosen
 * waiver type and the offered types, smoker status, and whether a waiver can be offered on the
 * policy.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.CovOptions.Common
{
    public class OwnerWaiverInformation
    {
        public int CoverageId { get; set; }

        public string CoverageUniqueIdentifier { get; set; }
        public CoverageProductCode OwnerWaiverType { get; set; }
        
        public List<CoverageProductCode> OwnerWaiverTypes { get; set; }

        public InsuredInformation InsuredInformation { get; set; }

        public bool? IsSmoker { get; set; }

        public bool IsApplicable { get; set; }
    }
}
