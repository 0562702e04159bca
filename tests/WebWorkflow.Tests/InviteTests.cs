using System;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>The guest as a browser has it (SiteXsp).</summary>
    public class InviteTests
    {
        /// <summary>
        /// The guest sign-in (/fr/Login, LoginController.AccesInvite) gives the guest agent it creates
        /// its business card: the home page does not prompt the guest for one, and "Nouveau" lands on
        /// a new illustration's clients tab, priced (the sample term LT10 100,000: 760 a year, 66.50 a
        /// month), where the guest's card was read.
        /// </summary>
        [Fact]
        public void Guest_sign_in_gives_the_guest_its_card_then_a_new_illustration()
        {
            using (var site = new SiteXsp(8098))
            {
                var accueil = site.Http.GetStringAsync(new Uri(site.Adresse, "fr/Login")).Result;
                Assert.Contains("/fr/Login/Connexion", accueil);
                Assert.DoesNotContain("premiere-connexion", accueil);

                var clients = site.Http.GetAsync(new Uri(site.Adresse, "fr/Illustration/NouvelleIllustration")).Result;
                Assert.Matches(@"^/fr/Clients/\d+$", clients.EnsureSuccessStatusCode().RequestMessage.RequestUri.AbsolutePath);
                var page = clients.Content.ReadAsStringAsync().Result;
                Assert.Contains("66,50", page);
                Assert.Contains("760", page);
            }
        }
    }
}
