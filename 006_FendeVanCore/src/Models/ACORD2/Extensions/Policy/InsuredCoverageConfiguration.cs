/*
 * Links an insured to a coverage by their Guid identifiers, tagged with the insured type; unset
 * Guids read as Guid.Empty.
 */
using FendeVan.Core.Models.Constants;
using System;

namespace FendeVan.Core.Models.ACORD2.Extensions.Policy
{
    public class InsuredCoverageConfiguration
    {
        public InsuredType InsuredType { get; set; }
        public Guid InsuredConfigurationIdentifier { get; set; }
        public Guid CoverageConfigurationIdentifier { get; set; }
    }
}
