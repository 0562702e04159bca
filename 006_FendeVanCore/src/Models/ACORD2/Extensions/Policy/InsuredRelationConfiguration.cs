/*
 * Links a main insured to a related insured by their Guid identifiers, with the insured type;
 * unset Guids read as Guid.Empty.
 */
using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions.Policy
{
    public class InsuredRelationConfiguration
    {
        public InsuredType InsuredType { get; set; }
        public Guid MainInsuredConfigurationIdentifier { get; set; }
        public Guid RelatedInsuredConfigurationIdentifier { get; set; }
    }
}
