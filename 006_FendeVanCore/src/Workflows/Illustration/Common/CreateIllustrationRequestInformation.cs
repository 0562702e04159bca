namespace FendeVan.Core.Workflows.Illustration.Common
{
    /// <summary>
    /// Inputs for building an illustration request document for a policy.
    /// </summary>
    public class CreateIllustrationRequestInformation
    {
        public int PolicyId { get; set; }
        public int? IllustrationStopYears { get; set; }
        public bool GenerateMultipleScenarios { get; set; }
        /// <summary>
        /// The key the request is stored under (its document key, which is required): the
        /// illustration's request unless the caller names another (the quick compare report's).
        /// </summary>
        public string CalcRequestKey { get; set; } = "IllustrationRequest";
    }
}
