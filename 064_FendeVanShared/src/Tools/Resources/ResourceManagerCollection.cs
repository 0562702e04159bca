using System.Collections.Generic;

namespace FendeVan.Shared.Tools.Resources
{
    /// <summary>
    /// The resource managers that apply in a context, most specific first.
    /// </summary>
    public class ResourceManagerCollection : List<IResourceManager>
    {
        public ResourceManagerCollection(IEnumerable<IResourceManager> resourceManagers) : base(resourceManagers)
        {
        }
    }
}
