/*
 * Logs each unhandled action exception that no earlier filter handled, answers AJAX calls with a
 * JSON failure and status 500, and leaves other requests to HandleErrorAttribute's error page.
 */
using System.Web.Mvc;
using Common.Logging;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Logs an unhandled exception of an action; an AJAX call gets a JSON error instead of the error
    /// page.
    /// </summary>
    public class IPAHandleErrorAttribute : HandleErrorAttribute
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(IPAHandleErrorAttribute));

        public override void OnException(ExceptionContext filterContext)
        {
            // An exception already handled elsewhere is neither logged nor answered again.
            if (filterContext.ExceptionHandled)
            {
                return;
            }

            _log.Error(filterContext.Exception.Message, filterContext.Exception);

            if (filterContext.HttpContext.Request.IsAjaxRequest())
            {
                // AllowGet lets the JSON error answer a GET AJAX call too, which MVC otherwise
                // refuses.
                filterContext.Result = new JsonResult
                {
                    Data = new { success = false, message = filterContext.Exception.Message },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
                filterContext.ExceptionHandled = true;
                // Clearing drops partial output; TrySkipIisCustomErrors stops IIS replacing the
                // 500 body with its own page.
                filterContext.HttpContext.Response.Clear();
                filterContext.HttpContext.Response.StatusCode = 500;
                filterContext.HttpContext.Response.TrySkipIisCustomErrors = true;
                return;
            }

            base.OnException(filterContext);
        }
    }
}
