/*
 * Resolves label text for a key. It prefers an IResourceTool from the MVC dependency resolver and
 * falls back to the Labels resources in the current UI culture when none is registered. With the
 * tool, a label scoped to the request's "ProductCode" item is tried before the unscoped one.
 */
using FendeVan.Core.Tools.Interfaces;
using System;
using System.Web;
using System.Web.Mvc;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public static class ResourceHelper
    {
        public static String GetLabel(this String resourceKey)
        {
            IResourceTool resourceTool = DependencyResolver.Current.GetService<IResourceTool>();

            if (resourceTool == null)
            {
                return Properties.Labels.ResourceManager.GetString(resourceKey, LocalizationHelper.GetCurrentCulture());
            }
            else
            {
                string productCode = HttpContext.Current.Items["ProductCode"]?.ToString();
                // If neither lookup finds text, GetLabel returns the key itself, whereas the resx
                // branch above can return null.
                string label = resourceTool.GetString(resourceKey, productCode) ?? resourceTool.GetString(resourceKey);

                return label ?? resourceKey;
            }
        }
        public static String GetLabelById(String resourceKey, int id)
        {
            // The id is joined with an underscore: ("statut", 3) looks up "statut_3".
            resourceKey = String.Format("{0}_{1}", resourceKey, id);
            return GetLabel(resourceKey);
        }

        public static String GetLabelOrNull(String resourceKey)
        {
            IResourceTool resourceTool = DependencyResolver.Current.GetService<IResourceTool>();

            if (resourceTool == null)
            {
                return Properties.Labels.ResourceManager.GetString(resourceKey, LocalizationHelper.GetCurrentCulture());
            }
            else
            {
                string productCode = HttpContext.Current.Items["ProductCode"]?.ToString();
                string label = resourceTool.GetString(resourceKey, productCode) ?? resourceTool.GetString(resourceKey);

                // Unlike GetLabel, a label missing from both lookups stays null.
                return label;
            }
        }
    }
}
