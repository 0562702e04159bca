// Stand-in for Microsoft.AspNet.Web.Optimization (System.Web.Optimization): IItemTransform and
// CssRewriteUrlTransform, which 056's BundleConfig includes its CSS files with.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Web.Optimization
{
    /// <summary>Changes the content of one included file when its bundle is built.</summary>
    public interface IItemTransform
    {
        string Process(string includedVirtualPath, string input);
    }

    /// <summary>
    /// Rewrites the relative url(...) references of a CSS file into absolute virtual paths, so that
    /// images and fonts still resolve once the file is served from the bundle's path.
    /// </summary>
    public class CssRewriteUrlTransform : IItemTransform
    {
        private static readonly Regex Url = new Regex(@"url\(\s*(['""]?)([^'""\)]+)\1\s*\)", RegexOptions.IgnoreCase);

        public string Process(string includedVirtualPath, string input)
        {
            var directory = includedVirtualPath.Substring(0, includedVirtualPath.LastIndexOf('/') + 1);
            return Url.Replace(input, match =>
            {
                var url = match.Groups[2].Value.Trim();
                if (url.StartsWith("/") || url.StartsWith("#") || url.Contains(":")) return match.Value;
                var quote = match.Groups[1].Value;
                return "url(" + quote + ToAbsolute(directory + url) + quote + ")";
            });
        }

        /// <summary>"~/a/b/../c.png?x" gives "/app/a/c.png?x": ".." and "." folded, the application's path in front.</summary>
        internal static string ToAbsolute(string virtualPath)
        {
            var end = virtualPath.IndexOfAny(new[] { '?', '#' });
            var path = end < 0 ? virtualPath : virtualPath.Substring(0, end);
            var suffix = end < 0 ? string.Empty : virtualPath.Substring(end);

            var segments = new List<string>();
            foreach (var segment in path.TrimStart('~').Split('/'))
            {
                if (segment.Length == 0 || segment == ".") continue;
                if (segment == "..")
                {
                    if (segments.Count > 0) segments.RemoveAt(segments.Count - 1);
                    continue;
                }
                segments.Add(segment);
            }
            var applicationPath = (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/');
            return applicationPath + "/" + string.Join("/", segments) + suffix;
        }
    }
}
