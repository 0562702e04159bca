using System.Collections.Generic;
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    /// <summary>
    /// Underwriting requirement condition Model class
    /// </summary>
    public class UnderwritingRequirementCondition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnderwritingRequirementCondition"/> class.
        /// </summary>
        public UnderwritingRequirementCondition()
        {
            // Starts empty. The age and amount bounds are separate nullable values, and nothing
            // here checks that a start is at most its end.
            UnderwritingRequirements = new List<UnderwritingRequirement>();
        }

        /// <summary>
        /// Underwriting requirement condition identifier
        /// </summary>
        public int UnderwritingRequirementConditionId { get; set; }

        /// <summary>
        /// Minimum age limit for underwriting requirement condition
        /// </summary>
        public int? StartAge { get; set; }

        /// <summary>
        /// Maximum age limit for underwriting requirement condition
        /// </summary>
        public int? EndAge { get; set; }

        /// <summary>
        /// Minimum amount for underwriting requirement condition
        /// </summary>
        public int? StartAmount { get; set; }

        /// <summary>
        /// Maximum amount for underwriting requirement condition
        /// </summary>
        public int? EndAmount { get; set; }

        /// <summary>
        /// Product code for underwriting requirement condition
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Is smoker flag for underwriting requirement condition
        /// </summary>
        public bool? Smoker { get; set; }

        #region navigation

        /// <summary>
        /// Underwriting requirement which is linked to declared condition
        /// </summary>
        public virtual ICollection<UnderwritingRequirement> UnderwritingRequirements { get; set; }

        #endregion navigation
    }
}
