/*
 * Tests two ASP.NET Core middlewares by calling Invoke directly on a DefaultHttpContext. The next
 * delegate is a lambda that records that it ran, writes, sets a status or throws. Requete builds a
 * GET to /illustrations with a MemoryStream body, so the response can be read back. Corps rewinds
 * that stream and parses it as JSON. The header validator gets one rule, X-Langue matching fr or
 * en. The error middleware gets default status code page options and a logger factory that
 * discards output.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using VALVIVIO.APA.Generic.Exceptions;
using VALVIVIO.APA.Generic.Middlewares;
using Xunit;

namespace Generic.Tests
{
    public class MiddlewaresTests
    {
        private static DefaultHttpContext Requete(params (string cle, string valeur)[] entetes)
        {
            var context = new DefaultHttpContext();
            context.Request.Method = "GET";
            context.Request.Path = "/illustrations";
            context.Response.Body = new MemoryStream();
            // Only the given headers are set; called with none, the request has no X-Langue at
            // all.
            foreach (var (cle, valeur) in entetes)
                context.Request.Headers[cle] = valeur;
            return context;
        }

        private static JObject Corps(HttpContext context)
        {
            // Rewound to 0 because writing leaves the MemoryStream's position at its end. Since it
            // rewinds each time, Corps can be called more than once on the same context.
            context.Response.Body.Position = 0;
            return JObject.Parse(new StreamReader(context.Response.Body).ReadToEnd());
        }

        private static HeadersKeysValidatorMiddleware Validateur(RequestDelegate next) =>
            new HeadersKeysValidatorMiddleware(next, new Dictionary<string, Regex> { { "X-Langue", new Regex("^(fr|en)$") } });

        private static ErrorHandlingMiddleware GestionErreurs(RequestDelegate next) =>
            new ErrorHandlingMiddleware(next, Options.Create(new StatusCodePagesOptions()), NullLoggerFactory.Instance);

        [Fact]
        public async Task Validateur_laisse_passer_une_requete_aux_entetes_valides()
        {
            var appele = false;
            var context = Requete(("X-Langue", "fr"));

            await Validateur(c => { appele = true; return Task.CompletedTask; }).Invoke(context);

            Assert.True(appele);
            Assert.Equal(200, context.Response.StatusCode);
        }

        [Theory]
        [InlineData(null, "Not acceptable, 'X-Langue' header key is missing")]
        [InlineData("de", "Not acceptable, 'de' is not a valid value for 'X-Langue' header key")]
        public async Task Validateur_refuse_une_entete_absente_ou_invalide(string langue, string message)
        {
            var appele = false;
            // A null in the data row leaves the header out, which gives the missing-key message
            // rather than the invalid-value one.
            var context = langue == null ? Requete() : Requete(("X-Langue", langue));

            await Validateur(c => { appele = true; return Task.CompletedTask; }).Invoke(context);

            Assert.False(appele);
            Assert.Equal(406, context.Response.StatusCode);
            Assert.StartsWith("application/json", context.Response.ContentType);
            // The 406 is expected twice: as the response status and as Code in the JSON body.
            Assert.Equal(406, (int)Corps(context)["Code"]);
            Assert.Equal(message, (string)Corps(context)["Message"]);
        }

        [Fact]
        public async Task GestionErreurs_laisse_une_reponse_reussie_intacte()
        {
            var context = Requete(("X-Langue", "en"));

            await GestionErreurs(c => c.Response.WriteAsync("ok")).Invoke(context);

            Assert.Equal(200, context.Response.StatusCode);
            context.Response.Body.Position = 0;
            Assert.Equal("ok", new StreamReader(context.Response.Body).ReadToEnd());
        }

        [Fact]
        public async Task GestionErreurs_ecrit_l_exception_http_levee_en_json()
        {
            var context = Requete();

            // The exception's dictionary is expected under Extensions in the body, so id 7 reads
            // back as corps["Extensions"]["id"].
            await GestionErreurs(c => throw new HttpResponseException(System.Net.HttpStatusCode.NotFound, "Introuvable",
                new Dictionary<string, object> { { "id", 7 } })).Invoke(context);

            Assert.Equal(404, context.Response.StatusCode);
            var corps = Corps(context);
            Assert.Equal(404, (int)corps["Code"]);
            Assert.Equal("Introuvable", (string)corps["Message"]);
            Assert.Equal(7, (int)corps["Extensions"]["id"]);
        }

        [Fact]
        public async Task GestionErreurs_cache_le_detail_d_une_exception_quelconque()
        {
            var context = Requete();

            // The exception's own text is not expected in the body; it is replaced by a generic
            // message with status 500.
            await GestionErreurs(c => throw new IOException("disque plein")).Invoke(context);

            Assert.Equal(500, context.Response.StatusCode);
            Assert.Equal("Internal server error", (string)Corps(context)["Message"]);
        }

        [Fact]
        public async Task GestionErreurs_reecrit_un_statut_d_erreur_nu()
        {
            var context = Requete();

            // next sets 403 and writes nothing. The middleware is expected to keep the status and
            // add a JSON body whose message is the status's reason phrase.
            await GestionErreurs(c => { c.Response.StatusCode = 403; return Task.CompletedTask; }).Invoke(context);

            Assert.Equal(403, context.Response.StatusCode);
            Assert.Equal("Forbidden", (string)Corps(context)["Message"]);
        }
    }
}
