namespace FendeVan.Core.Workflows.Tools.Common
{
    /// <summary>
    /// Side of a comparison a calc tool request stands for.
    /// </summary>
    public enum CompareCode
    {
        Source,
        Target
    }
}
