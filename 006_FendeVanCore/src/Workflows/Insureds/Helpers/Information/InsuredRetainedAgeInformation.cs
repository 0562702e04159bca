/*
 * Input for computing an insured's retained age: either a stored age, or a birth date with a
 * calculation method and an effective date.
 */
using System;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Insureds.Helpers.Information
{
    public class InsuredRetainedAgeInformation
    {
        public AgeCalculationMethod AgeCalculationMethod { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public int? Age { get; set; }
        
        public bool HasDateOfBirth { get; set; }
        public DateTime? DateOfBirth { get; set; }
    }
}
