namespace FendeVan.Core.Workflows.Tools.Common
{
    /// <summary>
    /// Outcome of a calc tool request.
    /// </summary>
    public enum StatusCode
    {
        Success,
        Failure,
        Error
    }
}
