using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Tokens
{
    /// <summary>
    /// Lit un JSON Web Token compact (entête.contenu.signature). La lecture ne vérifie ni la
    /// signature ni la durée de vie; un jeton qui n'a pas trois parties ou dont l'entête n'est pas
    /// du JSON lève une exception.
    /// </summary>
    public class JsonWebTokenHandler
    {
        public JsonWebTokenHandler()
        {
        }

        public JsonWebToken ReadToken(string jwt)
        {
            string[] parties = jwt.Split('.');
            if (parties.Length != 3)
            {
                throw new ArgumentException("Le jeton JWT doit avoir trois parties", "jwt");
            }
            string base64 = parties[0].Replace('-', '+').Replace('_', '/');
            base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
            var entete = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
            return new JsonWebToken(new JwtHeader { Type = entete.ContainsKey("typ") ? Convert.ToString(entete["typ"]) : null });
        }
    }

    /// <summary>
    /// Jeton JWT lu, réduit à son entête.
    /// </summary>
    public class JsonWebToken
    {
        public JsonWebToken(JwtHeader header)
        {
            Header = header;
        }

        public JwtHeader Header { get; private set; }
    }

    /// <summary>
    /// Entête d'un JWT : le type ("typ"), "JWT" pour un jeton JWT.
    /// </summary>
    public class JwtHeader
    {
        public string Type { get; set; }
    }
}
