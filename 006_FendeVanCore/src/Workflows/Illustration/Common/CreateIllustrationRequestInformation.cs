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
        public string CalcRequestKey { get; set; }
    }
}
