using System.Web;
using System.Web.Optimization;

namespace FendeVan.Clients.Quanedor.Web
{
    /// <summary>
    /// CssRewriteUrlTransform for a site under a virtual directory: the style sheet's path is made
    /// absolute (application path included) before its relative urls are rewritten.
    /// </summary>
    public class CssRewriteUrlTransformFixed : IItemTransform
    {
        public string Process(string includedVirtualPath, string input)
        {
            return new CssRewriteUrlTransform().Process("~" + VirtualPathUtility.ToAbsolute(includedVirtualPath), input);
        }
    }
}
