using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Lets only pages of the same site show the app's pages in a frame (header X-Frame-Options).
    /// </summary>
    public class XframeOptionsFilter : ActionFilterAttribute
    {
        public override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            filterContext.HttpContext.Response.AddHeader("X-Frame-Options", "SAMEORIGIN");
            base.OnResultExecuting(filterContext);
        }
    }
}
