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
        /// The key the request is stored under (the document key is required): the illustration
        /// request unless the caller names another, as the reports, the proposal and the concepts
        /// ask for the request without naming one.
        /// </summary>
        public string CalcRequestKey { get; set; } = "IllustrationRequest";
    }
}
