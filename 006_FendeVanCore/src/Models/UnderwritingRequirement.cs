namespace FendeVan.Core.Models
{
    /// <summary>
    /// Underwriting requirement Model class
    /// </summary>
    public class UnderwritingRequirement
    {
        /// <summary>
        /// Underwriting requirement identifier
        /// </summary>
        public int UnderwritingRequirementConditionId { get; set; }

        /// <summary>
        /// Name of underwriting requirement
        /// </summary>
        public string Name { get; set; }

        #region navigation
        /// <summary>
        /// Underwriting requirement condition to which underwriting requirement should be bound
        /// </summary>
        public virtual UnderwritingRequirementCondition UnderwritingRequirementCondition { get; set; }
        #endregion navigation
    }
}
