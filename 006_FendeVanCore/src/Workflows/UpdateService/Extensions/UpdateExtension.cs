/*
 * Converts between an update's three numeric version fields and a dotted version string, and sorts
 * update queries by version number. The Update overload joins the numbers, so 2, 0 and 11 become
 * "2.0.11".
 */
using FendeVan.Core.Models;
using System;
using System.Linq;

namespace FendeVan.Core.Workflows.UpdateService.Extensions
{
    public static class UpdateExtension
    {
        public static string GetVersion(this Update update) =>
            string.Join(".", update.MajorVersion.ToString(),
                        update.MinorVersion.ToString(),
                        update.PatchVersion.ToString());

        /// <summary>
        /// The result is an anonymous object, so callers can reach its fields only through
        /// reflection or dynamic. "1.2.3" gives 1, 2 and 3, and a fourth part is ignored. Fewer
        /// than three parts throws IndexOutOfRangeException, and a non-numeric part throws
        /// FormatException.
        /// </summary>
        public static object GetVersion(this string version)
        {
            var versionSplit = version.Split('.');
            return new
            {
                MajorVersion = int.Parse(versionSplit[0]),
                MinorVersion = int.Parse(versionSplit[1]),
                PatchVersion = int.Parse(versionSplit[2])
            };
        }

        /// <summary>
        /// Sorts numerically field by field, so 1.10.0 comes after 1.9.0, which a string sort would
        /// reverse.
        /// </summary>
        public static IQueryable<Update> OrderByVersion(this IQueryable<Update> updates) =>
            updates.OrderBy(u => u.MajorVersion).ThenBy(u => u.MinorVersion).ThenBy(u => u.PatchVersion);

        public static IQueryable<Update> OrderByVersionDescending(this IQueryable<Update> updates) =>
            updates.OrderByDescending(u => u.MajorVersion).ThenByDescending(u => u.MinorVersion).ThenByDescending(u => u.PatchVersion);
    }
}
