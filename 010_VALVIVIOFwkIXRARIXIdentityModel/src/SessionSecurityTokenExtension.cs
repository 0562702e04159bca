/*
 * Does for the session token itself what the cache-key formatter does for its key. Each getter
 * turns EndpointId, ContextId or KeyGeneration into a string: an empty string for a missing
 * endpoint or key generation, and an exception when ContextId, or a KeyGeneration that is present,
 * is not a GUID. ToStringFormat checks for null and then joins the three values into one bracketed
 * line.
 */
using System;
using System.IdentityModel.Tokens;
namespace VALVIVIO.Fwk.IXRARIX.IdentityModel
{
    internal static class SessionSecurityTokenExtension
    {
        public static string GetSafeEndpointId(this SessionSecurityToken token)
        {
            return token.EndpointId ?? string.Empty;
        }

        public static string GetSafeContextId(this SessionSecurityToken token)
        {
            string _value = string.Empty;
            Guid g;
            if (token.ContextId.TryGetGuid(out g))
            {
                _value = g.ToString("N");
            }
            else
            {
                throw new NotImplementedException("Valeur du ContextId non GUID!");
            }
            return _value;
        }

        public static string GetSafeKeyGeneration(this SessionSecurityToken token)
        {
            string _value = string.Empty;
            // A token with no KeyGeneration prints KeyGeneration='' without failing; only a value
            // that is set but not a GUID throws.
            if ((object)token.KeyGeneration != null)
            {
                Guid g;
                if (token.KeyGeneration.TryGetGuid(out g))
                {
                    _value = g.ToString("N");
                }
                else
                {
                    throw new NotImplementedException("Valeur du KeyGeneration non GUID!");
                }
            }
            return _value;
        }


        public static string ToStringFormat(this SessionSecurityToken token)
        {
            if (token == null)
            {
                throw new ArgumentNullException("key");
            }
            string _endpointId = GetSafeEndpointId(token);
            string _contextId = GetSafeContextId(token);
            string _keyGeneration = GetSafeKeyGeneration(token);
            return string.Format("SessionSecurityToken[ContextId='{0}', KeyGeneration='{1}', EndpointId='{2}']", _contextId, _keyGeneration, _endpointId);
        }
    }
}
