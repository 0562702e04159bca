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
            HttpContext.Current = null;
            // A test that made a request before leaves Mono reading the configuration as a web
            // application's (here without a host): the process's own configuration is put back.
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            NinjectWebCommon.GetKernel();
            // The statistics' queries read their connection string once, while it can be read.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendeVan.Clients.Quanedor.Web.DataAccess.RequeteStatistiques).TypeHandle);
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
