/*
 * Handles requests that come from outside the interactive site. One endpoint creates an
 * illustration (a policy) from a JSON body checked against an API key header. The other returns a
 * proposition document when given an encrypted, time-limited token. Before any action runs,
 * Initialize sets the thread cultures from the route's language or the browser's first language,
 * and fixes the short date pattern. Results are reported as JSON Success strings that look like
 * HTTP codes, while the HTTP response itself keeps its default status.
 */
using AutoMapper;
using VALVIVIO.IPA.Service.Client.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow;
using VALVIVIO.IPA.Service.Produit.Interface.Service;
using FendeVan.Clients.Quanedor.Core.Workflows.DocumentProposition.Commands;
using FendeVan.Clients.Quanedor.Web.Assembleurs;
using FendeVan.Clients.Quanedor.Web.BusinessComponents;
using FendeVan.Clients.Quanedor.Web.BusinessEntities;
using FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using log4net;
using Newtonsoft.Json;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Routing;

namespace FendeVan.Clients.Quanedor.Web.Controllers
{
    [RoutePrefix("{lang}/IllustrationExt")]
    public class IllustrationExtController : Controller
    {
        private readonly IAssembleurRequete _assembleurRequete;
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;

        protected readonly IConfigurationProduit _serviceConfigurationProduit;
        private readonly IIllustration _serviceIllustration;
        private ILog _Logger = LogManager.GetLogger(typeof(IllustrationExtController));

        public IllustrationExtController(IConfigurationProduit serviceConfigurationProduit, IAssembleurRequete assembleurRequete,
            IIllustration serviceIllustration, IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _assembleurRequete = assembleurRequete;
            _serviceConfigurationProduit = serviceConfigurationProduit;
            _serviceIllustration = serviceIllustration;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }
        #region Protected methods

        /// <summary>
        /// Chooses the request culture before the base controller initialises. A language in the
        /// route wins; otherwise the browser's first preferred language is used; when neither gives
        /// a supported culture, the default culture is used.
        /// </summary>
        protected override void Initialize(RequestContext filterContext)
        {
            CultureInfo ci;
            var langCode = string.Empty;

            // With attribute routing, the matched values sit inside the MS_DirectRouteMatches
            // list. The first matched route's values are read in place of the outer dictionary.
            var routeParams = filterContext.RouteData.Values;
            if (filterContext.RouteData.Values.ContainsKey("MS_DirectRouteMatches"))
                routeParams = ((List<RouteData>)routeParams["MS_DirectRouteMatches"]).First().Values;

            if (routeParams.ContainsKey("lang") && routeParams["lang"] != null)
            {
                // Only the first two letters are kept, and the Canadian region is added, e.g. "fr"
                // or "fr-FR" both give "fr-CA".
                langCode = routeParams["lang"].ToString().Substring(0, 2) + "-CA";
                // Valider le language
                ci = LocalizationHelper.CultureIsSupported(langCode)
                    ? new CultureInfo(langCode)
                    : LocalizationHelper.GetDefaultCulture();
            }
            else
            {
                // The browser's top preference is used the same way, e.g. "en-US" becomes "en-CA".
                if (filterContext.HttpContext.Request.UserLanguages != null &&
                    filterContext.HttpContext.Request.UserLanguages.Length > 0)
                    langCode = filterContext.HttpContext.Request.UserLanguages[0].Substring(0, 2) + "-CA";

                if (!string.IsNullOrWhiteSpace(langCode) && LocalizationHelper.CultureIsSupported(langCode))
                    ci = new CultureInfo(langCode);
                else
                    ci = LocalizationHelper.GetDefaultCulture();
            }

            // UI culture drives resource lookup. CreateSpecificCulture gives the formatting
            // culture a region, as neutral cultures can't format.
            Thread.CurrentThread.CurrentUICulture = ci;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(ci.Name);

            // Assigning a pattern on a read-only DateTimeFormatInfo throws, so both patterns are
            // overridden only when the UI culture's format is writable.
            if (!Thread.CurrentThread.CurrentUICulture.DateTimeFormat.IsReadOnly)
            {
                Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern =
                    Settings.Culture_ShortDatePattern;
                Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = Settings.Culture_ShortDatePattern;
            }

            base.Initialize(filterContext);
        }

        #endregion

        [HttpPost]
        [Route("CreerIllustrationExt")]
        public async Task<ActionResult> CreerIllustrationExt()
        {
            IllustrationExtRequete requeteIllustrationExt;
            // The body stream is rewound first, because earlier request processing may have left
            // its position at the end, and ReadToEnd would then return nothing.
            Request.InputStream.Seek(0, SeekOrigin.Begin);
            var json = new StreamReader(Request.InputStream).ReadToEnd();

            try
            {
                // The invariant culture makes numbers and dates in the JSON parse the same
                // whatever thread culture Initialize chose.
                requeteIllustrationExt = JsonConvert.DeserializeObject<IllustrationExtRequete>(json,
                    new JsonSerializerSettings
                    {
                        Culture = CultureInfo.InvariantCulture
                    });
                // A body of "null" deserialises to null without throwing, so it gets the same 406
                // as malformed JSON.
                if (requeteIllustrationExt == null)
                    return Json(new {Success = "406"});
            }
            catch (Exception)
            {
                return Json(new {Success = "406"});
            }

            // The body is parsed before the key is checked, so a malformed body answers 406 even
            // without a valid key. The key is read from the API-KEY request header, exposed by IIS
            // as HTTP_API_KEY.
            var validationKey = Request.ServerVariables.Get("HTTP_API_KEY");
            if (!CleValidationCorrespond(validationKey, ConfigurationManager.AppSettings["ValidationKey"]))
            {
                return Json(new {Success = "401"});
            }

            

            var agentId = 0;

            using (var contexteBd = _dbContextFactory.Get(SchemaName.ipspolicy))
            {
                // Agent codes are matched ignoring case, so "ab12" finds an agent stored as
                // "AB12".
                var agentBd =
                    contexteBd.Agents.FirstOrDefault(
                        x => string.Compare(x.Code, requeteIllustrationExt.CodeAgent, StringComparison.InvariantCultureIgnoreCase) == 0);
                // An unknown agent answers "0", the same code as success but with no Transaction
                // property.
                if (agentBd == null)
                    return Json(new {Success = "0"});

                agentId = agentBd.AgentId;
            }
            
            // The default platform and its default family are used, with no product codes, so
            // external creations always start from the configured defaults.
            string plateformeParDefaut = _serviceConfigurationProduit.ObtenirPlateformeParDefaut().Donnees;

            
            var retourServiceObtnFamilleDef =
                _serviceConfigurationProduit.ObtenirFamilleParDefaut(plateformeParDefaut);

            CreerIllustrationRequete requeteIllustration = _assembleurRequete.AssemblerCreerIllustrationRequete(
                plateformeParDefaut,
                null,
                retourServiceObtnFamilleDef.Donnees,
                string.Empty,
                string.Empty,
                null,
                false);

            // The pairing, transit and ABF fields, and the clients, are copied from the external
            // request as given.
            InformationABFRequete informationAbfRequete = new InformationABFRequete()
            {
                NumeroReferenceAppariement = requeteIllustrationExt.NumeroReferenceAppariement,
                TransitSource = requeteIllustrationExt.TransitSource,
                TransitRemunere = requeteIllustrationExt.TransitRemunere,
                CodeOrigineCapsil = requeteIllustrationExt.CodeOrigineCapsil,
                NumeroABF = requeteIllustrationExt.NumeroABF,
                Clients = requeteIllustrationExt.Clients.ToList<IInfoClient>()

            };

           

            var retourServiceCreerPolice = await _serviceIllustration.CreerIllustrationPourABF(
                requeteIllustration, agentId, informationAbfRequete);

            // On success, the new policy id is returned as Transaction. Any service failure is
            // reported only as "500".
            if (retourServiceCreerPolice.EstSucces)
                return Json(new
                {
                    Success = "0",
                    Transaction = retourServiceCreerPolice.Donnees.PolicyId
                });
            return Json(new {Success = "500"});
        }

        [HttpGet]
        [Route("ObtenirIllustrationZip")]
        public async Task<ActionResult> ObtenirZipProposition(string id)
        {
            // The id is decrypted with the SecretIdZip key into "policyId|time". Both parts must
            // parse as numbers, or the action falls through to the exception at the end.
            string tokenDecrypte = Cryptography.Decrypt(id, ConfigurationManager.AppSettings["SecretIdZip"]);
            _Logger.Info(
                    $"tokenDecrypte : {tokenDecrypte}");
            int policyId;
            long timeProductionZip;
            if (int.TryParse(tokenDecrypte.Split('|')[0], out policyId) && long.TryParse(tokenDecrypte.Split('|')[1], out timeProductionZip))
            {
                long currentTime = GetCurrentTime();
                _Logger.Info(
                    $"timeProductionZip : {timeProductionZip}, currentTime : {currentTime}");

                // The token's time works as an expiry in Unix milliseconds, e.g. a value of 5000
                // checked at 4000 is served, and at 6000 it is refused.
                if (timeProductionZip > currentTime)
                {
                    _Logger.Info($"Avant obtenirDocumentPropositionResponse");
                    var obtenirDocumentPropositionResponse = await _mediator.RequestThrowAsync(
                        new ObtenirDocumentPropositionCommand()
                        {
                            PolicyId = policyId
                        });
                    _Logger.Info($"Après obtenirDocumentPropositionResponse");
                    // An invalid document response, an expired token or an unparsable token all
                    // end in the same exception rather than a JSON code.
                    if (obtenirDocumentPropositionResponse.Data.IsValid)
                    {
                        return File(obtenirDocumentPropositionResponse.Data.ContenuDocumentProposition, "application/octet-stream");
                    }
                }
            }
            throw new Exception("Erreur lors de l'obtention du ZIP.");            
        }
        /// <summary>
        /// Compares the supplied key with the expected one, touching every character of the
        /// expected key whatever the position of the first mismatch. Lengths are folded in with
        /// XOR, e.g. "ab" against "abc" gives 2^3 = 1, so it is refused. Characters are XORed one
        /// by one, e.g. 'c'^'d' = 7, so "abd" is refused. A null on one side only is refused; both
        /// null compare equal.
        /// </summary>
        private static bool CleValidationCorrespond(string fournie, string attendue)
        {
            if (fournie == null || attendue == null)
                return fournie == attendue;

            int difference = fournie.Length ^ attendue.Length;
            for (int i = 0; i < attendue.Length; i++)
                difference |= attendue[i] ^ (i < fournie.Length ? fournie[i] : 0);
            return difference == 0;
        }

        private static long GetCurrentTime()
        {
            DateTime epoch = new DateTime(1970, 1, 1);
            TimeSpan elapsedTime = DateTime.Now.ToUniversalTime() - epoch;
            // Milliseconds since the Unix epoch in UTC, rounded to the nearest millisecond by
            // adding 0.5 before truncating: 1.4 gives 1 and 1.6 gives 2.
            long timeMillis = (long)(elapsedTime.TotalMilliseconds + 0.5);
            return timeMillis;
        }
    }
}
