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
    /// <summary>
    /// The site as a browser has it: 056 under the stubs/xsp4 host on a port of its own, on the
    /// catalog of its Web.config (made by its start, then given the sample representatives), the
    /// identity provider stand-in (stubs/IdentityProvider) started when it is not up; its forms are
    /// posted as public/app/IPA.js posts them.
    /// </summary>
    internal sealed class SiteXsp : IDisposable
    {
        public readonly Uri Adresse;
        public readonly HttpClient Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) };
        private readonly Process _site;

        public SiteXsp(int port)
        {
            Adresse = new Uri($"http://127.0.0.1:{port}/");
            var racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "FendeVan.slnx")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            Demarrer("bash", "stubs/IdentityProvider/start.sh", racine).WaitForExit();
            var dossierSite = Path.Combine(racine, "056_FendeVanClientsQuanedorWeb");
            _site = Demarrer("mono", $"\"{Path.Combine(racine, "stubs", "xsp4", "bin", "Debug", "xsp4.exe")}\" --address 127.0.0.1 --port {port} --nonstop", dossierSite);

            // The site's start (kernel, migrations) runs on its first request.
            for (var essai = 0; ; essai++)
            {
                try
                {
                    Http.GetAsync(new Uri(Adresse, "fr/Accueil")).Result.EnsureSuccessStatusCode();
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
        }

        /// <summary>
        /// Follows a page that needs a signed-in user: the site sends to the provider, whose page
        /// posts the chosen user's token back to the site. Gives the page reached.
        /// </summary>
        public HttpResponseMessage Connecter(string chemin, string utilisateur)
        {
            var page = Http.GetAsync(new Uri(Adresse, chemin)).Result;
            var html = page.Content.ReadAsStringAsync().Result;
            var champs = Formulaire(html, ("utilisateur", utilisateur));
            var jeton = Formulaire(Http.PostAsync(new Uri(page.RequestMessage.RequestUri, Action(html)), new FormUrlEncodedContent(champs)).Result.Content.ReadAsStringAsync().Result);
            return Http.PostAsync(Adresse, new FormUrlEncodedContent(jeton)).Result;
        }

        /// <summary>Posts the fields as the page's script does (an AJAX form) and gives the answer.</summary>
        public string Envoyer(string action, IEnumerable<KeyValuePair<string, string>> champs)
        {
            var requete = new HttpRequestMessage(HttpMethod.Post, new Uri(Adresse, action)) { Content = new FormUrlEncodedContent(champs) };
            requete.Headers.Add("X-Requested-With", "XMLHttpRequest");
            var reponse = Http.SendAsync(requete).Result;
            Assert.Equal(HttpStatusCode.OK, reponse.StatusCode);
            return reponse.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The action of a page's first form.</summary>
        public static string Action(string html) => WebUtility.HtmlDecode(Regex.Match(html, "<form[^>]* action=\"([^\"]*)\"").Groups[1].Value);

        /// <summary>
        /// What a page's form posts, as IPA.encoder reads it: each named input (a box or a choice only
        /// when ticked), each list's chosen option (else its first); some values replaced or added.
        /// </summary>
        public static List<KeyValuePair<string, string>> Formulaire(string html, params (string nom, string valeur)[] changements)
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
                        valeurs.Add(new KeyValuePair<string, string>(WebUtility.HtmlDecode(nom), WebUtility.HtmlDecode(Regex.Match(attributs, "value=\"([^\"]*)\"").Groups[1].Value)));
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
            foreach (var (nom, valeur) in changements)
            {
                valeurs.RemoveAll(c => c.Key == nom);
                valeurs.Add(new KeyValuePair<string, string>(nom, valeur));
            }
            return valeurs;
        }

        public void Dispose()
        {
            Http.Dispose();
            _site.Kill();
            _site.WaitForExit();
        }

        /// <summary>A program started with its output read (so that it never waits on a full pipe).</summary>
        private static Process Demarrer(string programme, string arguments, string dossier)
        {
            var processus = Process.Start(new ProcessStartInfo(programme, arguments) { WorkingDirectory = dossier, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            processus.BeginOutputReadLine();
            processus.BeginErrorReadLine();
            return processus;
        }
    }
}
