using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IdentityModel;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel.Serializer
{
    /// <summary>
    /// Sérialise un SessionSecurityToken en octets et l'inverse, pour la cache BD
    /// (SEST0101_SECRT_TOKN_CACH) et pour l'envoi du jeton de session au service d'authentification.
    /// Aucune transformation de témoin (DPAPI, RSA) n'est appliquée, pour que les octets se lisent
    /// sur n'importe quel serveur.
    /// </summary>
    public class SessionSecurityTokenSerializer
    {
        private readonly SessionSecurityTokenHandler _handler;

        public SessionSecurityTokenSerializer()
        {
            _handler = new SessionSecurityTokenHandler(new ReadOnlyCollection<CookieTransform>(new List<CookieTransform>()));
            _handler.Configuration = new SecurityTokenHandlerConfiguration();
        }

        public byte[] Serialize(SessionSecurityToken token)
        {
            return _handler.WriteToken(token);
        }

        public SessionSecurityToken Deserialize(byte[] serialize)
        {
            SecurityTokenResolver resolver = SecurityTokenResolver.CreateDefaultSecurityTokenResolver(new ReadOnlyCollection<SecurityToken>(new List<SecurityToken>()), false);
            return (SessionSecurityToken)_handler.ReadToken(serialize, resolver);
        }
    }
}
