using System;
using System.Web;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject;
using Ninject;

namespace FendeVan.Shared.Infrastructure.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The label of an enum value. Key is the enum type name and numeric value, lower-cased,
        /// e.g. "sexeabrg.1"; the label of the current product comes first, then the generic one,
        /// then the key itself (also when no IResourceTool is bound).
        /// </summary>
        public static string ToLocalizedString(this Enum enumValue)
        {
            string key = string.Format("{0}.{1}", enumValue.GetType().Name, Convert.ToInt32(enumValue)).ToLower();
            var resourceTool = FendeVanStaticKernel.Kernel?.TryGet<IResourceTool>();
            if (resourceTool == null)
            {
                return key;
            }

            string productCode = HttpContext.Current?.Items["ProductCode"]?.ToString();
            return resourceTool.GetString(key, productCode) ?? resourceTool.GetString(key) ?? key;
        }
    }
}
