/*
 * Version helpers for updates: they format an update's three version parts as a dotted string,
 * parse such a string back into its parts, and sort update queries by major, then minor, then
 * patch. The provider uses OrderByVersion to apply updates from oldest to newest.
 */
using FendeVan.Desktop.Updater.Models;
using System;
using System.Linq;

namespace FendeVan.Desktop.Updater.Workflows.Extensions
{
    /// <summary>
    /// Represents functions that extend the Update class.
    /// </summary>
    public static class UpdateExtension
    {
        /// <summary>
        /// Gets the update version.
        /// </summary>
        /// <param name="update">The update.</param>
        /// <returns></returns>
        public static string GetVersion(this Update update)
        {
            return string.Join(".", update.MajorVersion, update.MinorVersion, update.PatchVersion);
        }

        /// <summary>
        /// Parses a version string (Major.Minor.Patch) into an anonymous type containing 3 properties.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        public static object GetVersion(this string version)
        {
            var tokens = version.Split('.');

            return new
            {
                MajorVersion = int.Parse(tokens[0]),
                MinorVersion = int.Parse(tokens[1]),
                PatchVersion = int.Parse(tokens[2])
            };
        }

        /// <summary>
        /// Orders this IQueryable by version (Ascending)
        /// </summary>
        public static IQueryable<Update> OrderByVersion(this IQueryable<Update> updates)
        {
            // Minor is compared only between equal majors, and patch only between equal minors;
            // for example 2.0.0, 1.5.3 and 1.5.1 come out as 1.5.1, 1.5.3, 2.0.0.
            return updates.OrderBy(u => u.MajorVersion)
                          .ThenBy(u => u.MinorVersion)
                          .ThenBy(u => u.PatchVersion);
        }

        /// <summary>
        /// Orders the version descending.
        /// </summary>
        /// <param name="updates">The updates.</param>
        /// <returns></returns>
        public static IQueryable<Update> OrderByVersionDescending(this IQueryable<Update> updates)
        {
            return updates.OrderByDescending(u => u.MajorVersion)
                          .ThenByDescending(u => u.MinorVersion)
                          .ThenByDescending(u => u.PatchVersion);
        }
    }
}
