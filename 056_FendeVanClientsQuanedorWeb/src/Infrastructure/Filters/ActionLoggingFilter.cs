using System.Linq;
using System.Web.Mvc;
using Common.Logging;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Writes the start and the end of each action to the debug log; the parameters are left out
    /// for actions marked with SkipLoggingFilter.
    /// </summary>
    public class ActionLoggingFilter : IActionFilter
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(ActionLoggingFilter));

        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var action = filterContext.ActionDescriptor;
            if (action.GetCustomAttributes(typeof(SkipLoggingFilter), true).Any())
            {
                _log.Debug($"Début {action.ControllerDescriptor.ControllerName}/{action.ActionName}");
            }
            else
            {
                _log.Debug($"Début {action.ControllerDescriptor.ControllerName}/{action.ActionName} - Paramètres: {string.Join(", ", filterContext.ActionParameters.Select(p => p.Key + "=" + p.Value))}");
            }
        }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var action = filterContext.ActionDescriptor;
            _log.Debug($"Fin {action.ControllerDescriptor.ControllerName}/{action.ActionName}");
        }
    }
}
