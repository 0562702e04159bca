// Stand-in for Microsoft.AspNet.Web.Optimization (System.Web.Optimization): Bundle, ScriptBundle and StyleBundle,
// as 056's BundleConfig builds them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;

namespace System.Web.Optimization
{
    /// <summary>A set of files served under one virtual path, each included file with its transforms.</summary>
    public class Bundle
    {
        private readonly List<KeyValuePair<string, IItemTransform[]>> _items = new List<KeyValuePair<string, IItemTransform[]>>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        /// <summary>The bundle's virtual path, e.g. "~/bundles/jquery".</summary>
        public string Path { get; private set; }

        /// <summary>Adds files (virtual paths, "*" allowed in the file name) in the given order.</summary>
        public Bundle Include(params string[] virtualPaths)
        {
            foreach (var virtualPath in virtualPaths)
            {
                _items.Add(new KeyValuePair<string, IItemTransform[]>(virtualPath, new IItemTransform[0]));
            }
            return this;
        }

        /// <summary>Adds one file with the transforms its content goes through when the bundle is built.</summary>
        public Bundle Include(string virtualPath, params IItemTransform[] transforms)
        {
            _items.Add(new KeyValuePair<string, IItemTransform[]>(virtualPath, transforms));
            return this;
        }

        /// <summary>
        /// The virtual paths of the files the bundle includes, in order, once each: wildcards are
        /// resolved against the application's folder and files that are not there are left out.
        /// </summary>
        internal IEnumerable<string> EnumerateFiles()
        {
            return _items.SelectMany(item => Resolve(item.Key)).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> Resolve(string virtualPath)
        {
            var virtualDirectory = virtualPath.Substring(0, virtualPath.LastIndexOf('/') + 1);
            var fileName = virtualPath.Substring(virtualDirectory.Length);
            var directory = MapPath(virtualDirectory);
            if (!fileName.Contains("*"))
            {
                return File.Exists(IO.Path.Combine(directory, fileName)) ? new[] { virtualPath } : new string[0];
            }

            if (!Directory.Exists(directory)) return new string[0];
            return Directory.GetFiles(directory, fileName)
                .Select(IO.Path.GetFileName)
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                .Select(name => virtualDirectory + name)
                .ToList();
        }

        /// <summary>The physical path of an application-relative path ("~/..."), hosted or not.</summary>
        internal static string MapPath(string virtualPath)
        {
            if (HostingEnvironment.IsHosted) return HostingEnvironment.MapPath(virtualPath);
            return IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, virtualPath.TrimStart('~', '/').Replace('/', IO.Path.DirectorySeparatorChar));
        }
    }

    /// <summary>A bundle of JavaScript files.</summary>
    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    /// <summary>A bundle of CSS files.</summary>
    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath)
        {
        }
    }
}
