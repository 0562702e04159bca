using FendeVan.Core.Workflows.Validation.Queries;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries
{
    /// <summary>
    /// Extends the base limit response with the company-related flags and the policyholder and
    /// premium limits.
    /// </summary>
    public class IPAPolicyLimitQueryResponse : PolicyLimitQueryResponse
    {
        /// <summary>
        /// Valeur qui indique si la limite est atteinte ou non pour le nombre de personnes physiques et entreprises couvert.
        /// </summary>
        public bool SumClientEntrepriseMaxReached { get; set; }
        /// <summary>
        /// True when the number of companies on the policy is at or above the product's company
        /// maximum.
        /// </summary>
        public bool EntrepriseMaxReached { get; set; }

        public int MaxNbPreneurs { get; set; }

        public int MinNbPreneurs { get; set; }

        public int MinPrimeModale { get; set; }

        public int MinPrimeAnnuelle { get; set; }
    }
}
