using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace WebWorkflow.Tests
{
    public class DepotPageTests
    {
        /// <summary>
        /// The specified deposits of a universal life illustration as REP0001 enters them in the site
        /// (056 under the stubs/xsp4 host, signed in through stubs/IdentityProvider): the inputs the
        /// dialog renders (listeMontantDuree[i].Duree/Montant), one amount changed, are what
        /// EnregistrerDepotSpecifique saves, and the dialog shows them again.
        /// </summary>
        [Fact]
        public void Specified_deposits_are_saved_from_the_inputs_of_their_dialog()
        {
            var racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "FendeVan.slnx")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            Process.Start(new ProcessStartInfo("bash", "stubs/IdentityProvider/start.sh") { WorkingDirectory = racine, UseShellExecute = false }).WaitForExit();
            var dossierSite = Path.Combine(racine, "056_FendeVanClientsQuanedorWeb");
            var site = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(racine, "stubs", "xsp4", "bin", "Debug", "xsp4.exe")}\" --address 127.0.0.1 --port 8096 --nonstop")
            {
                WorkingDirectory = dossierSite,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            try
            {
                var adresse = new Uri("http://127.0.0.1:8096/");
                using (var http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = adresse, Timeout = TimeSpan.FromMinutes(5) })
                {
                    // The site's start (kernel, migrations) runs on its first request; then its
                    // catalog gets the sample representatives.
                    for (var essai = 0; ; essai++)
                    {
                        try
                        {
                            http.GetAsync("fr/Accueil").Result.EnsureSuccessStatusCode();
                            break;
                        }
                        catch (AggregateException) when (essai < 60)
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    var catalogue = (string)XDocument.Load(Path.Combine(dossierSite, "Web.config")).Descendants("connectionStrings").Elements("add")
                        .Single(a => (string)a.Attribute("name") == "FendeVan").Attribute("connectionString");
                    using (var sql = new SqlConnection(catalogue))
                    {
                        sql.Open();
                        new SqlCommand(File.ReadAllText(Path.Combine("App_Data", "Representants.sql")), sql).ExecuteNonQuery();
                    }

                    // A new illustration of the platform sends REP0001 to the identity provider and back.
                    var connexion = http.GetAsync("fr/Initialisation/InitContexte?plateforme=1037400002&famille=2").Result;
                    var page = connexion.Content.ReadAsStringAsync().Result;
                    var jeton = Envoyer(http, new Uri(connexion.RequestMessage.RequestUri, Action(page)), Champs(page, ("utilisateur", "REP0001")));
                    var clients = http.PostAsync("/", new FormUrlEncodedContent(Champs(jeton))).Result;
                    var policyId = Regex.Match(clients.RequestMessage.RequestUri.AbsolutePath, @"/fr/Clients/(\d+)").Groups[1].Value;
                    Assert.NotEqual("", policyId);

                    // The deposit's fields as the tab posts them (Microtransactions.js): 100 a month for 3 years.
                    foreach (var (champ, valeur) in new[] { ("ModeDepot", "5"), ("Montant", "100"), ("Periode", "3") })
                    {
                        Envoyer(http, new Uri(adresse, $"fr/Depot/{policyId}/DepotFieldChange"), new List<KeyValuePair<string, string>>
                        {
                            new KeyValuePair<string, string>("PolicyId", policyId), new KeyValuePair<string, string>("EntityId", policyId),
                            new KeyValuePair<string, string>("FieldName", champ), new KeyValuePair<string, string>("FieldValue", valeur)
                        });
                    }

                    var dialogue = http.GetAsync($"fr/Depot/{policyId}/AfficherModaleDepotSpecifique").Result.Content.ReadAsStringAsync().Result;
                    var champs = Champs(dialogue, ("listeMontantDuree[1].Montant", "250"));
                    Assert.Equal(new[] { "1", "2", "3" }, champs.Where(c => c.Key.EndsWith(".Duree")).Select(c => c.Value).ToArray());
                    Assert.Contains("\"Resultat\":true", Envoyer(http, new Uri(adresse, Action(dialogue)), champs));

                    var montants = Champs(http.GetAsync($"fr/Depot/{policyId}/AfficherModaleDepotSpecifique").Result.Content.ReadAsStringAsync().Result)
                        .Where(c => c.Key.EndsWith(".Montant")).Select(c => decimal.Parse(c.Value, new System.Globalization.CultureInfo("fr-CA"))).ToArray();
                    Assert.Equal(new[] { 100m, 250m, 100m }, montants);
                }
            }
            finally
            {
                site.Kill();
            }
        }

        /// <summary>The action of a page's first form.</summary>
        private static string Action(string html) => WebUtility.HtmlDecode(Regex.Match(html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>A page's inputs, by name and value (HTML decoded), some of them replaced or added.</summary>
        private static List<KeyValuePair<string, string>> Champs(string html, params (string nom, string valeur)[] changes)
        {
            var champs = Regex.Matches(html, "<input[^>]* name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new KeyValuePair<string, string>(WebUtility.HtmlDecode(m.Groups[1].Value), WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
            foreach (var (nom, valeur) in changes)
            {
                champs.RemoveAll(c => c.Key == nom);
                champs.Add(new KeyValuePair<string, string>(nom, valeur));
            }
            return champs;
        }

        /// <summary>Posts the fields as the page's script does (an AJAX form) and gives the answer.</summary>
        private static string Envoyer(HttpClient http, Uri action, IEnumerable<KeyValuePair<string, string>> champs)
        {
            var requete = new HttpRequestMessage(HttpMethod.Post, action) { Content = new FormUrlEncodedContent(champs) };
            requete.Headers.Add("X-Requested-With", "XMLHttpRequest");
            var reponse = http.SendAsync(requete).Result;
            Assert.Equal(HttpStatusCode.OK, reponse.StatusCode);
            return reponse.Content.ReadAsStringAsync().Result;
        }
    }
}
