/*
 * Maps a policy product's age calculation type code onto AgeCalculationMethod, returning NotSet
 * when the code is null; the DefaultGroup binding name is what ScopedInformationContext requests
 * for non-TalbeRio groups.
 */
using System;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Repositories.Helpers
{ 
    [Bind("DefaultGroup")]
    public class AgeCalculationMethodDefaultGroupHelper : IAgeCalculationMethodHelper
    {
        public AgeCalculationMethod Get(PolicyProduct policyProduct)
        {
            var ageCalculationMethod = AgeCalculationMethod.NotSet;
            if (policyProduct.AgeCalculationType.Attributes.tc != null)
            {
                // TryParse overwrites the variable even on failure, so an unparseable code yields
                // the enum's zero value.
                Enum.TryParse(policyProduct.AgeCalculationType.Attributes.tc, out ageCalculationMethod);
            }
            return ageCalculationMethod;
        }
    }
}
