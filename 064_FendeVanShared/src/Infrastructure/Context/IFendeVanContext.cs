using FendeVan.Shared.Workflows.CurrentInformation.Common;

namespace FendeVan.Shared.Infrastructure.Context
{
    /// <summary>
    /// The context the application runs in now; bindings named after it are preferred (see
    /// FendeVanKernel).
    /// </summary>
    public interface IFendeVanContext
    {
        IContextInformation CurrentContext { get; }
    }
}
