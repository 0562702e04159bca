using System;
using System.Configuration;
using System.Data.Entity;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Configuration;
using FendeVan.Clients.Quanedor.Web.App_Start;

namespace Web.Tests
{
    /// <summary>
    /// The tests' catalog as the site's start makes it (MvcApplication: the kernel, then the
    /// migrations), made anew once a run, by the first test that reads the database: before any
    /// test makes a request, after which Mono reads no named connection string.
    /// </summary>
    internal static class SiteCatalog
    {
        private static readonly Lazy<bool> Made = new Lazy<bool>(() =>
        {
            HttpContext.Current = null;
            NinjectWebCommon.GetKernel();
            Database.Delete(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString);
            MigrationsConfiguration.Start();
            return true;
        });

        public static void Make()
        {
            _ = Made.Value;
        }
    }
}
