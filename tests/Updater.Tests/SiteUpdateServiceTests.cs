using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using FendeVan.Desktop.Updater.Engines.UpdateService.Requests;
using FendeVan.Desktop.Updater.Providers.Update;
using Xunit;

namespace Updater.Tests
{
    public class SiteUpdateServiceTests
    {
        /// <summary>
        /// The updater's own client asks the site (056 under the stubs/xsp4 host, on the SQL Server
        /// stand-in) for the update plan: the site's service answers it in the form the client reads
        /// (the client turns any failure into null).
        /// </summary>
        [Fact]
        public void Update_plan_is_read_from_the_site_by_the_updater_client()
        {
            var racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "FendeVan.slnx")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            var site = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(racine, "stubs", "xsp4", "bin", "Debug", "xsp4.exe")}\" --address 127.0.0.1 --port 8097 --nonstop")
            {
                WorkingDirectory = Path.Combine(racine, "056_FendeVanClientsQuanedorWeb"),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            try
            {
                var adresse = new Uri("http://127.0.0.1:8097/");
                // The site's start (kernel, migrations) runs on its first request.
                using (var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) })
                {
                    for (var essai = 0; ; essai++)
                    {
                        try
                        {
                            http.GetAsync(new Uri(adresse, "api/softversion")).Result.EnsureSuccessStatusCode();
                            break;
                        }
                        catch (AggregateException) when (essai < 60)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                var plan = new UpdateServiceClient(adresse).GetUpdatePlan(new GetUpdatePlanRequest { ApplicationTag = "Illustration", Version = "999.0.0" });

                Assert.NotNull(plan);
                Assert.Empty(plan.Updates);
            }
            finally
            {
                site.Kill();
            }
        }
    }
}
