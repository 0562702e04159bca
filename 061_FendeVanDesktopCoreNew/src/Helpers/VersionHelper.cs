/*
 * Reports file versions and creation months of loaded assemblies, and the configured SoftVersion;
 * GetCompatibilityVersion cuts the configured version, or the executing assembly's file version
 * when that setting is absent, down to its first two parts.
 */
using FendeVan.Core.Infrastructure.Helpers;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public class VersionHelper : IVersionHelper
    {
        #region assemblies
        public string GetAssemblyVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var fv = FileVersionInfo.GetVersionInfo(assembly.Location);
            // This is the file version from the file's version resource, read through its location
            // on disk.
            return fv.FileVersion;

        }
        public string GetAssemblyDate()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The date is the file's creation time formatted as month name and year in the current
            // UI culture, so it reflects when the file was created on disk.
            return File.GetCreationTime(assembly.Location)
                                   .ToString("MMMM yyyy", CultureInfo.CurrentUICulture);
        }


        public string GetExecutingAssemblyVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var fv = FileVersionInfo.GetVersionInfo(assembly.Location);
            return fv.FileVersion;
        }

        public string GetAssemblyVersion(string ns)
        {
            // ns must be the simple name of exactly one assembly already loaded in the current
            // domain; SingleOrDefault throws when several match.
            var assembly = AppDomain.CurrentDomain
                .GetAssemblies()
                .SingleOrDefault(a => a.GetName().Name == ns);
            var fv = FileVersionInfo.GetVersionInfo(assembly.Location);
            return fv.FileVersion;
        }

        public string GetExecutingAssemblyDate()
        {
            var assembly = Assembly.GetExecutingAssembly();
            return File.GetCreationTime(assembly.Location)
                                   .ToString("MMMM yyyy", CultureInfo.CurrentUICulture);
        }

        public string GetAssemblyDate(string ns)
        {
            var assembly = AppDomain.CurrentDomain
              .GetAssemblies()
              .SingleOrDefault(a => a.GetName().Name == ns);

            return File.GetCreationTime(assembly.Location)
                       .ToString("MMMM yyyy", CultureInfo.CurrentUICulture);
        }
        #endregion

        #region App.Config versions
        public string GetSoftVersion()
        {
            return ConfigurationManager.AppSettings["SoftVersion"];
        }

        public string GetCompatibilityVersion()
        {
            // The ?? falls back to the file version only when the SoftVersion setting is absent.
            return GetMajorMinor(this.GetSoftVersion() ?? GetAssemblyVersion());
        }
        #endregion

        #region Utility methods
        private string GetMajorMinor(string version)
        {
            //Get the major/minor of the desktop.
            //Example "1.2" for version 1.2.2.4
            var versionDecomposee = version.Split('.');
            // The version needs at least two dot-separated parts; "3.10.0" gives "3.10".
            return string.Join(".", versionDecomposee[0], versionDecomposee[1]);
        } 
        #endregion
    }
}
