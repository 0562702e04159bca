/*
 * Holds one insured client's name, smoking, rating, gender, age and juvenile-rate flag as settable
 * properties, where smoker and age may hold no value.
 */
namespace FendeVan.Core.Workflows.PolicySummary.Queries.Information
{
    public class PolicySummaryClientDetailsInformation
    {
        public int InsuredId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public bool? Smoker { get; set; }

        public bool Rated { get; set; }

        public string Gender { get; set; }

        public int? Age { get; set; }

        public bool UseJuvenileRate { get; set; }
    }
}
