using FendeVan.Shared.Workflows.CurrentInformation.Common;

namespace FendeVan.Shared.Tools.Resources
{
    /// <summary>
    /// Gives the resource managers that apply in a context.
    /// </summary>
    public interface IResourceManagerProvider
    {
        ResourceManagerCollection GetResourceManagers(IContextInformation context);
    }

    /// <summary>
    /// Gives the resource managers that apply in a context of a given kind.
    /// </summary>
    public interface IResourceManagerProvider<in TContext> where TContext : IContextInformation
    {
        ResourceManagerCollection GetResourceManagers(TContext context);
    }
}
