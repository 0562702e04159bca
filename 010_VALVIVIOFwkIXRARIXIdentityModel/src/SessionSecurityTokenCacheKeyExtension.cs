/*
 * Builds a readable one-line string for a session token cache key by turning each of its three
 * parts into text. A missing EndpointId becomes an empty string, ContextId must hold a GUID, and
 * KeyGeneration may be absent but must be a GUID when it is set. ToStringFormat calls the three
 * helpers in turn and throws instead of printing an identifier that isn't a GUID.
 */
using System;
using System.IdentityModel.Tokens;

namespace VALVIVIO.Fwk.IXRARIX.IdentityModel
{
    internal static class SessionSecurityTokenCacheKeyExtension
    {
        public static string GetSafeEndpointId(this SessionSecurityTokenCacheKey key)
        {
            return key.EndpointId ?? string.Empty;
        }

        public static string GetSafeContextId(this SessionSecurityTokenCacheKey key)
        {
            string _value = string.Empty;
            Guid g;
            // UniqueId.TryGetGuid succeeds only when the id was built from a GUID; the "N" format
            // gives 32 hex digits with no hyphens.
            if (key.ContextId.TryGetGuid(out g))
            {
                _value = g.ToString("N");
            }
            else
            {
                throw new NotImplementedException("Valeur du ContextId non GUID!");
            }
            return _value;
        }

        public static string GetSafeKeyGeneration(this SessionSecurityTokenCacheKey key)
        {
            string _value = string.Empty;
            if ((object)key.KeyGeneration != null)
            {
                Guid g;
                if (key.KeyGeneration.TryGetGuid(out g))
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


        public static string ToStringFormat(this SessionSecurityTokenCacheKey key)
        {
            if ((object)key == null)
            {
                throw new ArgumentNullException("key");
            }
            string _endpointId = GetSafeEndpointId(key);
            string _contextId = GetSafeContextId(key);
            string _keyGeneration = GetSafeKeyGeneration(key);
            return string.Format("SessionSecurityTokenCacheKey[ContextId='{0}', KeyGeneration='{1}', EndpointId='{2}']", _contextId, _keyGeneration, _endpointId);
        }
    }
}
