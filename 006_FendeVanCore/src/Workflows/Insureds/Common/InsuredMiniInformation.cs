/*
 * Holds a short summary of one insured: identity, name, age and birth date, risk class with its
 * product info, and yes/no flags that can be null when the answer is not set.
 */
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.Insureds.Common
{
    public class InsuredMiniInformation
    {
        /// <summary>
        /// The mini query handlers in this document fill only InsuredId, FirstName and LastName, so
        /// every other member keeps its default value.
        /// </summary>
        public int InsuredId { get; set; }  
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public int? Age { get; set; }
        public System.DateTime? BirthDate { get; set; }
        public string UnderwritingRiskClass { get; set; }
        public UnderwritingClassProductInfo UnderwritingClassProductInfo { get; set; }
        public bool IncludeRiskRatings { get; set; }
        public bool? Smoker { get; set; }
        public bool? OwnerWaiverPremiumExceeded { get; set; }
        public bool? Retained { get; set; }
        public bool? BasedOnSpouseAge { get; set; }
        public bool IsJuvenile { get; set; }
    }
}
