namespace FendeVan.Core.Workflows.Tools.Common
{
    /// <summary>
    /// Why a calc tool request ended as it did.
    /// </summary>
    public enum StatusDetails
    {
        Success,
        PolicyProductNotExisit,
        ProcessIllustrationFails,
        SaveResultToDbFails,
        SaveDatabasePolicyCodeError
    }
}
