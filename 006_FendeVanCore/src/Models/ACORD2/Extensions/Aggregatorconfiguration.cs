namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Engines.Aggregation.Constants;

    /// <summary>
    /// Aggregator config to include product aggregator stuff.
    /// </summary>
    public class AggregatorConfiguration
    {
        /// <summary>
        /// Gets or sets the Aggregator applicable for.
        /// </summary>
        /// <value>
        /// Aggregator applicable for.
        /// </value>
        public AggregationApplyFor AggregationApplyFor { get; set; }

        /// <summary>
        /// Gets or sets the Aggregator Method OF <see cref="AggregationMethodCode"/>.
        /// Enum of aggregation method.
        /// </summary>
        public AggregationMethodCode AggregationMethod { get; set; }

        /// <summary>
        /// Gets or sets Base Value of Aggregator Method.
        /// </summary>
        /// <value>
        /// Base Value of Aggregator Method.
        /// </value>
        public decimal BaseValue { get; set; }
    }
}
