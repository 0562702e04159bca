/*
 * Registers two global MVC filters, XframeOptionsFilter and then IPAHandleErrorAttribute, so both
 * apply to every controller action.
 */
using FendeVan.Clients.Quanedor.Web.Infrastructure.Filters;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new XframeOptionsFilter());
            filters.Add(new IPAHandleErrorAttribute());
        }
    }
}
