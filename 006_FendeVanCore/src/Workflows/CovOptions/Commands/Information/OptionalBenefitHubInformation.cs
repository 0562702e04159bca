/*
 * Carries an insured's optional benefit change, along with flags for which sections should
 * refresh.
 */
namespace FendeVan.Core.Workflows.CovOptions.Commands.Information
{
    public class OptionalBenefitHubInformation
    {
        public string ProductIdentifier { get; set; }

        public int InsuredId { get; set; }

        public string FieldName { get; set; }

        public decimal Amount { get; set; }

        public int OptionalBenefitId { get; set; }

        /// <summary>
        /// Each flag is set separately, so a single change can ask for any mix of the three
        /// sections to refresh.
        /// </summary>
        public bool RefreshOptionalBenefitsSection { get; set; }
        public bool RefreshOwnerWaiverSection { get; set; }
        public bool RefreshTermInsuranceSection { get; set; }
    }
}
