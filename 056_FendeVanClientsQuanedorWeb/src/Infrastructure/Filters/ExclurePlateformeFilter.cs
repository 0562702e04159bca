using System.Linq;
using System.Net;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Filters
{
    /// <summary>
    /// Refuses the controller's actions (404) when the platform of the request (the "ProductCode"
    /// item that SetCurrentUserInformationFilter sets) is one of the given codes.
    /// </summary>
    public class ExclurePlateformeFilter : ActionFilterAttribute
    {
        private readonly string[] _plateformesExclues;

        public ExclurePlateformeFilter(params string[] plateformesExclues)
        {
            _plateformesExclues = plateformesExclues;
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var plateforme = filterContext.HttpContext.Items["ProductCode"]?.ToString();

            if (plateforme != null && _plateformesExclues.Contains(plateforme))
            {
                filterContext.Result = new HttpStatusCodeResult(HttpStatusCode.NotFound);
            }
        }
    }
}
