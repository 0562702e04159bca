using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="AnnuityConfiguration"/>.
    /// </summary>
    public class AnnuityConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnnuityConfiguration"/> class.
        /// </summary>
        public AnnuityConfiguration()
        {
            // All four lists start empty rather than null so the configuration can be filled and
            // enumerated without null checks.
            CaseTransactions = new List<TransactionConfiguration>();
            // Children are the same type, and each child builds its own empty lists only when it
            // is created. No child is created here, so construction does not recurse and the tree
            // depth is set by whoever adds children.
            ChildAnnuities = new List<AnnuityConfiguration>();
            FundClassesList = new List<FundClassConfiguration>();
            // GraphGraphOptionList is initialised like the other lists; ProductCode, the enum
            // properties and ElectedAge keep their defaults (null, the first enum value, 0) until
            // set.
            GraphGraphOptionList = new List<GraphGraphOption>();
        }

        /// <summary>
        /// Gets or sets the product code for this operation.
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the interest rate type.
        /// </summary>
        public AnnuityInterestRateType InterestRateType { get; set; }

        /// <summary>
        /// Gets or sets the plan type.
        /// </summary>
        public AnnuityPlanType PlanType { get; set; }

        /// <summary>
        /// Gets or sets the lives type.
        /// </summary>
        public AnnuityLivesType AnnuityLivesType { get; set; }

        /// <summary>
        /// Gets or sets the economic scenario type.
        /// </summary>
        public AnnuityEconomicScenarioType EconomicScenarioType { get; set; }

        /// <summary>
        /// Gets or sets the list of transaction configurations.
        /// </summary>
        public List<TransactionConfiguration> CaseTransactions { get; set; }

        /// <summary>
        /// Gets or sets the list of child of annuities.
        /// </summary>
        public List<AnnuityConfiguration> ChildAnnuities { get; set; }

        /// <summary>
        /// Gets or sets the list of fund classes.
        /// </summary>
        public List<FundClassConfiguration> FundClassesList { get; set; }

        /// <summary>
        /// Gets or sets the list of graph options.
        /// </summary>
        public List<GraphGraphOption> GraphGraphOptionList { get; set; }

        /// <summary>
        /// Gets or sets the elected age.
        /// </summary>
        public int ElectedAge { get; set; }
    }
}
