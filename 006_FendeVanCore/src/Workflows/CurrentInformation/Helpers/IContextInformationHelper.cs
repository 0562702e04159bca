using FendeVan.Shared.Workflows.CurrentInformation.Common;

namespace FendeVan.Core.Workflows.CurrentInformation.Helpers
{
    /// <summary>
    /// Supplies the context (portfolio, product) the current request works in.
    /// </summary>
    public interface IContextInformationHelper
    {
        IContextInformation GetCurrentContextInformation();
    }
}
