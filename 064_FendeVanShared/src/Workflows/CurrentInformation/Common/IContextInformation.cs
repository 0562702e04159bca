namespace FendeVan.Shared.Workflows.CurrentInformation.Common
{
    /// <summary>
    /// Names a context, e.g. "ProductCode_106_Test".
    /// </summary>
    public interface IContextInformation
    {
        string Name { get; }
    }
}
