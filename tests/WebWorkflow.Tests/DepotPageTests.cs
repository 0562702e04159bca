using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WebWorkflow.Tests
{
    public class DepotPageTests
    {
        /// <summary>
        /// The specified deposits of a universal life illustration as REP0001 enters them in the site
        /// (SiteXsp): the inputs the dialog renders (listeMontantDuree[i].Duree/Montant), one amount
        /// changed, are what EnregistrerDepotSpecifique saves, and the dialog shows them again.
        /// </summary>
        [Fact]
        public void Specified_deposits_are_saved_from_the_inputs_of_their_dialog()
        {
            using (var site = new SiteXsp(8096))
            {
                var clients = site.Connecter("fr/Initialisation/InitContexte?plateforme=1037400002&famille=2", "REP0001");
                var policyId = Regex.Match(clients.RequestMessage.RequestUri.AbsolutePath, @"/fr/Clients/(\d+)").Groups[1].Value;
                Assert.NotEqual("", policyId);

                // The deposit's fields as the tab posts them (Microtransactions.js): 100 a month for 3 years.
                foreach (var (champ, valeur) in new[] { ("ModeDepot", "5"), ("Montant", "100"), ("Periode", "3") })
                {
                    site.Envoyer($"fr/Depot/{policyId}/DepotFieldChange", new Dictionary<string, string>
                    {
                        { "PolicyId", policyId }, { "EntityId", policyId }, { "FieldName", champ }, { "FieldValue", valeur }
                    });
                }

                var dialogue = site.Http.GetStringAsync(new System.Uri(site.Adresse, $"fr/Depot/{policyId}/AfficherModaleDepotSpecifique")).Result;
                var champs = SiteXsp.Formulaire(dialogue, ("listeMontantDuree[1].Montant", "250"));
                Assert.Equal(new[] { "1", "2", "3" }, champs.Where(c => c.Key.EndsWith(".Duree")).Select(c => c.Value).ToArray());
                Assert.Contains("\"Resultat\":true", site.Envoyer(SiteXsp.Action(dialogue), champs));

                var montants = SiteXsp.Formulaire(site.Http.GetStringAsync(new System.Uri(site.Adresse, $"fr/Depot/{policyId}/AfficherModaleDepotSpecifique")).Result)
                    .Where(c => c.Key.EndsWith(".Montant")).Select(c => decimal.Parse(c.Value, new CultureInfo("fr-CA"))).ToArray();
                Assert.Equal(new[] { 100m, 250m, 100m }, montants);
            }
        }
    }
}
