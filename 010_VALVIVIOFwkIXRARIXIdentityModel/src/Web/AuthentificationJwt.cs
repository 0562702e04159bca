/*
 * Turns a sign-in response posted to the app, or an anonymous XML token fetched from a web API,
 * into a validated claims session, exchanges that session for a JWT, and stores the results in
 * cookies. Both public entry points follow the same chain: get a SecurityToken, validate it into a
 * SessionSecurityToken with the federation configuration's token handlers, serialize it to base64
 * and POST it to the configured endpoint to receive the JWT, then check the JWT header before
 * writing any cookie. The sign-in path also builds a JSON user profile from the claims, sets a
 * language cookie and redirects. Every HTTP call blocks on its task, and URLs and certificates
 * come from MySettingsProperty settings.
 */
using System;
using System.IdentityModel.Tokens;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Serializer;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.My;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Tokens;
using System.IdentityModel.Services;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims;
using System.IdentityModel.Configuration;
using VALVIVIO.Fwk.IXRARIX.IdentityModel.Utility;
using System.Security.Claims;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;
using System.Web;
using System.Web.Script.Serialization;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Web
{
    public sealed class AuthentificationJwt
    {

        /// <summary>
        /// Cookie names written through SauvegarderCookie; the anonymous path writes only
        /// id_token_anonyme, the sign-in path writes the other three.
        /// </summary>
        private const string CookieDonnesUtilisateur = "donneesUtilisateur";
        private const string CookieJWT = "id_token";
        private const string CookieJWTAnonyme = "id_token_anonyme";
        private const string CookieLangue = "lang";

        public AuthentificationJwt()
        {
        }

        /// <summary>
        /// When the JWT header check fails, only status 500 is set: no cookie is written and no
        /// redirect happens.
        /// </summary>
        public void TraiterRetourThinktecture(HttpApplication context)
        {
            var token = ObtenirSecurityToken(new HttpRequestWrapper(context.Request));
            var sessionToken = CreerJetonSession(token);
            string jwt = ObtenirJwt(sessionToken);
            if (ValiderJsonWebToken(jwt))
            {
                string donnesUtilisateurJson = ObtenirJSon(sessionToken);
                ClaimsPrincipal claims = sessionToken.ClaimsPrincipal;
                // A lang field posted with the response takes precedence over the claim and is
                // stored exactly as posted, without going through ConvertirValeurLangue.
                if (context.Request.Form.AllKeys.Contains(CookieLangue))
                {
                    SauvegarderCookie(context, CookieLangue, context.Request.Form[CookieLangue]);
                }
                else
                {
                    var sLang = GetClaimValue(claims, VALVIVIO.Fwk.IXRARIX.IdentityModel.Claims.VALVIVIOClaimTypes.PreferredLanguage);
                    sLang = ConvertirValeurLangue(sLang);
                    SauvegarderCookie(context, CookieLangue, sLang);
                }
                SauvegarderCookie(context, CookieDonnesUtilisateur, donnesUtilisateurJson);
                SauvegarderCookie(context, CookieJWT, jwt);
                // Redirect with false does not end the request itself; CompleteRequest then skips
                // the remaining pipeline events so the cookies and redirect go out as set.
                context.Response.Redirect(MySettingsProperty.Settings.redirectURLPostLogin, false);
                context.CompleteRequest();

            }
            else
            {
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }

        }

        private static SecurityToken ObtenirSecurityToken(HttpRequestBase request)
        {
            // A fresh module bound to the application's federation configuration reads the token
            // from the posted sign-in response in the request.
            WSFederationAuthenticationModule fam = new WSFederationAuthenticationModule();
            fam.FederationConfiguration = FederatedAuthentication.FederationConfiguration;
            return fam.GetSecurityToken(request);
        }

        /// <summary>
        /// Anonymous session: the XML token from the web API is converted using the configured
        /// certificate, then validated and exchanged the same way as a signed-in token; no redirect
        /// or profile cookie follows.
        /// </summary>
        public void TraiterSecuriteAnonyme(HttpApplication context)
        {
            var token = VALVIVIO.Fwk.IXRARIX.IdentityModel.SecurityTokenService.SecurityTokensExtensions.ToSecurityToken(ObtenirXmlToken(), MySettingsProperty.Settings.CertificatRpZavWeb);
            SessionSecurityToken sessionToken = CreerJetonSession(token);
            string jwt = ObtenirJwt(sessionToken);
            if (ValiderJsonWebToken(jwt))
            {
                SauvegarderCookie(context, CookieJWTAnonyme, jwt);
            }
            else
            {
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
        }

        private SessionSecurityToken CreerJetonSession(SecurityToken token)
        {
            ReadOnlyCollection<ClaimsIdentity> identites = FederatedAuthentication.FederationConfiguration.IdentityConfiguration.SecurityTokenHandlers.ValidateToken(token);
            // Only the first identity returned by the handlers is kept in the principal.
            ClaimsPrincipal claims = new ClaimsPrincipal(identites[0]);
            JournaliserClaims(claims);
            return new SessionSecurityToken(claims);

        }

        private GenericXmlSecurityToken ObtenirXmlToken()
        {

            Certificate.DefinirClientCertificatValidationCallbackSelonConfig();

            string sReponseApi;
            using (var client = new HttpClient())
            {

                // Called after the certificate callback is set, as in ObtenirJwt, because each
                // outbound request here depends on it.
                var _task = client.GetAsync(ConstruireUrlXmlTokenSessionAnonyme());
                _task.Wait();
                Task<string> _taskMessage = _task.Result.Content.ReadAsStringAsync();
                _taskMessage.Wait();
                sReponseApi = _taskMessage.Result;
            }

            var jsonSerializer = new JavaScriptSerializer();
            // The response must be a JSON object holding tokenXml, effectiveTime and
            // expirationTime; a missing key makes the dictionary indexer throw.
            Dictionary<string, object> reponseData = (Dictionary<string, object>)jsonSerializer.DeserializeObject(sReponseApi);

            var token = new XmlDocument();
            token.LoadXml(reponseData["tokenXml"].ToString());
            // DateTime.Parse reads both dates with the current culture's formats.
            var effectiveTime = DateTime.Parse(reponseData["effectiveTime"].ToString());
            var expirationTime = DateTime.Parse(reponseData["expirationTime"].ToString());

            // Only the token XML and its validity window are set; the proof token, both key
            // references and the authorization policies are passed as null.
            return new GenericXmlSecurityToken(token.DocumentElement, null, effectiveTime, expirationTime, null, null, null);
        }

        /// <summary>
        /// Posts the base64 session as the form field jetonSession to the Authenticate URL and
        /// returns the response body as the JWT, whatever the HTTP status.
        /// </summary>
        private string ObtenirJwt(SessionSecurityToken sessionToken)
        {

            Certificate.DefinirClientCertificatValidationCallbackSelonConfig();

            var sessionJwSerializer = SerialiserJetonSession(sessionToken);

            string jwt;
            using (var client = new HttpClient())
            {
                List<KeyValuePair<string, string>> requetePost = new List<KeyValuePair<string, string>>();
                requetePost.Add(new KeyValuePair<string, string>("jetonSession", sessionJwSerializer));

                var requetePostContent = new FormUrlEncodedContent(requetePost);
                var _task = client.PostAsync(ConstruireURL(), requetePostContent);
                _task.Wait();
                Task<string> _taskMessage = _task.Result.Content.ReadAsStringAsync();
                _taskMessage.Wait();
                jwt = _taskMessage.Result;
            }

            return jwt;
        }

        private string ObtenirJSon(SessionSecurityToken token)
        {
            ClaimsPrincipal claims = token.ClaimsPrincipal;
            Utilisateur utilisateur = new Utilisateur
            {
                Branding = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.Branding)),
                DomaineOrigine = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.DomaineOrigine))
            };
            // CodeUsager and PDO are exclusive: with no DomaineOrigine the encoded Name goes to
            // CodeUsager and PDO is empty, otherwise CodeUsager is empty.
            utilisateur.CodeUsager = string.IsNullOrEmpty(utilisateur.DomaineOrigine) ? EncoderChaineCaractere(GetClaimValue(claims, System.Security.Claims.ClaimTypes.Name)) : string.Empty;
            utilisateur.Courriel = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.AdresseElectronique));
            utilisateur.FonctionnalitesPermises = ObtenirFonctionnalite(claims);
            utilisateur.Nom = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.NomFamilleUsager));
            // Only the first 11 characters of the Name claim are kept when DomaineOrigine is set;
            // a shorter Name is kept whole, and a missing Name claim gives an empty string.
            string nomClaim = GetClaimValue(claims, System.Security.Claims.ClaimTypes.Name) ?? string.Empty;
            // Unlike the other fields, PDO takes the raw Name value without
            // EncoderChaineCaractere.
            utilisateur.PDO = string.IsNullOrEmpty(utilisateur.DomaineOrigine) ? string.Empty : (nomClaim.Length > 11 ? nomClaim.Remove(11) : nomClaim);
            utilisateur.Prenom = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.PrenomUsager));
            utilisateur.NomDomaineAccesWeb = EncoderChaineCaractere(GetClaimValue(claims, VALVIVIOClaimTypes.NomDomaineAccesWeb));
            var jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Serialize(utilisateur);
        }

        /// <summary>
        /// URL-encodes each space-separated word and rejoins them with literal spaces, so spaces
        /// are not turned into plus signs. Example: "a&amp;b c" gives "a%26b c"; "ab " splits into
        /// "ab" and "", builds "ab  ", and TrimEnd returns "ab". Null or empty input returns an
        /// empty string.
        /// </summary>
        private string EncoderChaineCaractere(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return string.Empty;
            }

            string chaineCaractereEncoder = string.Empty;
            string[] valeurs = val.Split(' ');
            foreach (string valeur in valeurs)
            {
                chaineCaractereEncoder += HttpUtility.UrlEncode(valeur) + " ";
            }

            return chaineCaractereEncoder.TrimEnd();
        }

        private bool ValiderJsonWebToken(string jsonWebToken)
        {
            JsonWebTokenHandler jsonWebTokenHandler = new JsonWebTokenHandler();
            // The result depends only on the header Type being exactly "JWT", compared
            // case-sensitively; the token's signature and lifetime play no part here.
            return jsonWebTokenHandler.ReadToken(jsonWebToken).Header.Type == "JWT";
        }

        private void SauvegarderCookie(HttpApplication context, string nomCookie, string valeur)
        {
            HttpCookie donneesCookie = new HttpCookie(nomCookie, valeur);
            // The cookie is marked Secure only when the current request came over HTTPS, so plain
            // HTTP still receives it.
            if (context.Request.IsSecureConnection)
            {
                donneesCookie.Secure = true;
            }
            context.Response.AppendCookie(donneesCookie);
        }

        private void JournaliserClaims(ClaimsPrincipal claimsPrincipal)
        {
            // Claims are formatted and logged only when verbose tracing is active, so the
            // formatting cost is skipped otherwise.
            if (Tracing.IsVerboseActive())
            {
                Tracing.VerboseAvecDescription("JournaliserClaims", "Liste des claims de l'usager", Tracing.formatClaims(claimsPrincipal.Claims));
            }
        }

        private string SerialiserJetonSession(SessionSecurityToken token)
        {
            var securityTokenSerializer = new SessionSecurityTokenSerializer();
            // The serialized bytes are base64-encoded so the session fits in a URL-encoded form
            // field.
            return Convert.ToBase64String(securityTokenSerializer.Serialize(token));
        }

        private string ConstruireURL()
        {
            return string.Format("{0}/VALVIVIO/Authenticate", MySettingsProperty.Settings.urlThinktecture);
        }

        private static string ConstruireUrlXmlTokenSessionAnonyme()
        {
            return string.Format("{0}/api/v1/authentification/jeton-xml-session-anonyme", MySettingsProperty.Settings.zavWebApiEndpoint);
        }

        private string GetClaimValue(ClaimsPrincipal claims, string type)
        {
            // Returns the value of the first claim whose type matches exactly, or null when none
            // matches.
            Claim claim = claims.FindFirst(c => type.Equals(c.Type));
            return claim == null ? null : claim.Value;
        }

        private static IList<string> ObtenirFonctionnalite(ClaimsPrincipal claimsPrincipal)
        {
            // Collects every value of the repeated feature claim in claim order; no such claim
            // gives an empty list.
            return claimsPrincipal.Claims.Where(c => VALVIVIOClaimTypes.FonctionnalitesPermises.Equals(c.Type)).Select(claim => claim.Value).ToList();
        }

        private string ConvertirValeurLangue(string lang)
        {
            // Preference "1" maps to "en-CA"; any other value, null included, gives the default
            // "fr-FR".
            string culture = "fr-FR";
            if ("1".Equals(lang))
            {
                culture = "en-CA";
            }

            return culture;
        }

    }
}
