/*
 * Integration test that seeds two guest agents, each with a business card, in the FendeVan SQL
 * database. It then starts the scheduler with the application kernel and polls the database until
 * the scheduled job has removed the expired guest's card. The scheduler is stopped in a finally
 * block even if polling throws. The final asserts check both that the old card is gone and that
 * the recent one survived.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Web;
using FendeVan.Clients.Quanedor.Web.App_Start;
using Xunit;

namespace WebWorkflow.Tests
{
    public class JobsTests
    {
        /// <summary>
        /// The scheduler as the site's start sets it up (QuartzConfig, here with the business cards'
        /// job every second, App.config) runs the job through the kernel: the card of a guest created
        /// before the time to live (60 minutes) goes, that of a guest created now stays.
        /// </summary>
        [Fact]
        public void Scheduled_job_deletes_the_cards_of_guests_older_than_the_time_to_live()
        {
            Web.Tests.SiteCatalog.Make();
            // HttpContext.Current is cleared before the scheduler starts, so the job runs with no
            // request context present.
            HttpContext.Current = null;
            using (var connexion = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                connexion.Open();
                // The second INSERT links each card to its agent by selecting the new agent row by
                // Code. It also copies that code into LastName, which is the column the count
                // query below filters on.
                var insertion = new SqlCommand(
                    "INSERT INTO dbo.tblAgent (Code, FirstName, LastName, IsGuest, UserGroup, CreatedDate, ModifiedDate, Discriminator) VALUES (@code, 'Invité', 'Invité', 1, 'A', @cree, @cree, 'IPAAgentEx'); " +
                    "INSERT INTO dbo.tblBusinessCard (AgentId, FirstName, LastName, DefaultCard, Discriminator) SELECT AgentId, 'Invité', @code, 1, 'IPABusinessCardEx' FROM dbo.tblAgent WHERE Code = @code;", connexion);
                insertion.Parameters.AddWithValue("@code", "INVITE-ANCIEN");
                // This guest was created 90 minutes ago, which is 30 minutes past the 60-minute
                // time to live, so its card must be deleted.
                insertion.Parameters.AddWithValue("@cree", DateTime.UtcNow.AddMinutes(-90));
                insertion.ExecuteNonQuery();
                // The same command is reused with new values for the second guest, created now and
                // so well inside the time to live.
                insertion.Parameters["@code"].Value = "INVITE-RECENT";
                insertion.Parameters["@cree"].Value = DateTime.UtcNow;
                insertion.ExecuteNonQuery();

                var cartes = new SqlCommand("SELECT COUNT(*) FROM dbo.tblBusinessCard WHERE LastName = @code", connexion);
                cartes.Parameters.AddWithValue("@code", "INVITE-ANCIEN");
                QuartzConfig.Start(NinjectWebCommon.GetKernel());
                try
                {
                    var chrono = Stopwatch.StartNew();
                    // Polls every 500 ms while the old card is still counted, and gives up after
                    // 30 seconds. Leaving the loop does not mean success; the asserts below
                    // decide.
                    while ((int)cartes.ExecuteScalar() == 1 && chrono.Elapsed < TimeSpan.FromSeconds(30))
                    {
                        Thread.Sleep(500);
                    }
                }
                finally
                {
                    QuartzConfig.Stop();
                }
                // The count is checked again after the scheduler has stopped, so a timeout fails
                // here instead of passing silently.
                Assert.Equal(0, (int)cartes.ExecuteScalar());
                cartes.Parameters["@code"].Value = "INVITE-RECENT";
                Assert.Equal(1, (int)cartes.ExecuteScalar());
            }
        }
    }
}
