using System;
using System.Configuration;
using System.Data.Entity;
using System.Reflection;
using System.Web;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Configuration;
using FendeVan.Clients.Quanedor.Web.App_Start;

namespace Web.Tests
{
    /// <summary>
    /// The tests' catalog as the site's start makes it (MvcApplication: the kernel, then the
    /// migrations), made anew once a run, by the first test that reads the database.
    /// </summary>
    internal static class SiteCatalog
    {
        private static readonly Lazy<bool> Made = new Lazy<bool>(() =>
        {
            NinjectWebCommon.GetKernel();
            // The statistics' queries read their connection string once, while it can be read.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
            Database.Delete(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString);
            MigrationsConfiguration.Start();
            return true;
        });

        /// <summary>
        /// Makes the catalog once, outside a request; the test classes run in an order of their own,
        /// so each call also puts back the process's configuration, which a test that made a
        /// request before leaves Mono reading as a web application's (here without a host).
        /// </summary>
        public static void Make()
        {
            HttpContext.Current = null;
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            _ = Made.Value;
        }
    }
}
