using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace WebWorkflow.Tests
{
    /// <summary>
    /// The Products tab as a browser has it: the site (056 under the stubs/xsp4 host, on the SQL
    /// Server stand-in), REP0001 signed in through the identity provider stand-in
    /// (stubs/IdentityProvider, started here when it is not up), its pages read as HTML and their
    /// forms posted as public/app/IPA.js posts them.
    /// </summary>
    public class ProduitPageTests
    {
        private static readonly Uri Site = new Uri("http://127.0.0.1:8096/");

        /// <summary>
        /// On a disability illustration, the Products tab links to the professional information
        /// dialog, whose form carries what RenseignementProfessionnel/Sauvegarder reads: the
        /// carpenter chosen there, the tab's summary shows the disability premium of class 2A
        /// (840 a year, 73.50 a month).
        /// </summary>
        [Fact]
        public void Professional_information_dialog_saves_a_profession_that_prices_the_disability()
        {
            Web.Tests.SiteCatalog.Make();
            using (var connexion = new SqlConnection(ConfigurationManager.ConnectionStrings["FendeVan"].ConnectionString))
            {
                connexion.Open();
                new SqlCommand(File.ReadAllText(Path.Combine("App_Data", "Representants.sql")), connexion).ExecuteNonQuery();
            }
            var racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "FendeVan.slnx")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            var fournisseur = Demarrer("bash", $"\"{Path.Combine(racine, "stubs", "IdentityProvider", "start.sh")}\"", racine);
            fournisseur.WaitForExit();
            var site = Demarrer("mono", $"\"{Path.Combine(racine, "stubs", "xsp4", "bin", "Debug", "xsp4.exe")}\" --address 127.0.0.1 --port {Site.Port} --nonstop", Path.Combine(racine, "056_FendeVanClientsQuanedorWeb"));
            try
            {
                using (var http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) })
                {
                    // The site's start (kernel, migrations) runs on its first request.
                    for (var essai = 0; ; essai++)
                    {
                        try
                        {
                            http.GetAsync(new Uri(Site, "fr/Accueil")).Result.EnsureSuccessStatusCode();
                            break;
                        }
                        catch (AggregateException) when (essai < 60)
                        {
                            Thread.Sleep(1000);
                        }
                    }

                    // A new disability illustration: the site sends to the provider, whose page
                    // posts the chosen user's token back to the site (its form names the site's
                    // realm, whose address is this one's but for the port).
                    var page = http.GetAsync(new Uri(Site, "fr/Initialisation/InitContexte?plateforme=1037400004&famille=1037443000")).Result;
                    var champs = Champs(page.Content.ReadAsStringAsync().Result);
                    champs["utilisateur"] = "REP0001";
                    var jeton = Champs(http.PostAsync(new Uri(page.RequestMessage.RequestUri, "/"), new FormUrlEncodedContent(champs)).Result.Content.ReadAsStringAsync().Result);
                    var clients = http.PostAsync(Site, new FormUrlEncodedContent(jeton)).Result;
                    var policyId = Regex.Match(clients.RequestMessage.RequestUri.AbsolutePath, @"/fr/Clients/(\d+)").Groups[1].Value;
                    Assert.NotEmpty(policyId);

                    var produit = http.GetStringAsync(new Uri(Site, $"fr/Produit/{policyId}")).Result;
                    var lien = Regex.Match(produit, "href=\"([^\"]*AfficherRenseignementsProfessionnels[^\"]*)\"");
                    Assert.True(lien.Success, "The Products tab links to the professional information dialog.");
                    var dialogue = http.GetStringAsync(new Uri(Site, WebUtility.HtmlDecode(lien.Groups[1].Value))).Result;
                    var charpentier = Regex.Match(dialogue, "<input type=\"radio\" name=\"professionId\" value=\"(\\d+)\"[^>]*/>\\s*Charpentier");
                    Assert.True(charpentier.Success, "The dialog offers the carpenter among the professions.");
                    var choix = Regex.Replace(dialogue, "(name=\"professionId\" value=\"\\d*\")\\s+checked", "$1");
                    var formulaire = Formulaire(choix.Replace(charpentier.Value, charpentier.Value.Replace("<input ", "<input checked ")));

                    var requete = new HttpRequestMessage(HttpMethod.Post, new Uri(Site, WebUtility.HtmlDecode(Regex.Match(dialogue, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value)))
                    {
                        Content = new FormUrlEncodedContent(formulaire)
                    };
                    requete.Headers.Add("X-Requested-With", "XMLHttpRequest");
                    Assert.Equal(HttpStatusCode.OK, http.SendAsync(requete).Result.StatusCode);

                    var sommaire = http.GetStringAsync(new Uri(Site, $"fr/Produit/{policyId}")).Result;
                    Assert.Contains("73,50", sommaire);
                    Assert.Contains("840", sommaire);
                }
            }
            finally
            {
                site.Kill();
            }
        }

        /// <summary>A program started with its output read (so that it never waits on a full pipe).</summary>
        private static Process Demarrer(string programme, string arguments, string dossier)
        {
            var processus = Process.Start(new ProcessStartInfo(programme, arguments) { WorkingDirectory = dossier, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            processus.BeginOutputReadLine();
            processus.BeginErrorReadLine();
            return processus;
        }

        /// <summary>The hidden fields of a page's form (the provider's pages).</summary>
        private static Dictionary<string, string> Champs(string html) =>
            Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));

        /// <summary>
        /// What a form posts, as IPA.encoder reads it: each named input (a box or a choice only
        /// when ticked), each list's chosen option (else its first).
        /// </summary>
        private static List<KeyValuePair<string, string>> Formulaire(string html)
        {
            var valeurs = new List<KeyValuePair<string, string>>();
            foreach (Match champ in Regex.Matches(html, "<input ([^>]*)>|<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                if (champ.Groups[1].Success)
                {
                    var attributs = champ.Groups[1].Value;
                    var nom = Regex.Match(attributs, "name=\"([^\"]*)\"").Groups[1].Value;
                    var type = Regex.Match(attributs, "type=\"([^\"]*)\"").Groups[1].Value;
                    if (nom.Length > 0 && ((type != "checkbox" && type != "radio") || Regex.IsMatch(attributs, "\\bchecked\\b")))
                    {
                        valeurs.Add(new KeyValuePair<string, string>(nom, WebUtility.HtmlDecode(Regex.Match(attributs, "value=\"([^\"]*)\"").Groups[1].Value)));
                    }
                }
                else
                {
                    var options = Regex.Matches(champ.Groups[3].Value, "<option value=\"([^\"]*)\"([^>]*)>").Cast<Match>().ToList();
                    var choisie = options.FirstOrDefault(o => o.Groups[2].Value.Contains("selected")) ?? options.FirstOrDefault();
                    if (choisie != null)
                    {
                        valeurs.Add(new KeyValuePair<string, string>(champ.Groups[2].Value, WebUtility.HtmlDecode(choisie.Groups[1].Value)));
                    }
                }
            }
            return valeurs;
        }
    }
}
