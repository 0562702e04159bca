using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>The Products tab as a browser has it (SiteXsp).</summary>
    public class ProduitPageTests
    {
        /// <summary>
        /// On a disability illustration, the Products tab links to the professional information
        /// dialog, whose form carries what RenseignementProfessionnel/Sauvegarder reads: the
        /// carpenter chosen there, the tab's summary shows the disability premium of class 2A
        /// (840 a year, 73.50 a month).
        /// </summary>
        [Fact]
        public void Professional_information_dialog_saves_a_profession_that_prices_the_disability()
        {
            using (var site = new SiteXsp(8095))
            {
                var clients = site.Connecter("fr/Initialisation/InitContexte?plateforme=1037400004&famille=1037443000", "REP0001");
                var policyId = Regex.Match(clients.RequestMessage.RequestUri.AbsolutePath, @"/fr/Clients/(\d+)").Groups[1].Value;
                Assert.NotEmpty(policyId);

                var produit = site.Http.GetStringAsync(new Uri(site.Adresse, $"fr/Produit/{policyId}")).Result;
                var lien = Regex.Match(produit, "href=\"([^\"]*AfficherRenseignementsProfessionnels[^\"]*)\"");
                Assert.True(lien.Success, "The Products tab links to the professional information dialog.");
                var dialogue = site.Http.GetStringAsync(new Uri(site.Adresse, WebUtility.HtmlDecode(lien.Groups[1].Value))).Result;
                var charpentier = Regex.Match(dialogue, "<input type=\"radio\" name=\"professionId\" value=\"(\\d+)\"[^>]*/>\\s*Charpentier");
                Assert.True(charpentier.Success, "The dialog offers the carpenter among the professions.");
                site.Envoyer(SiteXsp.Action(dialogue), SiteXsp.Formulaire(dialogue, ("professionId", charpentier.Groups[1].Value)));

                var sommaire = site.Http.GetStringAsync(new Uri(site.Adresse, $"fr/Produit/{policyId}")).Result;
                Assert.Contains("73,50", sommaire);
                Assert.Contains("840", sommaire);
            }
        }
    }
}
