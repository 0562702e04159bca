using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Web.Models;
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Web;
namespace FendeVan.Clients.Quanedor.Web.Infrastructure.AutoMapper
{
    public static class AutoMapperHelper
    {
        /// <summary>
        /// Tente de parser une chaine de caractere avec le format Properties.Settings.Culture_ShortDatePattern de maniere sure.
        /// </summary>
        /// <returns>une nouvelle date correspondant a l'input ou null</returns>
        public static DateTime? TryParseDate(string inputString)
        {
            DateTime dater;
            // Null, empty or badly formatted input gives null instead of throwing.
            return DateTime.TryParseExact(inputString, Properties.Settings.Culture_ShortDatePattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out dater)
                        ? (DateTime?)dater
                        : null;
        }      
    }
}
