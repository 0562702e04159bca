/*
 * Renders a partial view to a string outside a normal controller action. It builds a controller,
 * its context and fresh ViewData and TempData by hand. The short overload wraps the current
 * HttpContext and defers to the full one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public class ViewHelper
    {
        public static string RenderPartialView(String controllerName, String partialView, Object model, ViewDataDictionary additionalViewData = null)
        {
            HttpContextBase context = new HttpContextWrapper(HttpContext.Current);
            return RenderPartialView(controllerName, context, partialView, model, additionalViewData);
        }
        public static string RenderPartialView(String controllerName, HttpContextBase context, String partialView, Object model, ViewDataDictionary additionalViewData)
        {
            // The route data carries only a controller name; both the controller factory and the
            // view engine's search locations rely on it.
            var routedata = new RouteData();
            routedata.Values.Add("controller", controllerName);
            var controllerContext = new RequestContext(context, routedata);

            string controller = controllerContext.RouteData.GetRequiredString("controller");
            IControllerFactory factory = ControllerBuilder.Current.GetControllerFactory();
            // The named controller must exist, because the result is used without a null check.
            // With MVC's default factory, "PartialView" resolves to a class named
            // PartialViewController.
            ControllerBase baseController = factory.CreateController(controllerContext, controller) as ControllerBase;

            baseController.ControllerContext = new ControllerContext(context, routedata, baseController);
            
            ViewDataDictionary viewData = new ViewDataDictionary();
            TempDataDictionary tempData = new TempDataDictionary();
            viewData.Model = model;

            // Extra entries are copied after the model is set, and the model is not a keyed entry,
            // so they cannot replace it.
            if (additionalViewData != null && additionalViewData.Count > 0)
            {
                foreach (KeyValuePair<string, object> item in additionalViewData)
                {
                    viewData.Add(item);
                }
            }

            using (StringWriter stringWriter = new StringWriter())
            {
                // The partial must be found, because engine.View is rendered directly.
                ViewEngineResult engine = ViewEngines.Engines.FindPartialView(baseController.ControllerContext, partialView);
                ViewContext viewContext = new ViewContext(baseController.ControllerContext, engine.View, viewData, tempData, stringWriter);
                engine.View.Render(viewContext, stringWriter);
                return stringWriter.GetStringBuilder().ToString();
            }
        }
    }
}
