using System;
using System.Diagnostics;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Xml;
using FendeVan.Clients.Quanedor.Core.Engines.Illustration.Requests.BusinessEntities;

namespace FendeVan.Clients.Quanedor.Core.BusinessComponent
{
    /// <summary>
    /// <see cref="ITokenGen" />.
    /// </summary>
    public class TokenGen : ITokenGen
    {        
        private readonly IAppelREST _appelRest;

        public TokenGen(IAppelREST appelRest)
        {            
            _appelRest = appelRest;
        }

        /// <summary>
        /// Obtenir un token authentifiant le user pour faire des requêtes à des ressources sécurisées.
        /// </summary>
        /// <param name="user">Le client.</param>
        /// <returns>Une chaîne de caractères représentant le token.</returns>
        public string ObtenirJeton(ClaimsPrincipal user, string uri)
        {
            // The token comes from the first identity's bootstrap context: the token's SAML XML as
            // the session keeps it, sent as it is (read by the handlers and written out again, it
            // gave that XML back), or a token object, written out as SAML XML. Mono has none of
            // WIF's SAML handlers, so a method naming them fails as a whole there: the writing
            // stands in a method of its own.
            var ev = new EventLog("AppsMvmt");
            ev.Source = $"DsignillustrationWeb";
            BootstrapContext context = (BootstrapContext)user.Identities.First().BootstrapContext;
            string str = context.SecurityToken == null ? context.Token : EcrireJeton(context.SecurityToken);

            // The SAML XML is Base64-encoded over its UTF-8 bytes, so it can travel as the JSON
            // body of the exchange call.
            string securityTokenBase64 = Base64Encode(str);            
            ev.WriteEntry("****token encoded");
            // get information
            var apiVersion = "1.0";
            var langue = "fr";
            var urlToken = System.Configuration.ConfigurationManager.AppSettings["TOKEN_GEN_URL_SERVICE_TOKENISATION"];  

            // Only the call parameters are logged, never the token itself.
            ev.WriteEntry(string.Format("Appel du service  (API-Version={0}|Accept-language={1}) : url<<{2}", apiVersion, langue, urlToken));

            // No Authorization header is sent; the caller's uri goes out as the URI header and the
            // encoded token is the body.
            var retour = _appelRest.Post<RetourConvertionJeton>(urlToken, apiVersion, langue, null, uri, securityTokenBase64);
            // Only the access token is returned; ObjetRetourRequete is used without a check, so a
            // failed call that left it unset stops here.
            return retour.ObjetRetourRequete.access_token;        
        }

        private static string EcrireJeton(SecurityToken securityToken)
        {
            SamlSecurityTokenRequirement ssr = new SamlSecurityTokenRequirement();
            SamlSecurityTokenHandler samlHandler = new SamlSecurityTokenHandler(ssr);
            StringBuilder sb = new StringBuilder();
            using (XmlWriter xWriter = XmlWriter.Create(sb))
               samlHandler.WriteToken(xWriter, securityToken);
            return sb.ToString();
        }

        private string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

    }
}
