using System.Web.Mvc;
using Common.Logging;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Global exception filter bound through Ninject (WebModule): writes every unhandled exception of
    /// an action to the log and leaves the response to the other error filters.
    /// </summary>
    public class GlobalHandleErrorAttribute : IExceptionFilter
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(GlobalHandleErrorAttribute));

        public void OnException(ExceptionContext filterContext)
        {
            var routeData = filterContext.RouteData;
            _log.Error(string.Format("{0}/{1}: {2}", routeData.Values["controller"], routeData.Values["action"], filterContext.Exception.Message), filterContext.Exception);
        }
    }
}
