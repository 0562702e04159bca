// Stand-in for Microsoft.AspNet.Web.Optimization (System.Web.Optimization): BundleCollection and BundleTable,
// which 056's BundleConfig fills.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Web.Optimization
{
    /// <summary>The application's bundles, found again by their virtual path.</summary>
    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();

        /// <summary>Adds a bundle; one added under a path already there takes its place.</summary>
        public void Add(Bundle bundle)
        {
            _bundles.RemoveAll(b => string.Equals(b.Path, bundle.Path, StringComparison.OrdinalIgnoreCase));
            _bundles.Add(bundle);
        }

        /// <summary>The bundle registered under the virtual path, or null.</summary>
        public Bundle GetBundleFor(string virtualPath)
        {
            return _bundles.FirstOrDefault(b => string.Equals(b.Path, virtualPath, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<Bundle> GetEnumerator() => _bundles.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Holds the application's one bundle collection.</summary>
    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
