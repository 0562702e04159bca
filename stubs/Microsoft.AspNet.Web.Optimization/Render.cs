// Stand-in for Microsoft.AspNet.Web.Optimization (System.Web.Optimization): the Scripts and Styles helpers that
// a layout renders 056's bundles with (@Scripts.Render("~/bundles/jquery"), @Styles.Render("~/Content/css")).
using System.Linq;
using System.Text;

namespace System.Web.Optimization
{
    /// <summary>Renders script bundles as one &lt;script&gt; tag per included file.</summary>
    public static class Scripts
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render(paths, "<script src=\"{0}\"></script>");
        }
    }

    /// <summary>Renders style bundles as one &lt;link&gt; tag per included file.</summary>
    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            return Tags.Render(paths, "<link href=\"{0}\" rel=\"stylesheet\"/>");
        }
    }

    internal static class Tags
    {
        /// <summary>
        /// A path that names a bundle gives the files that bundle includes; any other path is
        /// taken as one file.
        /// </summary>
        internal static IHtmlString Render(string[] paths, string format)
        {
            var html = new StringBuilder();
            foreach (var path in paths)
            {
                var bundle = BundleTable.Bundles.GetBundleFor(path);
                var files = bundle != null ? bundle.EnumerateFiles() : new[] { path };
                foreach (var file in files)
                {
                    var url = file.StartsWith("~") ? CssRewriteUrlTransform.ToAbsolute(file) : file;
                    html.AppendFormat(format, HttpUtility.HtmlAttributeEncode(url)).Append("\r\n");
                }
            }
            return new HtmlString(html.ToString());
        }
    }
}
