// Stand-in for the .NET Framework's System.IdentityModel.Services.SessionAuthenticationModule
// (WIF), which Mono lacks: the session cookie ("FedAuth") that holds the signed-in user's claims,
// written by the sign-in and read back on every request to set the request's user.
// The cookie holds the claims themselves (not a reference to a server-side cache), protected by
// the application's machine key; as WIF's chunked cookie handler, a long one is cut into cookies of
// 2000 characters ("FedAuth", "FedAuth1", ...), since a browser keeps no cookie over 4096 bytes.
// The identity's bootstrap context (the sign-in's token, kept with saveBootstrapContext) is kept in
// the cookie too, as WIF's session token does, and given back to the identity read from it.
using System.Collections.Generic;
using System.Configuration;
using System.IdentityModel.Services.Configuration;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Security;

namespace System.IdentityModel.Services
{
    public class SessionAuthenticationModule : IHttpModule
    {
        private const string CookieName = "FedAuth";
        private const int ChunkSize = 2000;
        private const string Purpose = "System.IdentityModel.Services.SessionAuthenticationModule";

        /// <summary>
        /// The end of validity of the tokens created here: Mono's SessionSecurityToken does not keep
        /// the one it is given (its ValidTo stays DateTime.MinValue).
        /// </summary>
        private static readonly ConditionalWeakTable<SessionSecurityToken, object> ValidTos = new ConditionalWeakTable<SessionSecurityToken, object>();

        public void Init(HttpApplication context)
        {
            context.AuthenticateRequest += (sender, e) => ReadSessionTokenFromCookie(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        /// <summary>A session token for the principal, valid from validFrom to validTo (UTC), with a key of its own.</summary>
        public SessionSecurityToken CreateSessionSecurityToken(ClaimsPrincipal principal, string context, DateTime validFrom, DateTime validTo, bool isPersistent)
        {
            var key = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(key);
            }
            // The constructors without a key fail on Mono (its key is then null); this one stands in both.
            var token = new SessionSecurityToken(principal, new System.Xml.UniqueId(), context, string.Empty, validFrom, validTo - validFrom, new InMemorySymmetricSecurityKey(key));
            token.IsPersistent = isPersistent;
            ValidTos.Add(token, validTo.ToUniversalTime());
            return token;
        }

        /// <summary>Writes the token's claims into the session cookie, and makes them the current request's user.</summary>
        public void WriteSessionTokenToCookie(SessionSecurityToken sessionToken)
        {
            // A token made elsewhere gets the session handler's default lifetime, ten hours.
            object remembered;
            var validTo = sessionToken.ValidTo != DateTime.MinValue ? sessionToken.ValidTo
                : ValidTos.TryGetValue(sessionToken, out remembered) ? (DateTime)remembered : DateTime.UtcNow.Add(SessionSecurityTokenHandler.DefaultTokenLifetime);
            var identity = sessionToken.ClaimsPrincipal.Identities.First();
            var lines = new List<string>
            {
                validTo.Ticks.ToString(),
                Uri.EscapeDataString(sessionToken.Context ?? string.Empty),
                Uri.EscapeDataString(identity.AuthenticationType ?? string.Empty),
                Uri.EscapeDataString((identity.BootstrapContext as BootstrapContext)?.Token ?? string.Empty)
            };
            lines.AddRange(identity.Claims.Select(c => Uri.EscapeDataString(c.Type) + "\t" + Uri.EscapeDataString(c.Value)));
            var value = Convert.ToBase64String(MachineKey.Protect(Encoding.UTF8.GetBytes(string.Join("\n", lines)), Purpose));

            var context = HttpContext.Current;
            var i = 0;
            for (; i * ChunkSize < value.Length; i++)
            {
                var cookie = new HttpCookie(ChunkName(i), value.Substring(i * ChunkSize, Math.Min(ChunkSize, value.Length - i * ChunkSize))) { HttpOnly = true, Path = HttpRuntime.AppDomainAppVirtualPath ?? "/", Secure = RequireSsl() };
                if (sessionToken.IsPersistent)
                {
                    cookie.Expires = validTo.ToLocalTime();
                }
                context.Response.Cookies.Set(cookie);
            }
            // The chunks of a longer earlier session go.
            for (; context.Request.Cookies[ChunkName(i)] != null; i++)
            {
                context.Response.Cookies.Set(new HttpCookie(ChunkName(i), string.Empty) { Expires = DateTime.UtcNow.AddDays(-1), Path = HttpRuntime.AppDomainAppVirtualPath ?? "/" });
            }
            SetPrincipal(context, sessionToken.ClaimsPrincipal);
        }

        /// <summary>Removes the session cookie: the next requests are anonymous.</summary>
        public void SignOut()
        {
            var context = HttpContext.Current;
            for (var i = 0; i == 0 || context.Request.Cookies[ChunkName(i)] != null; i++)
            {
                context.Response.Cookies.Set(new HttpCookie(ChunkName(i), string.Empty) { Expires = DateTime.UtcNow.AddDays(-1), Path = HttpRuntime.AppDomainAppVirtualPath ?? "/" });
            }
        }

        private static string ChunkName(int index) => index == 0 ? CookieName : CookieName + index;

        /// <summary>The user of the session cookie, when it is there, readable with this application's key and not expired.</summary>
        private static void ReadSessionTokenFromCookie(HttpContext context)
        {
            var value = new StringBuilder();
            for (var i = 0; context.Request.Cookies[ChunkName(i)] != null; i++)
            {
                value.Append(context.Request.Cookies[ChunkName(i)].Value);
            }
            if (value.Length == 0) return;

            string[] lines;
            try
            {
                lines = Encoding.UTF8.GetString(MachineKey.Unprotect(Convert.FromBase64String(value.ToString()), Purpose)).Split('\n');
            }
            catch (Exception)
            {
                // Written with another key (e.g. before the application restarted) or altered.
                return;
            }
            if (new DateTime(long.Parse(lines[0]), DateTimeKind.Utc) <= DateTime.UtcNow) return;

            var claims = lines.Skip(4).Select(line => line.Split('\t'))
                .Select(parts => new Claim(Uri.UnescapeDataString(parts[0]), Uri.UnescapeDataString(parts[1])));
            var identity = new ClaimsIdentity(claims, Uri.UnescapeDataString(lines[2]));
            if (lines[3].Length > 0)
            {
                identity.BootstrapContext = new BootstrapContext(Uri.UnescapeDataString(lines[3]));
            }
            SetPrincipal(context, new ClaimsPrincipal(identity));
        }

        private static void SetPrincipal(HttpContext context, ClaimsPrincipal principal)
        {
            context.User = principal;
            Thread.CurrentPrincipal = principal;
        }

        private static bool RequireSsl()
        {
            var section = ConfigurationManager.GetSection(SystemIdentityModelServicesSection.SectionName) as SystemIdentityModelServicesSection;
            return section != null && section.FederationConfiguration.CookieHandler.RequireSsl;
        }
    }
}
