namespace FendeVan.Core.Models.Constants
{
    /// <summary>
    /// Codes of the agents the system itself acts as.
    /// </summary>
    public static class SystemUsers
    {
        /// <summary>
        /// The agent the calculation tool runs its cases as; a plain code chosen here, no
        /// file names its value.
        /// </summary>
        public const string CalcToolAgentCode = "CalcTool";
    }
}
