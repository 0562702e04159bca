using FendeVan.Core.Models.Constants;

// ReSharper disable once CheckNamespace
namespace FendeVan.Core.Workflows.Tools.Queries
{
    /// <summary>
    /// Identifies the calc tool policy and its product group.
    /// </summary>
    public class CalcToolPolicyQueryResponse
    {
        /// <summary>
        /// Get/Set property that holds value indicating PolicyId.
        /// </summary>
        public int PolicyId { get; set; }

        /// <summary>
        /// Get/Set property that holds value indicating PolicyProductGroupCode.
        /// </summary>
        public PolicyProductGroupCode PolicyProductGroupCode { get; set; }
    }
}
