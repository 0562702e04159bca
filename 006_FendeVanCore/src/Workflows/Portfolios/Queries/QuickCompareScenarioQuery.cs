#region

using FendeVan.Core.Workflows.Portfolios.Common;
using ShortBus;
using System.Collections.Generic;

#endregion

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    ///     Quick Compare scenarios query
    /// </summary>
    public class QuickCompareScenarioQuery : IAsyncRequest<QuickCompareScenarioQueryReponse>
    {
        /// <summary>
        /// Gets or sets the policy ID
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the quick compare amount is required.
        /// </summary>
        public bool IncludeQuickCompareAmounts { get; set; }
    }

    /// <summary>
    ///     Defines the <see cref="QuickCompareScenarioQueryReponse" />
    /// </summary>
    public class QuickCompareScenarioQueryReponse
    {       
        /// <summary>
        ///     Gets or sets the QuickCompareScenarios.
        /// </summary>
        public List<QuickCompareScenario> QuickCompareScenarios;

        /// <summary>
        /// Gets or sets a value indicating whether the portfolio is limited pay.
        /// </summary>
        public bool IsLimitedPay;
    }
}
